/*
 * Drives a live OxyPlot line chart of performance lines. StartRT clears the model, subscribes to
 * change events of each item in the manager's ATRT collection, and fills a LinesContainer. It then
 * builds one LineSeries per line, one DateTimeAxis and one LinearAxis per line, and restores the
 * scale mode saved in the registry. The change events only raise a volatile flag; a one-second
 * System.Timers.Timer checks it and rebuilds the model through syncContext, appending new points.
 * Only one Y axis is shown at a time, and _isLastPoint, guarded by _scaleSync, makes rebuilds keep
 * the X view pinned to the newest point. StopRT undoes the subscriptions and empties the model and
 * container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlotExtensions.Model;
using PMAdapterInterface.portfolio;
using PortfolioCommon.dialogs.controls;
using SimplesNET;
using Galdenia.Simples.WPF;
using System.Windows.Controls;

namespace DormeMex.ViewModel.Chart2D
{
    /// <summary>
    /// Relies on Series[i], the Y axis at Axes[i + 1] and the container index of the same line
    /// staying aligned, with Axes[0] being the X axis added first by CreateAxes.
    /// </summary>
    public class Chart2DViewModel : BaseViewModel
    {
        public PerfomanceChart2DViewController Controller 
        {
            get { return _controller; }
            private set
            {
                _controller = value;
                OnPropertyChanged(() => Controller);
            }
        }
        private PerfomanceChart2DViewController _controller;

        /// <summary>
        /// Created once in the constructor; StartRT and StopRT clear and refill its series and axes
        /// in place instead of replacing the model.
        /// </summary>
        public ExtPlotModel Model
        {
            get { return _model; }
            private set
            {
                _model = value;
                OnPropertyChanged(() => Model);
            }
        }
        private ExtPlotModel _model;

        /// <summary>
        /// Set from manager.ATRT in StartRT and enumerated there and in StopRT to add and remove
        /// the change handler; StopRT resets it to null.
        /// </summary>
        private IPortfolioAT _portfolioAT;
        private System.Timers.Timer _graph_timer;
        /// <summary>
        /// Written by StrategiesOnChanged and read and cleared on the timer's thread, hence
        /// volatile; a change that lands after the flag is cleared just causes one more rebuild on
        /// the next tick.
        /// </summary>
        private volatile bool _strategies_changed;

        /// <summary>
        /// Builds a fresh watermark on each access, sized to the model's current pixel size at 96
        /// dpi, so the "Created" time is the moment of export. Both labels are black at alpha 120
        /// of 255, so they are semi-transparent.
        /// </summary>
        private WaterMark2BitMap WaterMark
        {
            get
            {
                WaterMark2BitMap res = new WaterMark2BitMap() 
                {
                    Width = (int)Model.Width,
                    Height = (int)Model.Height,
                    Resolution = 96
                };
                
                {
                    Label label1 = new Label() 
                    { 
                        Content = ProductPathInfo.ProductPathInfo.ProductName, 
                        Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(120, 0, 0, 0))
                    };
                    Canvas.SetRight(label1, 5);
                    Canvas.SetTop(label1, 5);
                    res.AddWaterMark(label1);
                }
                {
                    Label label2 = new Label()
                    {
                        Content = "Created: " + DateTime.Now,
                        Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(120, 0, 0, 0))
                    };
                    Canvas.SetRight(label2, 5);
                    Canvas.SetBottom(label2, 5);
                    res.AddWaterMark(label2);
                }

                return res;
            }
        }
        /// <summary>
        /// Index of the series whose Y axis is shown. A new value is applied by SetYAxis before the
        /// change is announced; assigning the current value does nothing.
        /// </summary>
        public int SelectedYAxisFunc
        {
            get { return _selectedYAxisFunc; }
            set 
            {
                if (value != _selectedYAxisFunc)
                {
                    _selectedYAxisFunc = value;
                    SetYAxis(_selectedYAxisFunc);
                    OnPropertyChanged(() => SelectedYAxisFunc);
                }
            }
        }
        private int _selectedYAxisFunc;

        /// <summary>
        /// True as soon as at least one axis has been moved from its default view; with no axes it
        /// is false. Axis_AxisChanged raises its change notification.
        /// </summary>
        public bool IsChartsViewDefault
        {
            get 
            {
                return Model.Axes.Any(a => !a.IsViewDefault());
            }
        }

        /// <summary>
        /// Set by RebuildModel when the data spans more than one day; Chart2DResetDayCommand does
        /// nothing while it is false.
        /// </summary>
        public bool IsChartsViewLastDay
        {
            get { return _isChartsViewLastDay; }
            set
            {
                _isChartsViewLastDay = value;
                OnPropertyChanged(() => IsChartsViewLastDay);
            }
        }
        private bool _isChartsViewLastDay;

        /// <summary>
        /// Cleared by Chart2DResetDayCommand once its zoom is applied and set back to true by any
        /// later axis change.
        /// </summary>
        public bool IsEnableChartsViewLastDay
        {
            get { return _isEnableChartsViewLastDay; }
            set
            {
                if (_isEnableChartsViewLastDay != value)
                {
                    _isEnableChartsViewLastDay = value;
                    OnPropertyChanged(() => IsEnableChartsViewLastDay);
                }
            }
        }
        private bool _isEnableChartsViewLastDay = true;

        public bool IsChartsViewLastHour
        {
            get { return _isChartsViewLastHour; }
            set
            {
                _isChartsViewLastHour = value;
                OnPropertyChanged(() => IsChartsViewLastHour);
            }
        }
        private bool _isChartsViewLastHour;

        public bool IsEnableChartsViewLastHour
        {
            get { return _isEnableChartsViewLastHour; }
            set
            {
                if (_isEnableChartsViewLastHour != value)
                {
                    _isEnableChartsViewLastHour = value;
                    OnPropertyChanged(() => IsEnableChartsViewLastHour);
                }
            }
        }
        private bool _isEnableChartsViewLastHour = true;

        public static readonly String RegistryPath = @"AlviZo\PerformanceGraph";

        /// <summary>
        /// None acts as "not loaded yet": the first read loads the saved text from the registry and
        /// keeps it only if reading succeeds, it parses as EScaleMode and it is not None. Otherwise
        /// the mode becomes Default. The setter never stores or saves None, but a differing None
        /// still raises the change notification.
        /// </summary>
        public EScaleMode ScaleMode
        {
            get
            {
                if (_scaleMode == EScaleMode.None)
                {
                    EScaleMode _emode = EScaleMode.Default;
                    string _s_mode = _emode.ToString();
                    if(RegHelpers.ReadRegistryString(RegistryPath, "ScaleMode", ref _s_mode, _s_mode, false) 
                        && Enum.TryParse<EScaleMode>(_s_mode, out _emode) 
                        && _emode != EScaleMode.None)
                    {
                        _scaleMode = _emode;
                    }
                    else
                    {
                        _scaleMode = EScaleMode.Default;
                    }
                }
                return _scaleMode;
            }
            set 
            {
                if (value != _scaleMode)
                {
                    if (value != EScaleMode.None)
                    {
                        _scaleMode = value;
                        RegHelpers.SaveRegistryString(RegistryPath, "ScaleMode", _scaleMode.ToString());
                    }
                    OnPropertyChanged(() => ScaleMode);
                }
            }
        }
        private EScaleMode _scaleMode = EScaleMode.None;
        /// <summary>
        /// None is only used as the unloaded marker for _scaleMode and is never persisted.
        /// </summary>
        public enum EScaleMode
        {
            None, 
            Default,
            Day,
            Hour
        }
        private LinesContainer _container = new LinesContainer();

        /// <summary>
        /// Appended to each series title in parentheses; StartRT replaces it with the sign it is
        /// given.
        /// </summary>
        private String _curr_sign = @"$";
        /// <summary>
        /// True while the X view ends at the axis Maximum, meaning the newest point. CreateAxes
        /// then shifts the view so new data stays in sight.
        /// </summary>
        private bool _isLastPoint = true;
        /// <summary>
        /// Guards _isLastPoint, which CreateAxes, Axis_AxisChanged and the reset commands all read
        /// or write.
        /// </summary>
        private object _scaleSync = new object();

        /// <summary>
        /// The timer is created here but only started by StartRT, so no rebuild runs before
        /// real-time data is attached.
        /// </summary>
        public Chart2DViewModel() : base(null)
        {
            _controller = new PerfomanceChart2DViewController();
            _model = new ExtPlotModel() { IsLegendVisible = true, }; 
            _graph_timer = new System.Timers.Timer(1000);
            _graph_timer.Elapsed += _graph_timer_Elapsed;
        }

        /// <summary>
        /// Series index i maps to Axes[i + 1], so valid indexes run from 0 to Axes.Count - 2. With
        /// an X axis and three Y axes, index 1 moves Axes[2] to the left, hides Axes[1] and Axes[3]
        /// with position None, and gives Series[1] square markers. When the axes are still empty,
        /// as in StartRT, nothing happens.
        /// </summary>
        private void SetYAxis(int index)
        {
            if (Model != null && Model.Axes != null && index >= 0 && index < Model.Axes.Count - 1)
            {
                Boolean yAxisVisible = false;
                for (int i = 0; i < Model.Axes.Count - 1; i++)
                {
                    LineSeries ls = null;
                    yAxisVisible = i == index;
                    // An axis's position is touched only when its visibility flips, so axes that
                    // are already right are left alone.
                    if (Model.Axes[i + 1].IsAxisVisible != yAxisVisible)
                    {
                        Model.Axes[i + 1].IsAxisVisible = yAxisVisible;
                        Model.Axes[i + 1].Position = yAxisVisible ? AxisPosition.Left : AxisPosition.None;
                    }
                    if (Model.Series.Count > i)
                    {
                        ls = Model.Series[i] as LineSeries;
                        if (ls != null)
                        {
                            ls.MarkerType = yAxisVisible ? OxyPlot.MarkerType.Square : OxyPlot.MarkerType.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Order matters. Old handlers are removed before clearing, the series are created before
        /// OnLinesChanged, whose count check needs them, and RebuildModel creates the axes before
        /// the scale mode is restored. When manager is null, an earlier _portfolioAT is reused if
        /// one is left; with none, nothing happens.
        /// </summary>
        public void StartRT(IPortfolioManager manager, PerformanceLines _line_styles, String sign)
        {
            _curr_sign = sign;
            if (manager != null)
            {
                _portfolioAT = manager.ATRT;
            }
            if(_portfolioAT != null)
            {
                if(_model != null)
                {
                    // Handlers are detached before the series and axes are cleared, so removed
                    // objects no longer call into this view model.
                    foreach(OxyPlot.Series.Series _series in _model.Series)
                    {
                        _series.SelectionChanged -= LsOnSelectionChanged;
                    }
                    _model.Series.Clear();
                    foreach(var _axis in Model.Axes)
                    {
                        _axis.AxisChanged -= Axis_AxisChanged;
                    }
                    _model.Axes.Clear();
                }
                foreach (var strategy in _portfolioAT)
                {
                    strategy.Strategies.Changed += StrategiesOnChanged;
                }
                _container.Initialize(manager, _line_styles);
                // Create PointList
                foreach (var pointsList in _container.AllLines)
                {
                    // Markers stay off until the series' axis is selected, and the tracker shows
                    // only real points, not interpolated ones.
                    LineSeries ls = new LineSeries()
                    {
                        Title = string.Format(@"{0}({1})", PerformanceLines.PerformanceValue2string(pointsList.Key), _curr_sign),
                        Selectable = true,
                        ToolTip = Properties.Resources.Oxy_toolTip,
                        MarkerType = OxyPlot.MarkerType.None,
                        MarkerFill = OxyPlot.Wpf.ConverterExtensions.ToOxyColor(System.Windows.Media.Colors.Black),
                        InterpolationAlgorithm = null,
                        MarkerResolution = 20,
                        CanTrackerInterpolatePoints = false
                    };                    
                    ls.SelectionChanged += LsOnSelectionChanged;
                    _model.Series.Add(ls);
                }
                // The axes are empty here, so SetYAxis does nothing; createYAxis later reads this
                // value to decide which axis starts visible.
                SelectedYAxisFunc = 0;
                // Applies colours, widths and visibility only, without rebuilding or redrawing;
                // the following RebuildModel(true) fills the points and resets the Y axes.
                OnLinesChanged(_line_styles, false, false);
                RebuildModel(true);

                // Restores the saved zoom if the data is long enough. Day falls back to the last
                // hour when the data spans more than an hour, then to the full view. Any fallback
                // to Chart2DResetCommand sets ScaleMode to Default and so overwrites the saved
                // mode.
                switch (ScaleMode)
                {
                    case EScaleMode.Day:
                        if (IsChartsViewLastDay)
                        {
                            Chart2DResetDayCommand.Execute(null);
                        }
                        else if (IsChartsViewLastHour)
                        {
                            Chart2DResetHourCommand.Execute(null);
                        }
                        else
                        {
                            Chart2DResetCommand.Execute(Model.PlotView);
                        }
                        break;
                    case EScaleMode.Hour:
                        if (IsChartsViewLastHour)
                        {
                            Chart2DResetHourCommand.Execute(null);
                        }
                        else
                        {
                            Chart2DResetCommand.Execute(Model.PlotView);
                        }
                        break;
                    default:
                        Chart2DResetCommand.Execute(Model.PlotView);
                        break;
                }
                
                // Forces the first timer tick to run an append rebuild right after start.
                _strategies_changed = true;
                _graph_timer.Start();
            }
        }

        /// <summary>
        /// Does nothing while the container is empty. The span sets both view flags: 30 hours of
        /// data enables day and hour, and 90 minutes enables only hour.
        /// </summary>
        private void RebuildModel(Boolean isResetYAxes, Boolean isInsert = false)
        {
            if (!_container.Empty)
            {
                _container.UpdateLines();
                foreach (var pointsList in _container.AllLines)
                {
                    fillPlot(pointsList, isInsert);
                }
                // MinTime and MaxTime are DateTimeAxis doubles, converted back to DateTime to get
                // a TimeSpan.
                TimeSpan _ts = DateTimeAxis.ToDateTime(_container.MaxTime) - DateTimeAxis.ToDateTime(_container.MinTime);
                IsChartsViewLastDay = _ts.TotalDays > 1;
                IsChartsViewLastHour = _ts.TotalHours > 1;
                CreateAxes(isResetYAxes);
                // Passing true makes OxyPlot refresh the series data as well as redraw.
                Model.InvalidatePlot(true);
            }
        }

        /// <summary>
        /// Axes are created only when the collection is empty, so later rebuilds only update the
        /// ranges of the existing axes.
        /// </summary>
        private void CreateAxes(Boolean isResetYAxes)
        {
            if (!Model.Axes.Any())
            {
                Model.Axes.Add(createXAxis());
                foreach (var pointsList in _container.AllLines)
                {
                    var _axe = createYAxis(pointsList);
                    _axe.AxisChanged += Axis_AxisChanged;
                    Model.Axes.Add(_axe);
                }
            }

            // Takes the Y range of each visible series; series without points are dropped through
            // the isAny flag, so they do not pull the range to zero.
            var _r = _model.Series.AsParallel()
                .Where(s => s.IsVisible)
                .Select(s =>
                {
                    Double min = 0, max = 0;
                    Boolean _is_any = LinqExtention.MinMax((s as LineSeries).Points, p => p.Y, out min, out max);
                    return new { min = min, max = max, isAny = _is_any }; 
                }).Where(r => r.isAny).ToArray();

            // All Y axes share one range. Visible series spanning 10..30 and -5..5 give a minimum
            // of -5, a maximum of 30 and a widest interval of 20. Each axis then gets -5.5..30.5,
            // padding 20, MaximumRange 200 and MinimumRange 10. With no data, all three values are
            // 0.
            Double _f_min = _r.Any() ? _r.Min(s => s.min) : 0;
            Double _f_max = _r.Any() ? _r.Max(s => s.max) : 0;
            Double _max_interval = _r.Any() ? _r.Max(s => GetInterval(s.min, s.max)) : 0;

            Model.Axes[0].Minimum = _container.MinTime;
            Model.Axes[0].Maximum = _container.MaxTime;            
            // When all points share one timestamp, the absolute limits are widened by 1 on each
            // side (a day in DateTimeAxis units), so the axis has a non-zero range.
            Model.Axes[0].AbsoluteMaximum = Math.Abs(_container.MaxTime - _container.MinTime) <= Double.Epsilon ? _container.MinTime + 1 : _container.MaxTime;
            Model.Axes[0].AbsoluteMinimum = Math.Abs(_container.MaxTime - _container.MinTime) <= Double.Epsilon ? _container.MinTime - 1 : _container.MinTime;
            for (int i = 1; i < Model.Axes.Count; i++)
            {
                Model.Axes[i].Minimum = _f_min - _max_interval * 0.025;
                Model.Axes[i].Maximum = _f_max + _max_interval * 0.025;
                Model.Axes[i].MaximumPadding = _max_interval;
                Model.Axes[i].MaximumRange = _max_interval * 10;
                Model.Axes[i].MinimumRange = _max_interval / 2;
                // Reset drops any user zoom on the Y axes so the new limits take effect.
                if (isResetYAxes) Model.Axes[i].Reset();
            }

            // If the view ended at the newest point, the window keeps its width and moves right by
            // the growth of Maximum. A view of 10..20 with Maximum now 22 gives a payload of 2 and
            // a zoom to 12..22. ActualMinimum > 0 skips axes that have no actual range yet.
            lock (_scaleSync)
            {
                if (_isLastPoint && Model.Axes[0].ActualMinimum > 0)
                {
                    var _payload = Model.Axes[0].Maximum - Model.Axes[0].ActualMaximum;
                    var _x0 = Model.Axes[0].ActualMinimum + _payload;
                    var _x1 = Model.Axes[0].Maximum;
                    try
                    {
                        Model.Axes[0].Zoom(_x0, _x1);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceError(@"x0 = {0}, x1 = {1}, message: {2}", _x0, _x1, ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// A flat or inverted range yields 100, so padding and zoom limits never collapse to zero;
        /// min = max = 5 returns 100.
        /// </summary>
        private Double GetInterval(Double min, Double max)
        {
            if(max > min)
            {
                return max - min;
            }
            return 100;
        }
        private DateTimeAxis createXAxis()
        {
            DateTimeAxis _res = new DateTimeAxis()
                                    {
                                        Title = Properties.Resources.DateTime,
                                        Position = AxisPosition.Bottom,
                                        TickStyle = TickStyle.Inside,
                                        AxisTitleDistance = 30
                                    };
            // The X axis also reports changes, which keeps _isLastPoint and the enable flags
            // current while the user pans or zooms.
            _res.AxisChanged += Axis_AxisChanged;
            return _res;
        }
        /// <summary>
        /// The axis key is the series index as text; fillPlot sets the same key on the series, and
        /// LsOnSelectionChanged parses it back. A line with no matching series gets the fixed
        /// default axis.
        /// </summary>
        private LinearAxis createYAxis(KeyValuePair<PerformanceLines.PerformanceValue, PerformanceLineBase> pointList)
        {
            Int32 _index = _container.IndexOf(pointList.Key);
            if (_index >= 0 && Model != null && Model.Series.Count > _index)
            {
                LinearAxis _res = new LinearAxis()
                {
                    Key = _index.ToString(),
                    Title = _model.Series[_index].Title,
                    Position = SelectedYAxisFunc == _index ? AxisPosition.Left : AxisPosition.None,
                    TickStyle = TickStyle.Inside,
                    IsAxisVisible = SelectedYAxisFunc == _index,
                    LabelFormatter = d => { return string.Format(@"{0}", d); }
                };
                _res.AxisTitleDistance = 30;
                return _res;
            }
            return createDefaultYAxis();
        }
        /// <summary>
        /// Fixed axis from 0 to 100 with key "0", used when a line cannot be matched to a series.
        /// </summary>
        private LinearAxis createDefaultYAxis()
        {
            LinearAxis _res = new LinearAxis()
            {
                Key = "0",
                Title = @"",
                Position = AxisPosition.Left,
                Minimum = 0,
                Maximum = 100,
                MaximumPadding = 100,
                MaximumRange = 1000,
                MinimumRange = 50,
                TickStyle = TickStyle.Inside,
                IsAxisVisible = true,
                AxisTitleDistance = 30
            };
            return _res;
        }

        /// <summary>
        /// A full fill clears the series and copies every timeline point. An insert fill removes
        /// the last existing point and restarts from its index, so that point is replaced by its
        /// current value. With 5 points and a timeline of 8, _from becomes 4 and points 4..7 are
        /// added, giving 8. Points are added only when the timeline and line lengths match.
        /// </summary>
        private void fillPlot(KeyValuePair<PerformanceLines.PerformanceValue, PerformanceLineBase> pointList, Boolean isInsert = false)
        {
            Int32 _index = _container.IndexOf(pointList.Key);
            if (_index >= 0 && Model != null && Model.Series.Count > _index)
            {
                LineSeries _s = Model.Series[_index] as LineSeries;
                if (_s != null)
                {
                    Int32 _from = isInsert ? _s.Points.Count : 0;
                    if(!isInsert)
                    {
                        _s.Points.Clear();
                    }
                    else
                    {
                        if (_from > 0) _from--;
                        if(_s.Points.Count > 0)
                        {
                            _s.Points.RemoveAt(_s.Points.Count - 1);
                        }
                    }
                    var _lists = _container.TimeLine;
                    if (_lists.Count > 0 && _lists.Count == pointList.Value.Count)
                    {
                        for (int i = _from; i < _lists.Count; i++)
                        {
                            _s.Points.Add(new DataPoint(_lists[i], pointList.Value.GetValue(i)));
                        }
                    }
                    // Binds the series to the LinearAxis whose key createYAxis set to the same
                    // index.
                    _s.YAxisKey = _index.ToString();
                }
            }
        }

        /// <summary>
        /// Only raises the flag, so bursts of changes collapse into at most one rebuild per timer
        /// tick.
        /// </summary>
        private void StrategiesOnChanged(IStrategyAT[] items, Int32[] indexes)
        {
            _strategies_changed = true;
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, so the rebuild is passed to syncContext.Send
        /// instead of touching the model here; it appends points and keeps the user's Y zoom.
        /// </summary>
        private void _graph_timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_strategies_changed)
            {
                _strategies_changed = false;
                syncContext.Send(x =>
                {
                    RebuildModel(false, true);
                }, null);
            }
        }

        /// <summary>
        /// The timer stops first so no new tick starts a rebuild while subscriptions, series, axes
        /// and the container are torn down.
        /// </summary>
        public void StopRT()
        {
            _graph_timer.Stop();
            if(_portfolioAT != null)
            {
                foreach (var strategy in _portfolioAT)
                {
                    strategy.Strategies.Changed -= StrategiesOnChanged;
                }
            }
            _portfolioAT = null;
            if(_model != null)
            {
                foreach(OxyPlot.Series.Series _series in _model.Series)
                {
                    _series.SelectionChanged -= LsOnSelectionChanged;
                }
                _model.Series.Clear();
                foreach(var _axis in Model.Axes)
                {
                    _axis.AxisChanged -= Axis_AxisChanged;
                }
                _model.Axes.Clear();
            }
            _container.Clear();
        }
        /// <summary>
        /// Styles are applied only when there is one series per line; otherwise the call is
        /// ignored. Only a visibility change triggers a rebuild, which resets the Y axes because
        /// the shared Y range depends on which series are visible. Other style changes just redraw.
        /// </summary>
        public void OnLinesChanged(PerformanceLines lines, Boolean allowRebuildModel = true, Boolean isInvalidatePlot = true)
        {
            _container.Style = lines;
            if (Model != null && Model.Series != null 
                && Model.Series.Count == _container.AllLines.Count)
            {
                Boolean _isChangedPropertys = false, _isChangedVisible = false;
                foreach (var pointsList in _container.AllLines)
                {
                    Int32 _index = _container.IndexOf(pointsList.Key);
                    LineSeries _ls = Model.Series[_index] as LineSeries;
                    LineProperties _prop = _container.LineStyle(pointsList.Key);
                    if (!_isChangedPropertys) _isChangedPropertys = (_ls.IsVisible != _prop.Visible);
                    if (!_isChangedVisible) _isChangedVisible = (_ls.IsVisible != _prop.Visible);
                    _ls.IsVisible = _prop.Visible;
                    var _c = _prop.Color;
                    // Converts the WPF colour channel by channel into an OxyColor, keeping its
                    // alpha.
                    _ls.Color = OxyPlot.OxyColor.FromArgb(_c.A, _c.R, _c.G, _c.B);
                    _ls.StrokeThickness = _prop.Width;
                    _ls.LineStyle = ToOxyLineStyle(_prop.Style);
                }
                if (allowRebuildModel & _isChangedPropertys)
                {
                    RebuildModel(_isChangedVisible);
                }
                else if(isInvalidatePlot)
                {
                    Model.InvalidatePlot(false);
                }
            }
        }

        /// <summary>
        /// Any style not listed, including solid, maps to a solid line.
        /// </summary>
        public OxyPlot.LineStyle ToOxyLineStyle(LineProperties.LineStyle style)
        {
            switch (style)
            {
                case LineProperties.LineStyle.Dot:
                    return OxyPlot.LineStyle.Dot;
                case LineProperties.LineStyle.DashDotDot:
                    return OxyPlot.LineStyle.DashDotDot;
                case LineProperties.LineStyle.DashDot:
                    return OxyPlot.LineStyle.DashDot;
                case LineProperties.LineStyle.Dash:
                    return OxyPlot.LineStyle.Dash;
                default:
                    return OxyPlot.LineStyle.Solid;
            }
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// A click on a series shows that series' axis, found by parsing the numeric key fillPlot
        /// gave it. Clearing the selection leaves the series unhighlighted so the next click is
        /// reported again.
        /// </summary>
        private void LsOnSelectionChanged(object sender, EventArgs eventArgs)
        {
            var ls = sender as LineSeries;
            if (ls != null && ls.IsSelected())
            {
                Int32 _index_y_axe = int.Parse(ls.YAxisKey);
                SelectedYAxisFunc = _index_y_axe;
                ls.ClearSelection();
            }
        }

        /// <summary>
        /// Any pan or zoom re-enables the day and hour buttons. _isLastPoint is recomputed by exact
        /// comparison of the view's right edge with the axis Maximum, using the one DateTimeAxis.
        /// </summary>
        private void Axis_AxisChanged(object sender, AxisChangedEventArgs e)
        {
            OnPropertyChanged(() => IsChartsViewDefault);
            IsEnableChartsViewLastHour = true;
            IsEnableChartsViewLastDay = true;
            var axis = Model.Axes.OfType<DateTimeAxis>().SingleOrDefault();
            if (axis != null)
            {
                lock (_scaleSync)
                {
                    _isLastPoint = axis.ActualMaximum == axis.Maximum;
                }
            }
        }

        /// <summary>
        /// Each read returns a new command. The parameter must be the plot view for
        /// Controller.Reset; afterwards the view follows the newest point again, and Default is
        /// saved as the scale mode.
        /// </summary>
        public ICommand Chart2DResetCommand
        {
            get { return new BaseCommand(
                x => 
                {
                    Controller.Reset(x as OxyPlot.IView); 
                    lock (_scaleSync)
                    {
                        _isLastPoint = true;
                        ScaleMode = EScaleMode.Default;
                    }
                });
            }
        }

        /// <summary>
        /// Runs only when the data spans more than a day. It zooms X to the 24 hours ending at
        /// Maximum, disables the button and saves Day as the scale mode.
        /// </summary>
        public ICommand Chart2DResetDayCommand
        {
            get
            {
                return new BaseCommand(
                    x =>
                    {
                        if (IsChartsViewLastDay)
                        {
                            var axis = Model.Axes.OfType<DateTimeAxis>().FirstOrDefault();
                            // The start is Maximum moved back one calendar day, so a Maximum at
                            // 14:00 gives a window from 14:00 the day before.
                            Double _x0 = DateTimeAxis.ToDouble(DateTimeAxis.ToDateTime(axis.Maximum).AddDays(-1));
                            Double _x1 = axis.Maximum;
                            try
                            {
                                axis.Zoom(_x0, _x1);
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.TraceError(@"x0 = {0}, x1 = {1}, message: {2}", _x0, _x1, ex.Message);
                            }
                            Model.InvalidatePlot(false);
                            // Set after zooming, so it is not undone by Axis_AxisChanged
                            // re-enabling the button if the zoom raises that event.
                            IsEnableChartsViewLastDay = false;
                            lock (_scaleSync)
                            {
                                _isLastPoint = true;
                                ScaleMode = EScaleMode.Day;
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Same as the day command with a one-hour window, gated by IsChartsViewLastHour and saving
        /// Hour as the scale mode.
        /// </summary>
        public ICommand Chart2DResetHourCommand
        {
            get
            {
                return new BaseCommand(
                    x =>
                    {
                        if (IsChartsViewLastHour)
                        {
                            var axis = Model.Axes.OfType<DateTimeAxis>().FirstOrDefault();
                            Double _x0 = DateTimeAxis.ToDouble(DateTimeAxis.ToDateTime(axis.Maximum).AddHours(-1));
                            Double _x1 = axis.Maximum;
                            try
                            {
                                axis.Zoom(_x0, _x1);
                            }
                            catch(Exception ex)
                            {
                                System.Diagnostics.Trace.TraceError(@"x0 = {0}, x1 = {1}, message: {2}", _x0, _x1, ex.Message);
                            }
                            
                            Model.InvalidatePlot(false);
                            IsEnableChartsViewLastHour = false;
                            lock (_scaleSync)
                            {
                                _isLastPoint = true;
                                ScaleMode = EScaleMode.Hour;
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Renders the model at its current pixel size on white, adds the watermark labels and puts
        /// the image on the clipboard.
        /// </summary>
        public ICommand CopyContentCommand
        {
            get
            {
                return new BaseCommand(
                    x =>
                    {
                        BitmapSource bitmap = new OxyPlot.Wpf.PngExporter { Width = (int)Model.Width, Height = (int)Model.Height, Background = OxyColors.White }.ExportToBitmap(Model);
                        Clipboard.SetImage(WaterMark.FlushWaterMarks2BitMapSource(bitmap));
                    });
            }
        }

        /// <summary>
        /// The image is rendered and written only when the dialog returns true; cancelling leaves
        /// nothing written.
        /// </summary>
        public ICommand SaveContentCommand
        {
            get
            {
                return new BaseCommand(
                    x =>
                    {
                        SaveFileDialog dlg = new SaveFileDialog();
                        dlg.FileName = MakeDefaultFileName();
                        dlg.Filter = @"Image PNG File (*.png)|*.png";
                        var _result = dlg.ShowDialog();
                        if (_result == true)
                        {
                            BitmapSource bitmap = new OxyPlot.Wpf.PngExporter { Width = (int)Model.Width, Height = (int)Model.Height, Background = OxyColors.White }.ExportToBitmap(Model);
                            WaterMark.FlushWaterMarks2PNGFile(bitmap, dlg.FileName);
                        }
                    });
            }
        }

        /// <summary>
        /// Joins the resource title, a space and a yyyyMMdd-HHmmss timestamp, then strips
        /// characters that Windows forbids in file names, which only the resource text could
        /// contain.
        /// </summary>
        public static String MakeDefaultFileName()
        {
            StringBuilder _sb = new StringBuilder();
            _sb.Append(Properties.Resources.RTGraphForm_InitializeComponent_Performance_Graph).Append(@" ");
            _sb.Append(DateTime.Now.ToString(@"yyyyMMdd-HHmmss"));
            return _sb.ToString().Trim().Replace("*", "").Replace("|", "").Replace("\\", "")
                                .Replace(":", "").Replace("\"", "").Replace("<", "")
                                .Replace(">", "").Replace("?", "").Replace("/", "");
        }
    }
}
