using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace SimplesNET.SimplesWPF
{
    /// <summary>
    /// Hosts a window created elsewhere (by its handle) inside WPF content: the window becomes a child
    /// of the host and is left to its owner to destroy.
    /// </summary>
    public class ViewPortHost : HwndHost
    {
        private const int GWL_STYLE = -16;
        private const int WS_CHILD = 0x40000000;
        private const int WS_POPUP = unchecked((int)0x80000000);
        private readonly IntPtr _hwnd;

        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        public ViewPortHost(IntPtr hwnd)
        {
            _hwnd = hwnd;
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            SetWindowLong(_hwnd, GWL_STYLE, (GetWindowLong(_hwnd, GWL_STYLE) & ~WS_POPUP) | WS_CHILD);
            SetParent(_hwnd, hwndParent.Handle);
            return new HandleRef(this, _hwnd);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            SetParent(_hwnd, IntPtr.Zero);
        }
    }
}
