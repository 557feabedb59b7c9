/*
 * Window that shows progress for a data context implementing IProgressProcess and moves it to a
 * notification-area icon while it is out of view. Changing the window state sets the view model's
 * IsViewProgress. When the view model reports that change through PropertyChanged, the window
 * creates the tray icon if progress is out of view and removes it otherwise. Clicking the icon
 * restores the window, which sets IsViewProgress back and removes the icon. Closing while an
 * operation runs cancels the operation instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using SimplesNET;

namespace UDBR.Views
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : SimplesNET.SimplesWPF.PerMonitorDPIWindow
    {
        //Свойства
        private SimplesNET.SimplesWPF.ExtendedNotifyIcon ni;

        #region Регион конструкторов

        public ProgressWindow()
        {
            InitializeComponent();
            SimplesNET.SimplesWPF.ButtonsHidder.CreateHidder(this, true, false);

            // The subscription lets PropertyChanged from whichever view model becomes the
            // DataContext drive the tray icon.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(ProgressWindow_DataContextChanged);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            IProgressProcess vm = this.DataContext as IProgressProcess;
            if (vm != null)
            {
                // While an operation is running, the cancel command is executed and closing is
                // refused, so the window stays open until a later close after the operation ends.
                if (vm.IsDoProgress()) //Началась какая-нибудь операция
                {
                    vm.CancelProgressCommand.Execute(null);
                    e.Cancel = true;
                }
                else
                {
                    // When progress is out of view a tray icon may exist, so it is removed before
                    // the window goes away.
                    if (!vm.IsViewProgress)
                        deinitTray();
                }
            }
            base.OnClosing(e);
        }

        protected override void OnStateChanged(EventArgs e)
        {
            IProgressProcess vm = this.DataContext as IProgressProcess;
            if (vm != null)
            {
                // Only Normal counts as in view: Minimized, and also Maximized, set IsViewProgress
                // to false and hide the window.
                vm.IsViewProgress = this.WindowState == System.Windows.WindowState.Normal;
                this.Visibility = vm.IsViewProgress ? Visibility.Visible : Visibility.Hidden;
            }

            base.OnStateChanged(e);
        }

        #endregion

        #region Регион событий окна

        /// <summary>
        /// The old context is unsubscribed only when it is a Notify with handlers attached; the new
        /// context is subscribed only when it implements INotifyPropertyChanged.
        /// </summary>
        void ProgressWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null && (e.OldValue as Notify).isPropertyChanged)
                (e.OldValue as Notify).PropertyChanged -= new PropertyChangedEventHandler(ProgressWindow_PropertyChanged);

            INotifyPropertyChanged newContext = e.NewValue as INotifyPropertyChanged;
            if (newContext != null)
                newContext.PropertyChanged += new PropertyChangedEventHandler(ProgressWindow_PropertyChanged);
        }

        void ProgressWindow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to IsViewProgress, whose name is taken from a lambda. A value of true
            // means the window is in view, so the icon is removed; false creates it.
            if (e.PropertyName == Notify.GetPropertyName(() => ((IProgressProcess)DataContext).IsViewProgress))
            {
                if (((IProgressProcess)this.DataContext).IsViewProgress)
                {
                    deinitTray();
                }
                else
                {
                    initTray();
                }
            }
        }

        private void extendedNotifyIcon_OnShowWindow()
        {
            bool visible = (this.DataContext as IProgressProcess).IsViewProgress;
        }

        /// <summary>
        /// Show makes the window visible again, and setting Normal triggers OnStateChanged, which
        /// sets IsViewProgress back to true.
        /// </summary>
        private void extendedNotifyIcon_OnMouseClick()
        {
            Show();
            WindowState = System.Windows.WindowState.Normal;
        }

        private void extendedNotifyIcon_OnHideWindow()
        {
            IProgressProcess vm = this.DataContext as IProgressProcess;
            if (vm != null)
            {
                bool visible = vm.IsViewProgress;
            }
        }

        #endregion

        #region Дополнительные методы

        /// <summary>
        /// Builds a popup from a white bordered panel that holds the window title and a 400-wide
        /// ProgressControl sharing this DataContext, so it shows the same progress. It then wires
        /// the mouse handlers and loads the icon from the view model's IconProgress stream. Any
        /// exception along the way is caught and ignored.
        /// </summary>
        private void initTray()
        {
            try
            {
                Border brd = new Border();
                brd.Background = Brushes.White;
                brd.BorderBrush = Brushes.Gray;
                brd.BorderThickness = new Thickness(1);
                brd.Padding = new Thickness(10);

                StackPanel sp = new StackPanel();
                sp.Children.Add(new TextBlock() { Text = Title });
                sp.Children.Add(new ProgressControl()
                                    {
                                        DataContext = DataContext,
                                        Width = 400,
                                        Margin = new Thickness(5)
                                    });

                brd.Child = sp;
                ni = new SimplesNET.SimplesWPF.ExtendedNotifyIcon(100, brd);
                ni.MouseLeave += new SimplesNET.SimplesWPF.ExtendedNotifyIcon.MouseLeaveHandler(extendedNotifyIcon_OnHideWindow);
                ni.MouseMove += new SimplesNET.SimplesWPF.ExtendedNotifyIcon.MouseMoveHandler(extendedNotifyIcon_OnShowWindow);
                ni.MouseClick += new SimplesNET.SimplesWPF.ExtendedNotifyIcon.MouseClickHandler(extendedNotifyIcon_OnMouseClick);

                System.IO.Stream iconStream = (this.DataContext as IProgressProcess).IconProgress;
                ni.targetNotifyIcon.Icon = new System.Drawing.Icon(iconStream);
                ni.targetNotifyIcon.Visible = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Makes the window topmost, then clears and disposes the icon and nulls the field, so
        /// repeated calls do nothing and initTray can build a fresh one.
        /// </summary>
        private void deinitTray()
        {
            Topmost = true;
            if (ni != null)
            {
                ni.targetNotifyIcon.Icon = null;
                ni.Dispose();
                ni = null;
            }
        }

        /// <summary>
        /// Stops the tray icon's mouse-leave event from firing while the pointer is over this
        /// element.
        /// </summary>
        private void uiWindowMainNotification_MouseEnter(object sender, MouseEventArgs e)
        {
            if (ni != null)
                ni.StopMouseLeaveEventFromFiring();
        }

        private void uiWindowMainNotification_MouseLeave(object sender, MouseEventArgs e)
        {
            extendedNotifyIcon_OnHideWindow();
        }
        #endregion

        
    }
}
