/*
 * Lets a grid cell edit an instrument's custom-resolution settings in a popup whose body is a
 * settings panel created by a COM plugin. A double-click on the cell border, or a call to Edit,
 * looks up the popup template parts once and sets IsOpen. When the popup opens, CreatePanel asks
 * the plugin for a window, wraps it in a WPF host and starts the mouse hook. When the popup
 * closes, DisposePanel tears that down and releases the COM objects. Apply validates the panel and
 * copies its parameters back to the instrument. PriceScale and Params are simple in-process
 * objects handed to the plugin when the panel is created.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using SimplesNET;
using SimplesNET.SimplesWPF;
using CustomResolutionsTypes;
using DormeMex.ViewModel.InstrumentsEditor;
using System.Windows.Forms.Integration;
using System.Windows.Controls.Primitives;
using VisualLibrary.Controls;
using System.Collections.Generic;
using VisualLibrary.Controls.DataGridWPF;

namespace DormeMex.Controls
{
    /// <summary>
    /// Edit enables the popup only when all five popup-related parts are found. The border part is
    /// optional and only adds double-click editing.
    /// </summary>
    [TemplatePart(Name = NameBorder, Type = typeof(Border))]
    [TemplatePart(Name = NamePopup,Type = typeof(Popup))]
    [TemplatePart(Name = NamePopupBorderControl, Type = typeof(ToolTipBorderControl))]    
    [TemplatePart(Name = NameCustomResolutionControl, Type = typeof(System.Windows.Controls.ContentControl))]
    [TemplatePart(Name = NameButtonApply, Type = typeof(Button))]
    [TemplatePart(Name = NameButtonCancel, Type = typeof(Button))]
    internal class CustomResolutionGridCellEditControl : DataGridCellTextControl, IDisposable
    {
        #region private const       
        private const string NameBorder = "PART_Border";
        private const string NamePopup = "PART_Popup";
        private const string NamePopupBorderControl = "PART_PopupBorderControl";
        private const string NameCustomResolutionControl = "PART_CustomResolutionControl";
        private const string NameButtonApply = "PART_ButtonApply";
        private const string NameButtonCancel = "PART_ButtonCancel";
        #endregion

        #region properties      
        /// <summary>
        /// Inside this class IsOpen is changed only through SetCurrentValue, which keeps any
        /// binding on it intact instead of replacing it with a local value.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(CustomResolutionGridCellEditControl), new UIPropertyMetadata(false));        
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }
        /// <summary>
        /// Must be set before Edit for the popup to work: Edit skips the template lookup while it
        /// is null, and CreatePanel and Apply read its Editor.
        /// </summary>
        public static readonly DependencyProperty InstrumentProperty = DependencyProperty.Register("Instrument", typeof(DormeMex.ViewModel.InstrumentsEditor.InstrumentHelperInfo), typeof(CustomResolutionGridCellEditControl), new UIPropertyMetadata(null));        
        public InstrumentHelperInfo Instrument
        {
            get { return (InstrumentHelperInfo)GetValue(InstrumentProperty); }
            set { SetValue(InstrumentProperty, value); }
        }
        #endregion

        #region private fields
        private Popup _popup;
        private ContentControl _customResolutionControl;
        private Button _btnApply;
        private Button _btnCancel;
        private Border _border;
        private ToolTipBorderControl _popupBorderControl;
        /// <summary>
        /// Plugin settings object for the panel now shown. It is null when no panel exists or when
        /// the plugin object lacks the settings interface.
        /// </summary>
        private ICustomResolutionPluginSettings _instance;
        /// <summary>
        /// Filled in by the plugin's panel and converted by Apply. CreatePanel makes a new one on
        /// each opening.
        /// </summary>
        private Params _parameters;
        private PriceScale _priceScale;      
        /// <summary>
        /// At most one of these three hosts is set per panel, depending on what kind of window the
        /// plugin returned.
        /// </summary>
        private WindowsFormsHost _wfHost;
        private ViewPortHost _vpHost;
        private System.Windows.Interop.HwndSource _hwndSource;        
        /// <summary>
        /// Becomes true only after every required template part was found and its events attached.
        /// Otherwise it stays false, so Edit retries the lookup.
        /// </summary>
        private bool _isInitPopup = false;
        #endregion

        #region ctor
        public CustomResolutionGridCellEditControl()
            : this(true)
        { }
        public CustomResolutionGridCellEditControl(bool isInitBase)
            : base(false)
        {                    
            // OverrideMetadata throws if called twice for the same type. The check lets only the
            // first instance override the default style key, and later instances see the type
            // already set and skip it.
            if (isInitBase)
            {
                PropertyMetadata defaultMetadata = FrameworkElement.DefaultStyleKeyProperty.GetMetadata(typeof(CustomResolutionGridCellEditControl));
                if (defaultMetadata.DefaultValue == null || !defaultMetadata.DefaultValue.Equals(typeof(CustomResolutionGridCellEditControl)))
                {
                    DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomResolutionGridCellEditControl), new FrameworkPropertyMetadata(typeof(CustomResolutionGridCellEditControl)));
                }
            }           
        }
        #endregion

        #region private methods
        private void CreatePanel()
        {            
            // The chart type info names the plugin by Guid. An empty info or a blank Guid skips
            // straight to the fallback label.
            var chartTypeInfo = Instrument.Editor.GetChartTypeInfo(Instrument.ChartType);            
            if (!chartTypeInfo.IsEmpty && !string.IsNullOrWhiteSpace(chartTypeInfo.Guid))
            {
                Object refInstance;
                Instrument.Editor.CRManager.GetInstanceByGuid(chartTypeInfo.Guid, out refInstance);
                // An object without the settings interface is released at once in the else branch
                // below.
                _instance = refInstance as ICustomResolutionPluginSettings; 
                if (_instance != null)
                {
                    IntPtr hwnd = IntPtr.Zero;
                    _parameters = new Params();
                    _priceScale = new PriceScale();
                                       
                    // The handle of the HwndSource presenting the content control goes to the
                    // plugin together with fresh Params and PriceScale objects, and the plugin
                    // returns its panel's window handle in hwnd.
                    var hSource = PresentationSource.FromVisual(_customResolutionControl) as System.Windows.Interop.HwndSource;
                    _instance.CreatePanel(hSource.Handle, out hwnd, _parameters, _priceScale);
                    // A zero handle leaves Content empty, which leads to the fallback label.
                    if (hwnd != IntPtr.Zero)
                    {
                        var ctrl = System.Windows.Forms.Control.FromHandle(hwnd);
                        if (ctrl != null)
                        {
                            _wfHost = new WindowsFormsHost();
                            // A Form is top-level by default and cannot be placed inside another
                            // control, so TopLevel is cleared before it is hosted.
                            if (ctrl is System.Windows.Forms.Form)
                            {
                                ((System.Windows.Forms.Form)ctrl).TopLevel = false;
                            }
                            _wfHost.Child = ctrl;
                            _customResolutionControl.Content = _wfHost;
                        }
                        else
                        {                                                        
                            // The handle is not a WinForms control. If it belongs to a WPF
                            // HwndSource, that source's root visual is shown directly; otherwise
                            // the raw window is wrapped in a ViewPortHost.
                            _hwndSource = System.Windows.Interop.HwndSource.FromHwnd(hwnd);
                            if (_hwndSource != null)
                            {
                                _customResolutionControl.Content = _hwndSource.RootVisual;
                            }
                            else
                            {
                                // A failure to wrap the handle is swallowed, which leaves Content
                                // null so the fallback label is shown.
                                try
                                {                                   
                                    _vpHost = new ViewPortHost(hwnd);                                    
                                    _customResolutionControl.Content = _vpHost;
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
                else
                {                    
                    COMUtils.ReleaseComRef(refInstance);
                }
            }

            // Null Content means no panel was hosted. The label then explains that there is no
            // user interface, and Apply is hidden, leaving only Cancel.
            if (_customResolutionControl.Content == null)
            {
                _customResolutionControl.Content = new System.Windows.Controls.Label() { Content = Strings.ResourceStr.MsgNotUserInterface, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
                _btnApply.Visibility = Visibility.Collapsed;
            }
            else
            {
                _btnApply.Visibility = Visibility.Visible;
            }

            // The mouse hook runs only while a panel exists, so button presses outside the popup
            // can close it (see MouseHook_MouseAction). DisposePanel removes the handler and stops
            // the hook.
            MouseHook.MouseAction += MouseHook_MouseAction;
            MouseHook.Start(true);            
        }
        private void DisposePanel()
        {
           // Runs on every popup close and again from Dispose, so each resource is null-checked
           // and its field reset, and a later call finds nothing left to release.
           MouseHook.MouseAction -= MouseHook_MouseAction;
           MouseHook.stop();
            
           if (_customResolutionControl != null)
           {
               // Content is detached before the hosts are disposed, so the content control no
               // longer references a disposed host.
               _customResolutionControl.Content = null;
           }
           if (_wfHost != null)
           {
               _wfHost.Dispose();
               _wfHost = null;
           }
           if (_hwndSource != null)
           {
               _hwndSource.Dispose();
               _hwndSource = null;
           }
           if (_vpHost != null)
           {
               _vpHost.Dispose();
               _vpHost = null;
           }
           // Params, PriceScale and the plugin object were handed to the plugin as COM objects, so
           // their references are released explicitly through COMUtils.ReleaseComRef.
           if (_parameters != null)
           {
               COMUtils.ReleaseComRef(_parameters);
               _parameters = null;
           }
           if (_priceScale != null)
           {
               COMUtils.ReleaseComRef(_priceScale);
               _priceScale = null;
           }
           if (_instance != null)
           {
               COMUtils.ReleaseComRef(_instance);        
               _instance = null;
           }
           System.GC.Collect();
        }
        #endregion

        #region public methods
        public void Edit()
        {
            if (!IsOpen)
            {

                // Template parts are looked up lazily on the first edit that has an Instrument,
                // not in OnApplyTemplate.
                if (!_isInitPopup && Instrument != null)
                {
                    _customResolutionControl = Template.FindName(NameCustomResolutionControl, this) as ContentControl;
                    _popup = Template.FindName(NamePopup, this) as Popup;                    
                    _btnApply = Template.FindName(NameButtonApply, this) as Button;
                    _btnCancel = Template.FindName(NameButtonCancel, this) as Button;                   
                    _popupBorderControl = Template.FindName(NamePopupBorderControl, this) as ToolTipBorderControl;

                    // Handlers are attached only when every part exists. With a partial template,
                    // _isInitPopup stays false and Edit opens nothing.
                    if (_customResolutionControl != null && _popup != null && _btnApply != null && _btnCancel != null && _popupBorderControl != null)
                    {
                        _popup.Opened += Popup_Opened;
                        _popup.Closed += Popup_Closed;
                        _btnApply.Click += ButtonApply_Click;
                        _btnCancel.Click += ButtonCancel_Click;
                        _isInitPopup = true;
                    }
                }

                if (_isInitPopup)
                {
                    SetCurrentValue(IsOpenProperty, true);
                }
            }
        }              
        /// <summary>
        /// Returns true when the hooked mouse position lies in the rectangle that
        /// GetWindowPlacement reports for the popup's window. Failing that, it returns whether the
        /// given element reports IsMouseOver. A popup child with no HwndSource skips the rectangle
        /// test.
        /// </summary>
        public bool IsWithin(UIElement element, MouseHookEventArgs e)
        {               
            var hSource = PresentationSource.FromVisual(_popup.Child) as System.Windows.Interop.HwndSource;
            IntPtr hwnd = hSource != null ? hSource.Handle : IntPtr.Zero;
            bool isWithin = false;                

            if (hwnd != IntPtr.Zero)
            {
                WINDOWPLACEMENT location = new WINDOWPLACEMENT();
                UIHelper.GetWindowPlacement(hwnd, ref location);
                // For a 300 by 200 popup placed at (100, 50), a press at (250, 120) counts as
                // inside and one at (450, 120) does not.
                isWithin = location.rcNormalPosition.Contains(e.Position.X, e.Position.Y);
            };

            if (isWithin)
            {
               return isWithin;
            }

            var fe = element as FrameworkElement;
            if (fe != null)
            {
                return fe.IsMouseOver;
            }

            return isWithin;
        }                      
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();          
            _border = Template.FindName(NameBorder, this) as Border;
            if (_border != null)
            {
                // Double-clicking the cell border opens the editor. Dispose removes this
                // subscription.
                _border.MouseLeftButtonDown += _border_MouseLeftButtonDown;               
            }           
        }                
        private void MouseHook_MouseAction(object sender, MouseHookEventArgs e)
        {           
            // Only left and right button presses count; moves and releases are ignored.
            if ((MouseHook.MouseMessages)e.Msg == MouseHook.MouseMessages.WM_LBUTTONDOWN || (MouseHook.MouseMessages)e.Msg == MouseHook.MouseMessages.WM_RBUTTONDOWN)
            {                
                // A press outside the popup closes it by clearing IsOpen.
                if (IsOpen && !IsWithin(_popup.Child, e))
                {
                    SetCurrentValue(IsOpenProperty, false);
                }
            }
        }
        private void _border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ClickCount reaches 2 on a double-click, so single clicks on the border do nothing.
            if (e.ClickCount >= 2)
            {
                Edit();                
            }
        }        
        #endregion        

        #region events
        private void ButtonApply_Click(object sender, RoutedEventArgs e)
        {
            if (IsOpen)
            {
                bool result = true;
                // With no plugin instance, result stays true and the popup simply closes. A failed
                // ValidatePanel keeps the popup open so the values can be corrected.
                if (_instance != null)
                {
                    result = _instance.ValidatePanel();
                    if (result)
                    {
                        // The plugin's values in _parameters are converted by the portfolio
                        // manager's resolution plugins into native format and stored on the
                        // instrument, and then OnHandleChanged is called.
                        Instrument.ResolutionParams = Instrument.Editor.PEditor.UIEnviroment.PortfolioManager.ResolutionPlugins.GetNativeFormatParameters(_parameters);
                        Instrument.OnHandleChanged();
                    }
                }                               
                if (result)
                {                    
                    SetCurrentValue(IsOpenProperty, false);                    
                }
            }
        }
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            if (IsOpen)
            {
                SetCurrentValue(IsOpenProperty, false);
            }
        }        
        private void Popup_Opened(object sender, EventArgs e)
        {
            // The panel exists only while the popup is open: it is built on each opening and
            // destroyed on each close, so every edit gets new Params and PriceScale objects.
            CreatePanel();
        }        
        private void Popup_Closed(object sender, EventArgs e)
        {                        
            DisposePanel();            
        }
        #endregion
        
        #region Disposable
        public void Dispose()
        {
            // Tears down any open panel first, then detaches the handlers wired by OnApplyTemplate
            // and Edit.
            DisposePanel();

            if (_border != null)
            {
                _border.MouseLeftButtonDown -= _border_MouseLeftButtonDown;
                _border = null;
            }
            if (_popup != null)
            {                
                _popup.Opened -= Popup_Opened;
                _popup.Closed -= Popup_Closed;
                _popup = null;
            }
            if (_btnApply != null)
            {
                _btnApply.Click -= ButtonApply_Click;
                _btnApply = null;
            }
            if (_btnCancel != null)
            {
                _btnCancel.Click -= ButtonCancel_Click;
                _btnCancel = null;
            }   
        }
        #endregion
    }
    
    public class PriceScale : IPriceScale
    {
        /// <summary>
        /// Both point value and minimum movement default to 1, and the plugin sees these values
        /// unless it changes them.
        /// </summary>
        private double _pointValue = 1;
        public double PointValue
        {
            get { return _pointValue; }
            set { _pointValue = value; }
        }        
        private int _minMovement = 1;
        public int MinMovement
        {
            get { return _minMovement; }
            set { _minMovement = value; }
        }
        public EPriceScaleType PriceScaleType
        {
            get { return EPriceScaleType.psTraditionalivan; }
        }
        public string PriceToString(double Price, Boolean bSplitGroup = false)
        {            
            // Uses default formatting for the current culture and ignores bSplitGroup.
            return Price.ToString();
        }
        public double PriceFromString(string PriceString)
        {
            double res = 0;
            // Text that cannot be parsed yields 0 instead of an exception, because TryParse sets
            // res to 0 on failure.
            double.TryParse(PriceString, out res);
            return res;
        }
    }
    public class Params : IParams
    {
        /// <summary>
        /// Holds values keyed by numeric ids. Apply passes the whole object to
        /// GetNativeFormatParameters.
        /// </summary>
        private Dictionary<int, Object> lParams { get; set; }        
        public Params()
        {
            lParams = new Dictionary<int, object>();
        }
        /// <summary>
        /// Adds a new id or overwrites an existing one, so the last value written wins.
        /// </summary>
        public void SetValue(int lValueID, Object vValue)
        {            
            if (lParams.ContainsKey(lValueID))
            {
                lParams[lValueID] = vValue;
            }
            else
            {
                lParams.Add(lValueID, vValue);
            }                      
        }
        /// <summary>
        /// An id that was never set returns null rather than throwing.
        /// </summary>
        public void GetValue(int lValueID, out Object vValue)
        {
            if (lParams.ContainsKey(lValueID))
            {
                vValue = lParams[lValueID];
            }
            else
            {
                vValue = null;
            }
        }  
    }

}
