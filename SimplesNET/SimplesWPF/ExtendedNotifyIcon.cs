/*
 * Pairs a Windows Forms tray icon with a WPF popup opened at the cursor, using one dispatcher
 * timer as the shared leave countdown. Moving over the icon opens the popup and restarts the
 * countdown. Entering the popup stops it and leaving the popup restarts it. A tick closes the
 * popup and raises MouseLeave, while a click closes it at once without MouseLeave.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Forms = System.Windows.Forms;

namespace SimplesNET.SimplesWPF
{
    /// <summary>
    /// Tray icon that shows a popup with the given content while the mouse is over the icon or
    /// the popup. MouseLeave fires when the mouse has been away from both for the given delay.
    /// </summary>
    public class ExtendedNotifyIcon : IDisposable
    {
        public delegate void MouseLeaveHandler();
        public delegate void MouseMoveHandler();
        public delegate void MouseClickHandler();

        public event MouseLeaveHandler MouseLeave;
        public event MouseMoveHandler MouseMove;
        public event MouseClickHandler MouseClick;

        public Forms.NotifyIcon targetNotifyIcon;

        private readonly Popup _popup;
        private readonly DispatcherTimer _leaveTimer;

        public ExtendedNotifyIcon(int mouseLeaveDelay, UIElement popupContent)
        {
            // AbsolutePoint makes the offsets screen positions, and StaysOpen true keeps outside
            // clicks from closing the popup, leaving the timer or a click on the icon to close it.
            _popup = new Popup { Child = popupContent, Placement = PlacementMode.AbsolutePoint, StaysOpen = true };
            _popup.MouseEnter += (s, e) => StopMouseLeaveEventFromFiring();
            _popup.MouseLeave += (s, e) => RestartLeaveTimer();

            // The delay is in milliseconds, e.g. 500 closes the popup half a second after the
            // mouse leaves both.
            _leaveTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(mouseLeaveDelay) };
            _leaveTimer.Tick += (s, e) =>
            {
                // Stopping first makes each countdown tick only once.
                _leaveTimer.Stop();
                _popup.IsOpen = false;
                if (MouseLeave != null)
                    MouseLeave();
            };

            targetNotifyIcon = new Forms.NotifyIcon();
            targetNotifyIcon.MouseMove += (s, e) =>
            {
                // The popup is placed only when it opens, so further movement over the icon does
                // not drag it along.
                if (!_popup.IsOpen)
                {
                    _popup.HorizontalOffset = Forms.Cursor.Position.X;
                    _popup.VerticalOffset = Forms.Cursor.Position.Y;
                    _popup.IsOpen = true;
                }
                RestartLeaveTimer();
                if (MouseMove != null)
                    MouseMove();
            };
            targetNotifyIcon.MouseClick += (s, e) =>
            {
                // The timer is stopped so that MouseLeave does not fire later for a popup the
                // click already closed.
                StopMouseLeaveEventFromFiring();
                _popup.IsOpen = false;
                if (MouseClick != null)
                    MouseClick();
            };
        }

        private void RestartLeaveTimer()
        {
            // Stop followed by Start begins the full interval again, pushing the close back.
            _leaveTimer.Stop();
            _leaveTimer.Start();
        }

        /// <summary>
        /// Keeps the popup open: the pending MouseLeave is dropped.
        /// </summary>
        public void StopMouseLeaveEventFromFiring()
        {
            _leaveTimer.Stop();
        }

        public void Dispose()
        {
            // The timer is stopped first so that no tick touches the popup after disposal.
            _leaveTimer.Stop();
            _popup.IsOpen = false;
            // Detaching the content frees it to become another element's child.
            _popup.Child = null;
            targetNotifyIcon.Dispose();
        }
    }
}
