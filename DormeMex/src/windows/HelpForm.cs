using System.Drawing;
using System.Windows.Forms;
using DormeMex.Properties;

namespace DormeMex.windows
{
    /// <summary>Help › About: the product, its version and the copyright notice.</summary>
    public class HelpForm : Form
    {
        public HelpForm()
        {
            Text = "About " + Resources.programName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 130);

            var text = new Label
            {
                Name = "text",
                Text = string.Format("{0} {1}\r\nVersion {2}\r\n\r\n{3}", ProductPathInfo.ProductPathInfo.ProductName, Resources.programName, ProductPathInfo.ProductPathInfo.ProductVersion, Resources.warningCopyright),
                Bounds = new Rectangle(12, 12, 296, 80)
            };
            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(233, 97, 75, 23) };
            Controls.AddRange(new Control[] { text, buttonOK });
            // Enter and Esc both press OK, which closes the dialog with DialogResult.OK.
            AcceptButton = CancelButton = buttonOK;
        }
    }
}
