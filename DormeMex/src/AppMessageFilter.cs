/*
 * Intercepts keyboard messages before the message loop dispatches them and offers each one to the
 * top-level window above the target control, using a message registered by name. AppGetTopParent
 * climbs the parent chain while the style read through GetWindowLongPtr has WS_CHILD set.
 * PreFilterMessage then sends that window the registered message and swallows the key only if the
 * window accepts it.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DormeMex
{
    class AppMessageFilter : IMessageFilter
    {
        #region Window styles
        const int WS_CHILD = 0x40000000; // child window
        const int GWL_STYLE = -16; // Window style index.
        #endregion

        // Following is taken from Winuser.h
        #region Winuser.h
        const int WM_KEYFIRST = 0x0100;
        const int WM_KEYLAST = 0x0109;
        #endregion



        #region User32 methods
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        static extern IntPtr GetWindowLongPtr32(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr")]
        static extern IntPtr GetWindowLongPtr64(IntPtr hWnd, int nIndex);


        [DllImport("user32.dll", EntryPoint = "GetParent", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
        extern static uint RegisterWindowMessage(string lpString);
        uint WM__PF_PRETRANSLATE = RegisterWindowMessage("WM__PORTFOLIO_PRETRANSLATE_REG");
        #endregion

        /// <summary>
        /// 64-bit process - GetWindowLongPtr
        /// 32-bit process - GetWindowLong
        /// </summary>		
        public static IntPtr GetWindowLongPtr(IntPtr hWnd, int nIndex)
        {
            // IntPtr.Size is 8 in a 64-bit process, where user32 exports GetWindowLongPtr; 32-bit
            // code must call GetWindowLong instead.
            if (IntPtr.Size == 8)
                return GetWindowLongPtr64(hWnd, nIndex);
            else
                return GetWindowLongPtr32(hWnd, nIndex);
        }

        /// <summary>
        /// Get top parent for given window. Find the top parent
        /// by using the GWL_STYLE and WS_CHILD of the given
        /// window.
        /// </summary>
        IntPtr AppGetTopParent(IntPtr hwnd)
        {
            IntPtr parent = hwnd;
            Int64 style = GetWindowLongPtr(parent, GWL_STYLE).ToInt64();
            // Example: a text box in a panel on a form has WS_CHILD (0x40000000) set on both
            // controls, so the loop climbs twice and returns the form's handle; a zero handle also
            // ends the loop.
            while (parent != IntPtr.Zero && (style & WS_CHILD) == WS_CHILD)
            {
                parent = GetParent(parent);
                style = GetWindowLongPtr(parent, GWL_STYLE).ToInt64();
            }
            return parent;
        }

        public bool PreFilterMessage(ref Message msg)
        {
            // Avoid sending for each Windows message, only send for keyboard messages.
            if (msg.Msg >= WM_KEYFIRST && msg.Msg <= WM_KEYLAST)
            {
                IntPtr parent = AppGetTopParent(msg.HWnd);
                if (parent != IntPtr.Zero)
                {

                    // The first send carries wParam 0 and the key message id as lParam, and the
                    // second carries the original parameters. The second is sent only if the first
                    // returns nonzero, and returning true keeps the key from being dispatched.
                    if ( parent != IntPtr.Zero && SendMessage(parent, (int)WM__PF_PRETRANSLATE, (IntPtr)0,(IntPtr)msg.Msg) != (IntPtr)0 && SendMessage(parent, (int)WM__PF_PRETRANSLATE, msg.WParam, msg.LParam) != (IntPtr)0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
