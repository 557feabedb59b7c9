/*
 * CellType, internal by default, has only Header; NodePart marks None, Top, Bottom.
 */
using System.Windows;
using System.Windows.Controls;

namespace DormeMex.views
{
    enum CellType
    {
        Header = 0,
    }; 

    public enum NodePart
    {
        None,
        Top,
        Bottom
    };

}
