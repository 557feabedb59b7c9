using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SimplesNET.SimplesWPF
{
    /// <summary>
    /// A rectangle by its edges, laid out as the native RECT.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Width { get { return Right - Left; } }

        public int Height { get { return Bottom - Top; } }

        public bool Contains(double x, double y)
        {
            return x >= Left && x < Right && y >= Top && y < Bottom;
        }
    }

    /// <summary>
    /// Show state of a window, with the native SW_ values.
    /// </summary>
    public enum ShowWindowState
    {
        HIDE = 0,
        SHOWNORMAL = 1,
        SHOWMINIMIZED = 2,
        SHOWMAXIMIZED = 3
    }

    /// <summary>
    /// The native WINDOWPLACEMENT: show state and the bounds the window has when restored.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPLACEMENT
    {
        public int length;
        public int flags;
        public ShowWindowState showWindowState;
        public Point ptMinPosition;
        public Point ptMaxPosition;
        public RECT rcNormalPosition;
    }

    public enum TypeState
    {
        Normal,
        Minimized,
        Maximized
    }

    public enum PositionX
    {
        Left,
        Center,
        Right
    }

    public enum PositionY
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// The native MONITOR_DPI_TYPE.
    /// </summary>
    public enum DpiType
    {
        Effective = 0,
        Angular = 1,
        Raw = 2
    }

    public static class ScreenExtensions
    {
        /// <summary>
        /// DPI of the screen; every screen has the system DPI here.
        /// </summary>
        public static void GetDpi(this Screen screen, DpiType dpiType, out uint dpiX, out uint dpiY)
        {
            dpiX = (uint)DisplaySetting.DpiX;
            dpiY = (uint)DisplaySetting.DpiY;
        }
    }
}
