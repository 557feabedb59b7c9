/*
 * Wraps SaveFileDialog so an accepted file name ends in a fixed extension, compared without regard
 * to case; the chosen name is copied back even after a cancel.
 */
using System;
using System.Windows.Forms;

namespace PortfolioCommon.dialogs
{
    /// <summary>A save dialog whose file name always ends with the given extension.</summary>
    public class SaveAsEx
    {
        readonly string extension;

        public string Filter { get; set; }
        public string FileName { get; set; }

        public SaveAsEx(string extension)
        {
            this.extension = extension;
        }

        public DialogResult ShowDialog()
        {
            using (var dialog = new SaveFileDialog { Filter = Filter, FileName = FileName, DefaultExt = extension.TrimStart('.'), AddExtension = true })
            {
                var result = dialog.ShowDialog();
                FileName = dialog.FileName;
                // E.g. with ".xyz", "report" becomes "report.xyz" while "REPORT.XYZ" is kept as it
                // is.
                if (result == DialogResult.OK && !FileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    FileName += extension;
                return result;
            }
        }
    }
}
