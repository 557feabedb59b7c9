/*
 * Reports the display's horizontal and vertical DPI and scales sizes designed at 96 DPI to it.
 * Each DpiX or DpiY read asks a fresh screen Graphics object, so a DPI change shows up at the next
 * call, and 96 stands in when no display can be asked.
 */
using System;
using System.Drawing;

namespace SimplesNET
{
    /// <summary>
    /// The screen's DPI (read on every call) and scaling of 96-dpi sizes to it.
    /// </summary>
    public static class DisplaySetting
    {
        /// <summary>
        /// Windows scaling levels by their DPI value.
        /// </summary>
        public enum DPI
        {
            /// <summary>
            /// Each value is 96 times the named percentage, e.g. _125_ is 96 × 1.25 = 120.
            /// </summary>
            _100_ = 96,
            _125_ = 120,
            _150_ = 144,
            _175_ = 168,
            _200_ = 192,
            _225_ = 216,
            _250_ = 240,
            _300_ = 288,
            _350_ = 336
        }

        private const int DefaultDpi = 96;

        public static int DpiX { get { return ReadDpi(true); } }

        public static int DpiY { get { return ReadDpi(false); } }

        private static int ReadDpi(bool isX)
        {
            try
            {
                // A zero window handle gives a Graphics for the whole screen, so its DPI is the
                // display's setting.
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return (int)Math.Round(isX ? graphics.DpiX : graphics.DpiY);
                }
            }
            catch (Exception)
            {
                // No display to ask.
                return DefaultDpi;
            }
        }

        public static int ScaleValueX(int value)
        {
            // Worked example: value 10 at DpiX 120 gives 10 × 120 / 96.0 = 12.5, which Math.Round
            // rounds to even, giving 12.
            return (int)Math.Round(value * DpiX / (double)DefaultDpi);
        }

        public static int ScaleValueY(int value)
        {
            return (int)Math.Round(value * DpiY / (double)DefaultDpi);
        }

        public static bool isDefaultDPI()
        {
            // Each property read queries the display again, so this check creates two Graphics
            // objects.
            return DpiX == DefaultDpi && DpiY == DefaultDpi;
        }
    }
}
