// Stand-in for OxyPlot.Wpf (not served): the PlotView control that shows an OxyPlot.Core PlotModel
// and passes the mouse to its controller, under the XML namespace http://oxyplot.org/wpf.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    /// <summary>
    /// Unlike the OxyPlot.Wpf PlotView, this stub does not override key handling, so key presses
    /// never reach the controller and its keyboard gestures do nothing here.
    /// </summary>
    public class PlotView : Control, IPlotView
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register(
            "Model", typeof(PlotModel), typeof(PlotView), new PropertyMetadata(null, (d, e) => ((PlotView)d).OnModelChanged((PlotModel)e.OldValue)));

        public static readonly DependencyProperty ControllerProperty = DependencyProperty.Register(
            "Controller", typeof(IPlotController), typeof(PlotView), new PropertyMetadata(null));

        private readonly PlotController defaultController = new PlotController();
        private readonly ToolTip tracker = new ToolTip();
        private OxyRect? zoomRectangle;

        public PlotView()
        {
            this.Focusable = true;
            this.Background = Brushes.Transparent;
            this.ToolTip = this.tracker;
            ToolTipService.SetIsEnabled(this, false);
            this.SizeChanged += (s, e) => this.InvalidatePlot(false);
        }

        public PlotModel Model
        {
            get { return (PlotModel)this.GetValue(ModelProperty); }
            set { this.SetValue(ModelProperty, value); }
        }

        public IPlotController Controller
        {
            get { return (IPlotController)this.GetValue(ControllerProperty); }
            set { this.SetValue(ControllerProperty, value); }
        }

        public PlotModel ActualModel { get { return this.Model; } }

        Model IView.ActualModel { get { return this.Model; } }

        public IController ActualController { get { return this.Controller ?? this.defaultController; } }

        public OxyRect ClientArea { get { return new OxyRect(0, 0, this.ActualWidth, this.ActualHeight); } }

        private void OnModelChanged(PlotModel oldModel)
        {
            if (oldModel != null)
            {
                ((IPlotModel)oldModel).AttachPlotView(null);
            }
            if (this.Model != null)
            {
                ((IPlotModel)this.Model).AttachPlotView(this);
            }
            this.InvalidatePlot(true);
        }

        public void InvalidatePlot(bool updateData = true)
        {
            var model = this.ActualModel;
            if (model != null)
            {
                lock (model.SyncRoot)
                {
                    ((IPlotModel)model).Update(updateData);
                }
            }
            this.Dispatcher.BeginInvoke(new System.Action(this.InvalidateVisual));
        }

        public void ResetAllAxes()
        {
            if (this.ActualModel != null)
            {
                this.ActualModel.ResetAllAxes();
            }
            this.InvalidatePlot(false);
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            var model = this.ActualModel;
            if (model == null || this.ActualWidth <= 0 || this.ActualHeight <= 0)
            {
                return;
            }
            lock (model.SyncRoot)
            {
                ((IPlotModel)model).Render(new DrawingRenderContext(dc), this.ClientArea);
            }
            if (this.zoomRectangle.HasValue)
            {
                var r = this.zoomRectangle.Value;
                dc.DrawRectangle(new SolidColorBrush(Color.FromArgb(40, 255, 255, 0)), new Pen(Brushes.Black, 1), new Rect(r.Left, r.Top, r.Width, r.Height));
            }
        }

        public void HideTracker()
        {
            this.tracker.IsOpen = false;
        }

        /// <summary>
        /// The tracker in this stub is a plain tool tip that shows only the hit text, whereas
        /// OxyPlot.Wpf shows a templated tracker control at the hit point.
        /// </summary>
        public void ShowTracker(TrackerHitResult trackerHitResult)
        {
            this.tracker.Content = trackerHitResult.Text;
            this.tracker.IsOpen = true;
        }

        public void HideZoomRectangle()
        {
            this.zoomRectangle = null;
            this.InvalidateVisual();
        }

        public void ShowZoomRectangle(OxyRect rectangle)
        {
            this.zoomRectangle = rectangle;
            this.InvalidateVisual();
        }

        public void SetClipboardText(string text)
        {
            Clipboard.SetText(text);
        }

        public void SetCursorType(CursorType cursorType)
        {
            switch (cursorType)
            {
                case CursorType.Pan: this.Cursor = Cursors.Hand; break;
                case CursorType.ZoomRectangle: this.Cursor = Cursors.SizeNWSE; break;
                case CursorType.ZoomHorizontal: this.Cursor = Cursors.SizeWE; break;
                case CursorType.ZoomVertical: this.Cursor = Cursors.SizeNS; break;
                default: this.Cursor = Cursors.Arrow; break;
            }
        }

        private T Args<T>(MouseEventArgs e, T args) where T : OxyMouseEventArgs
        {
            var p = e.GetPosition(this);
            args.Position = new ScreenPoint(p.X, p.Y);
            var m = Keyboard.Modifiers;
            args.ModifierKeys = ((m & ModifierKeys.Control) != 0 ? OxyModifierKeys.Control : OxyModifierKeys.None)
                | ((m & ModifierKeys.Shift) != 0 ? OxyModifierKeys.Shift : OxyModifierKeys.None)
                | ((m & ModifierKeys.Alt) != 0 ? OxyModifierKeys.Alt : OxyModifierKeys.None);
            return args;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Handled)
            {
                return;
            }
            this.Focus();
            this.CaptureMouse();
            var button = e.ChangedButton == MouseButton.Left ? OxyMouseButton.Left
                : e.ChangedButton == MouseButton.Right ? OxyMouseButton.Right
                : e.ChangedButton == MouseButton.Middle ? OxyMouseButton.Middle
                : e.ChangedButton == MouseButton.XButton1 ? OxyMouseButton.XButton1 : OxyMouseButton.XButton2;
            e.Handled = this.ActualController.HandleMouseDown(this, this.Args(e, new OxyMouseDownEventArgs { ChangedButton = button, ClickCount = e.ClickCount }));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!e.Handled)
            {
                e.Handled = this.ActualController.HandleMouseMove(this, this.Args(e, new OxyMouseEventArgs()));
            }
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            if (!e.Handled)
            {
                e.Handled = this.ActualController.HandleMouseUp(this, this.Args(e, new OxyMouseEventArgs()));
                this.ReleaseMouseCapture();
            }
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!e.Handled)
            {
                e.Handled = this.ActualController.HandleMouseWheel(this, this.Args(e, new OxyMouseWheelEventArgs { Delta = e.Delta }));
            }
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            this.ActualController.HandleMouseEnter(this, this.Args(e, new OxyMouseEventArgs()));
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            this.ActualController.HandleMouseLeave(this, this.Args(e, new OxyMouseEventArgs()));
        }
    }
}
