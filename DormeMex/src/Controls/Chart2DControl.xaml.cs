/*
 * Shows a WPF chart whose DataContext is expected to be a Chart2DViewModel, and turns a
 * right-click on the plot into opening popupToolBar. MouseDown closes any open toolbar and, on a
 * right press, records where the press happened. PreviewMouseUp then opens the toolbar only when
 * the release lands on about the same point, so a right-drag does not open it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DormeMex.ViewModel.Chart2D;
using SimplesNET;

namespace DormeMex.Controls
{
    /// <summary>
    /// Interaction logic for Chart2DControl.xaml
    /// </summary>
    public partial class Chart2DControl : System.Windows.Controls.UserControl, IDisposable
    {
        #region Fields

        private SynchronizationContextExt _syncContext;
        /// <summary>
        /// Set only by a right-button press and cleared by the next mouse-up or press, so the
        /// toolbar opens for at most one release.
        /// </summary>
        private bool _isOpenContextMenu;
        private Point _mousePosition;

        #endregion //Fields 

        #region Properties

        public Chart2DViewModel Context
        {            
            // Null when DataContext is unset or holds another type.
            get { return this.DataContext as Chart2DViewModel; }
        }  

        #endregion //Properties

        #region ctor
        public Chart2DControl()
        {
            InitializeComponent();
            this.plotView.MouseDown += PlotView_MouseDown;
            this.plotView.PreviewMouseUp += PlotView_PreviewMouseUp;
            _syncContext = new SynchronizationContextExt();                       
        }
        #endregion //ctor

        #region Events

        private void PlotView_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (_isOpenContextMenu)
            {
                _isOpenContextMenu = false;
                var p = e.GetPosition(plotView);
                // Each axis difference must round to zero, which means it stays within half a
                // unit. A press at 100.3 and a release at 100.6 give -0.3, which rounds to 0, so
                // the toolbar opens. A release at 101.5 gives -1.2, which rounds to -1, so it does
                // not.
                if (Math.Round(_mousePosition.X - p.X, 0) == 0 && Math.Round(_mousePosition.Y - p.Y, 0) == 0 && !popupToolBar.IsOpen)
                {
                    popupToolBar.IsOpen = true;
                }
            }
        }
        private void PlotView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A press on the plot dismisses an open toolbar before anything else.
            if (popupToolBar.IsOpen)
            {
                popupToolBar.IsOpen = false;
            }
            _isOpenContextMenu = false;
            if (e.RightButton == MouseButtonState.Pressed)
            {
                _isOpenContextMenu = true;
                _mousePosition = e.GetPosition(plotView);
            }
        }
        #endregion //Events
        #region Disposable
        public void Dispose()
        {
        }
        #endregion //Disposable
    }
}
