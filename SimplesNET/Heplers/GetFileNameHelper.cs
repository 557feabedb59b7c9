using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace SimplesNET.Heplers
{
    public static class GetFileNameHelper
    {
        /// <summary>
        /// Asks for a backup archive to open, starting at fileName. False (and an empty name) when
        /// the dialog is cancelled.
        /// </summary>
        public static bool GetFileName(ref string fileName, Window owner)
        {
            var dialog = new OpenFileDialog
            {
                Filter = "Backup files (*.mcsettings)|*.mcsettings|All files (*.*)|*.*",
                CheckFileExists = true
            };
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(fileName);
                dialog.FileName = Path.GetFileName(fileName);
            }
            if ((owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog()) == true)
            {
                fileName = dialog.FileName;
                return true;
            }
            fileName = string.Empty;
            return false;
        }
    }
}
