using System;
using System.Windows.Forms;

namespace DormeMex.Controls
{
    /// <summary>
    /// Creates the Windows Forms host of a WPF control. Mono has neither PresentationFramework nor
    /// WindowsFormsIntegration, so there the host cannot load: an empty panel takes its place and the
    /// Windows Forms program goes on without its WPF pieces.
    /// </summary>
    static class WpfHost
    {
        public static Control Create(Func<Control> create)
        {
            try
            {
                return create();
            }
            catch (Exception e) when (e is TypeLoadException || e is System.IO.FileNotFoundException)
            {
                return new Missing();
            }
        }

        /// <summary>
        /// The empty place of a WPF host: it has no chart or editor behind it, so a host's Context is
        /// null here.
        /// </summary>
        public class Missing : Panel
        {
            public object Context { get { return null; } }

            public void ExtDispose(bool disposing)
            {
                Dispose(disposing);
            }
        }
    }
}
