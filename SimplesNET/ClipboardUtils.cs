/*
 * Thin wrappers over the Windows Forms clipboard, which must be used from an STA thread.
 */
using System.Windows.Forms;

namespace SimplesNET
{
    public static class ClipboardUtils
    {
        public static bool ContainsText()
        {
            return Clipboard.ContainsText();
        }

        public static string GetText()
        {
            return Clipboard.GetText();
        }

        /// <summary>
        /// An empty text clears the clipboard.
        /// </summary>
        public static void SetTextToClipboard(string text)
        {
            // Clipboard.SetText throws on null or empty text, so those cases clear the clipboard
            // instead.
            if (string.IsNullOrEmpty(text))
                Clipboard.Clear();
            else
                Clipboard.SetText(text);
        }
    }
}
