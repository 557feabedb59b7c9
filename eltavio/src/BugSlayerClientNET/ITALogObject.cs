/*
 * Defines a one-method contract whose implementers return a string from ToGarmeRa.
 */
using System.Windows.Forms;

namespace BugSlayerClientNET
{
    public interface ITALogObject
    {
        string ToGarmeRa();
    }
}
