using System;
using System.Windows.Forms;

namespace DormeMex.Common
{
    /// <summary>
    /// A value a window refuses; Control is the control that holds it, or null.
    /// </summary>
    public class VerifyingException : Exception
    {
        public Control Control { get; private set; }

        public VerifyingException(string message, Control control = null)
            : base(message)
        {
            Control = control;
        }
    }
}
