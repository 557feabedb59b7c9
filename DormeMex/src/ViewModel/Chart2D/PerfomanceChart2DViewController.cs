/*
 * Chart controller whose mouse interaction can be switched off. While it is off, wheel and
 * mouse-down events are marked handled and swallowed before the base controller sees them. While
 * it is on, they pass through as usual, except that a double click resets every axis of the plot.
 */
using OxyPlot;
using OxyPlot.Wpf;
using SimplesNET.SimplesWPF;
namespace DormeMex.ViewModel.Chart2D
{
    public class PerfomanceChart2DViewController : Chart2DViewController
    {
        #region Construction
        public PerfomanceChart2DViewController()
        {
            IsStateChartsDefault = false;
        }
        #endregion Construction

        #region ViewController Members
        #region Properties
        public bool IsStateChartsDefault { get; set; }
        public bool IsManipulationEnabled
        {
            get
            {
                return _isManipulationEnabled;
            }
            set
            {
                _isManipulationEnabled = value;
            }
        }
        /// <summary>
        /// Starts as true, so zooming and panning work until a caller turns them off.
        /// </summary>
        private bool _isManipulationEnabled = true;
        #endregion Properties
        public override bool HandleMouseWheel(IView view, OxyMouseWheelEventArgs args)
        {
            if (!IsManipulationEnabled)
            {
                // Marking the event handled and returning true stops further processing, so the
                // base controller never pans or zooms.
                args.Handled = true;
                return true;
            }
            else
            {
                return base.HandleMouseWheel(view, args);
            }
        }
        public override bool HandleMouseDown(IView view, OxyMouseDownEventArgs args)
        {
            if (!IsManipulationEnabled)
            {
                args.Handled = true;
                return true;
            }
            // A ClickCount of 1 goes to the base handling, while 2 or more resets the axes
            // instead.
            if (args.ClickCount < 2)
            {
                return base.HandleMouseDown(view, args);
            }
            return Reset(view);
        }

        /// <summary>
        /// Returns true so the calling handler reports the click as handled.
        /// </summary>
        public bool Reset(IView view)
        {
            ((view as PlotView)).ResetAllAxes();
            return true;
        }
        #endregion ViewController Members
    }
}
