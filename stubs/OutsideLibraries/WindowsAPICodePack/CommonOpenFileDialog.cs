// Stands in for Microsoft.WindowsAPICodePack.Dialogs (not served). The Vista shell dialog is not
// available, so IsPlatformSupported is false and callers use their Windows Forms fallback; the
// dialog itself shows the Windows Forms folder or file picker.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    public abstract class CommonFileDialog
    {
        public static bool IsPlatformSupported { get { return false; } }
        public string InitialDirectory { get; set; }
        public string DefaultDirectory { get; set; }
        public string FileName { get; protected set; }
    }

    public class CommonOpenFileDialog : CommonFileDialog
    {
        public bool IsFolderPicker { get; set; }

        public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
        {
            var owner = ownerWindowHandle == IntPtr.Zero ? null : Control.FromHandle(ownerWindowHandle);
            if (IsFolderPicker)
            {
                using (var d = new FolderBrowserDialog { SelectedPath = InitialDirectory ?? DefaultDirectory ?? "" })
                {
                    if (d.ShowDialog(owner) != DialogResult.OK) return CommonFileDialogResult.Cancel;
                    FileName = d.SelectedPath;
                }
            }
            else
            {
                using (var d = new OpenFileDialog { InitialDirectory = InitialDirectory ?? DefaultDirectory ?? "" })
                {
                    if (d.ShowDialog(owner) != DialogResult.OK) return CommonFileDialogResult.Cancel;
                    FileName = d.FileName;
                }
            }
            return CommonFileDialogResult.Ok;
        }
    }
}
