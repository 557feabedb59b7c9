using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SimplesNET.SimplesWPF
{
    /// <summary>
    /// Window placement for Windows Forms windows through their Control (no user32 needed).
    /// Sizes "in DPI units" are 96-dpi units: pixels times 96 / DPI.
    /// </summary>
    public static class UIHelper
    {
        [Flags]
        public enum SetWindowPosFlags : uint
        {
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_ASYNCWINDOWPOS = 0x4000
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
        private static extern bool NativeGetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT placement);

        private static double ScaleFactor
        {
            get { return 96.0 / DisplaySetting.DpiX; }
        }

        /// <summary>
        /// Working areas in Screen.AllScreens order: origin in pixels, size in DPI units.
        /// </summary>
        public static Rectangle[] WorkingAreaDPIOfScreens
        {
            get
            {
                double factor = ScaleFactor;
                return Screen.AllScreens.Select(s => new Rectangle(s.WorkingArea.X, s.WorkingArea.Y,
                    (int)(s.WorkingArea.Width * factor), (int)(s.WorkingArea.Height * factor))).ToArray();
            }
        }

        /// <summary>
        /// Left edge of a window of the given width placed at that side of the screen's working
        /// area; with isDpiUnits the width is in DPI units and the offset from the area's left is
        /// too.
        /// </summary>
        public static double GetDefaultLeftPosition(Screen screen, double width, PositionX position, bool isDpiUnits)
        {
            Rectangle area = screen.WorkingArea;
            double areaWidth = area.Width * (isDpiUnits ? ScaleFactor : 1);
            switch (position)
            {
            case PositionX.Left:
                return area.Left;
            case PositionX.Right:
                return area.Left + areaWidth - width;
            default:
                return area.Left + (areaWidth - width) / 2;
            }
        }

        /// <summary>
        /// Top edge of a window of the given height placed at that side of the working area (see
        /// GetDefaultLeftPosition).
        /// </summary>
        public static double GetDefaultTopPosition(Screen screen, double height, PositionY position, bool isDpiUnits)
        {
            Rectangle area = screen.WorkingArea;
            double areaHeight = area.Height * (isDpiUnits ? ScaleFactor : 1);
            switch (position)
            {
            case PositionY.Top:
                return area.Top;
            case PositionY.Bottom:
                return area.Top + areaHeight - height;
            default:
                return area.Top + (areaHeight - height) / 2;
            }
        }

        /// <summary>
        /// The bounds the window has in the normal (restored) state. False for a handle that is
        /// not a Windows Forms window.
        /// </summary>
        public static bool GetWindowPosLegacy(IntPtr handle, out RECT rect)
        {
            Form form = Control.FromHandle(handle) as Form;
            if (form == null)
            {
                rect = new RECT();
                return false;
            }
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            rect = new RECT(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
            return true;
        }

        /// <summary>
        /// Moves and sizes a Windows Forms window; from another thread with SWP_ASYNCWINDOWPOS the
        /// change is posted to the window's thread. False for a handle that is not a control.
        /// </summary>
        public static bool SetWindowPos(IntPtr handle, IntPtr insertAfter, int x, int y, int cx, int cy, SetWindowPosFlags flags)
        {
            Control control = Control.FromHandle(handle);
            if (control == null)
                return false;
            BoundsSpecified specified = BoundsSpecified.None;
            if ((flags & SetWindowPosFlags.SWP_NOMOVE) == 0)
                specified |= BoundsSpecified.Location;
            if ((flags & SetWindowPosFlags.SWP_NOSIZE) == 0)
                specified |= BoundsSpecified.Size;
            Action move = () => control.SetBounds(x, y, cx, cy, specified);
            if (!control.InvokeRequired)
                move();
            else if ((flags & SetWindowPosFlags.SWP_ASYNCWINDOWPOS) != 0)
                control.BeginInvoke(move);
            else
                control.Invoke(move);
            return true;
        }

        public static WINDOWPLACEMENT GetPlacement(IntPtr handle)
        {
            WINDOWPLACEMENT placement = new WINDOWPLACEMENT();
            GetWindowPlacement(handle, ref placement);
            return placement;
        }

        /// <summary>
        /// Show state and normal bounds of a window. A handle that is not a Windows Forms window
        /// (a WPF one) is asked through user32, which only Windows has.
        /// </summary>
        public static bool GetWindowPlacement(IntPtr handle, ref WINDOWPLACEMENT placement)
        {
            placement.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
            Form form = Control.FromHandle(handle) as Form;
            if (form == null)
            {
                try
                {
                    return NativeGetWindowPlacement(handle, ref placement);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            switch (form.WindowState)
            {
            case FormWindowState.Minimized:
                placement.showWindowState = ShowWindowState.SHOWMINIMIZED;
                break;
            case FormWindowState.Maximized:
                placement.showWindowState = ShowWindowState.SHOWMAXIMIZED;
                break;
            default:
                placement.showWindowState = form.Visible ? ShowWindowState.SHOWNORMAL : ShowWindowState.HIDE;
                break;
            }
            return GetWindowPosLegacy(handle, out placement.rcNormalPosition);
        }
    }
}
