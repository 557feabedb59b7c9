using System.Windows.Media;

namespace SimplesNET
{
    /// <summary>
    /// Colours stored as ARGB integers (the form System.Drawing.Color.ToArgb gives).
    /// </summary>
    public static class ColorHelper
    {
        public static Color IntToMediaColor(int argb)
        {
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        public static int MediaColorToInt(Color color)
        {
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
        }
    }
}
