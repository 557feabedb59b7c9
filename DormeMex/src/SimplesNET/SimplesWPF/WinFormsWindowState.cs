using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.ComponentModel;


namespace SimplesNET.SimplesWPF {
  // https://msdn.microsoft.com/en-us/library/windows/desktop/dd145064(v=vs.85).aspx

  public class WinFormsWindowState : WindowStateSerializer, IMessageFilter {
    #region Private members
    #region Private const members
    /// <summary> 
    /// The WM_EXITSIZEMOVE message value, sent when the user has 
    /// completed the moving or resizing of a Window. 
    /// </summary> 
    private const int WM_EXITSIZEMOVE = 562;
    #endregion Private const members

    /// <summary>
    /// Restore runs once, on the first Layout after Load, and saving happens on Closing. Saved
    /// positions are working-area offsets scaled to 96-dpi units.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// 96 over the primary screen's effective DPI: 144 dpi gives 0.667, so 1500 pixels are stored
    /// as 1000.
    /// </summary>
    private double ScaleFactor;
    private bool _isFirstAutoScale = true;
    private Form Owner;
    private RECT Window_Last_Normal_Position;
    private Screen Window_Last_Normal_Screen;
    private ShowWindowState Window_Last_Normal_State;
    private FormWindowState Window_Original_State;
    /// <summary>
    /// Set after restore and cleared on Closing. PreFilterMessage ignores everything while this is
    /// false. The filter receives messages only if added with Application.AddMessageFilter.
    /// </summary>
    private bool isHandleJob = false;
    #endregion Private

    /// <summary>
    /// The WM_SIZE message value.
    /// </summary>
    protected const int WM_SIZE = 5;

    #region Public properties
    /// <summary>
    /// Gets the top Y coordinate of this State class instance.
    /// </summary>
    /// <value>Is of type <see cref="System.Nullable{Int32}"/>(System.Nullable{double}).</value>
    public override System.Nullable<int> Top { get; protected set; }

    /// <summary>
    /// Gets the left X coordinate of this State class instance.
    /// </summary>
    /// <value>Is of type <see cref="System.Nullable{Int32}"/>(System.Nullable{double}).</value>
    public override System.Nullable<int> Left { get; protected set; }

    /// <summary>
    /// Gets the Height of this State class instance.
    /// </summary>
    /// <value>Is of type <see cref="System.Nullable{Int32}"/>(System.Nullable{double}).</value>
    public override System.Nullable<int> Height { get; protected set; }

    /// <summary>
    /// Gets the Width of this State class instance.
    /// </summary>
    /// <value>Is of type <see cref="System.Nullable{Int32}"/>(System.Nullable{double}).</value>
    public override System.Nullable<int> Width { get; protected set; }

    /// <summary>
    /// Gets the state of the owner window (Maximized, Minimized or Normal).
    /// </summary>
    public override System.Nullable<TypeState> State { get; protected set; }

    /// <summary>
    /// Метод устанавливающий умолчальные настройки окна
    /// Метод вызывается если в предыдущие разы была перемещена основная панель окна, при первичном формировании основной панели
    /// Если используется, он должен устанавливать влажности размеры и расположение элеиментов окна
    /// Во время этого метода модификация положения и размера окна запрещена. После завершения метода разрешена.
    /// </summary>
    public SetDefaultSettings OnSetDefaultSettings { get; set; }
    #endregion

    public IntPtr Handle {
      get {
        if (Owner == null)
          return IntPtr.Zero;
        else
          return Owner.Handle;
      }
    }

    #region Public constructors
    private WinFormsWindowState(Form owner, string regSubPath, string prefixName, bool isResized = true, bool isStateChanged = true, bool isFirstAutoScale = true)
      : base(regSubPath, prefixName, isResized, isStateChanged, true) {
      if (owner == null) {
        throw new System.Exception("Owner Window can not be null");
      }

      this._isFirstAutoScale = isFirstAutoScale;

      this.Owner = owner;
      // The form is laid out Normal. The original state is reapplied after restore when no saved
      // state is used.
      this.Window_Original_State = this.Owner.WindowState;
      if (this.Owner.WindowState != FormWindowState.Normal) {
        this.Owner.WindowState = FormWindowState.Normal;
      }
      this.Owner.Layout += Window_Layout;
      this.Owner.Load += Window_Load;
      this.Owner.Closing += Window_Closing;

      uint dpiX = 0, dpiY = 0;
      Screen.PrimaryScreen.GetDpi(DpiType.Effective, out dpiX, out dpiY);
      ScaleFactor = 96.0 / dpiX;
    }
    #endregion Public constructors

    #region Private events
    /// <summary> 
    /// Called when the windows is about to layout its controls. 
    /// </summary> 
    /// <param name="sender"> 
    /// The sender of this event. 
    /// </param> 
    /// <param name="e"> 
    /// The event arguments. 
    /// </param> 
    private void Window_Layout(object sender, LayoutEventArgs e) {
      // Layouts before Load are ignored. The handler then unsubscribes, so restore happens once.
      if (!isLoaded) {
        return;
      }

      #region Variables

      this.Owner.Layout -= Window_Layout;

      double _Width = this.Owner.Width;
      double _Height = this.Owner.Height;

      Rectangle[] areassOfAllScreens = UIHelper.WorkingAreaDPIOfScreens;

      // default position
      double _Top = 0;
      double _Left = 0;

      bool isPositionDefined = false;
      bool isWidthDefined = false;
      bool isToSetDefaultSettings = false;

      // Top-level windows start from the primary screen, owned ones from the screen holding their
      // handle.
      Screen window_screen = this.Owner.Owner == null ? Screen.PrimaryScreen : Screen.FromHandle(this.Handle);

      RECT lastWindowPosition;
      bool isGetNormalPosition = UIHelper.GetWindowPosLegacy(this.Handle, out lastWindowPosition);

      #endregion

      #region Calculate Height and Width
      // Check: Is Application scalling persist
      if (this.IsResized) {
        if (this.Width.HasValue && this.Height.HasValue) {
          _Width = this.Width.Value;
          _Height = this.Height.Value;

          isWidthDefined = true;
        }
      }

      // Without a saved size the current normal bounds are used, converted to 96-dpi units when
      // _isFirstAutoScale is set.
      if (!isWidthDefined && isGetNormalPosition) {
        if (this._isFirstAutoScale) {
          _Width = lastWindowPosition.Width * ScaleFactor;
          _Height = lastWindowPosition.Height * ScaleFactor;
        } else {
          _Width = lastWindowPosition.Width;
          _Height = lastWindowPosition.Height;
        }
      }

      #endregion

      #region Calculate Left and Top
      // Check: Is Application position persist
      if (this.Top != null && this.Left != null) {
        // A saved position is kept only if it overlaps some working area. Index i is also used
        // with Screen.AllScreens, so both arrays must list screens in the same order.
        Rectangle preferPos = new Rectangle(this.Left.Value, this.Top.Value, (int)_Width, (int)_Height);
        for (int i = 0; i < areassOfAllScreens.Length; i++) {
          if (areassOfAllScreens[i].IntersectsWith(preferPos)) {
            isPositionDefined = true;

            _Top = this.Top.Value;
            _Left = this.Left.Value;

            window_screen = Screen.AllScreens[i];

            break;
          }
        }
      }

      // With no usable saved position, take a default on the chosen screen, clamp its left edge,
      // and later run OnSetDefaultSettings.
      if (!isPositionDefined) {
        _Left = UIHelper.GetDefaultLeftPosition(window_screen, _Width, PositionX.Left, true);
        if (_Left < window_screen.WorkingArea.Left) {
          _Left = window_screen.WorkingArea.Left;
        }

        _Top = UIHelper.GetDefaultTopPosition(window_screen, _Height, PositionY.Bottom, true);

        isPositionDefined = true;
        isToSetDefaultSettings = true;
      }

      // Top is clamped to the working area in every case.
      if (_Top < window_screen.WorkingArea.Top) {
        _Top = window_screen.WorkingArea.Top;
      }

      #endregion

      // Back from 96-dpi units to pixels: working area Left 1920, _Left 2920 and ScaleFactor 0.5
      // give 1920 + 1000 / 0.5 = 3920, and a width of 800 becomes 1600.
      int localX = window_screen.WorkingArea.Left + (int)((_Left - window_screen.WorkingArea.Left) / ScaleFactor);
      int localY = window_screen.WorkingArea.Top + (int)((_Top - window_screen.WorkingArea.Top) / ScaleFactor);
      RECT checkedWindowPosition = new RECT(localX, localY, localX + (int)(_Width / ScaleFactor), localY + (int)(_Height / ScaleFactor));

      // Kept as the last normal bounds. Closing saves them when the window is not Normal at that
      // moment.
      this.Window_Last_Normal_Position = checkedWindowPosition;
      this.Window_Last_Normal_Screen = window_screen;

      UIHelper.SetWindowPos(this.Handle, IntPtr.Zero, checkedWindowPosition.Left, checkedWindowPosition.Top, checkedWindowPosition.Width, checkedWindowPosition.Height, UIHelper.SetWindowPosFlags.SWP_ASYNCWINDOWPOS);

      #region Calculate State
      // A saved Minimized state is restored as Normal.
      if (this.IsStateChanged && this.State != null) {
        //корректное восстановление состояния только при первоначальной отрисовке
        FormWindowState wfState = FormWindowState.Normal;
        switch (this.State.Value) {
        case TypeState.Maximized:
          wfState = FormWindowState.Maximized;
          this.Window_Last_Normal_State = ShowWindowState.SHOWMAXIMIZED;
          break;
        default:
          wfState = FormWindowState.Normal;
          this.Window_Last_Normal_State = ShowWindowState.SHOWNORMAL;
          break;
        }

        if (this.Owner.WindowState != wfState) {
          this.Owner.WindowState = wfState;
        }
      } else if (this.Owner.WindowState != this.Window_Original_State) {
        this.Owner.WindowState = this.Window_Original_State;

        switch (this.Window_Original_State) {
        case FormWindowState.Minimized:
          this.Window_Last_Normal_State = ShowWindowState.SHOWMINIMIZED;
          break;
        case FormWindowState.Maximized:
          this.Window_Last_Normal_State = ShowWindowState.SHOWMAXIMIZED;
          break;
        default:
          this.Window_Last_Normal_State = ShowWindowState.SHOWNORMAL;
          break;
        }
      }
      #endregion

      if (isToSetDefaultSettings && OnSetDefaultSettings != null) {
        OnSetDefaultSettings();
      }

      // Message handling starts only after bounds and state have been applied.
      isHandleJob = true;
    }

    private void Window_Paint(object sender, PaintEventArgs e) {
    }
    #endregion Private events

    #region IMessageFilter Members

    public bool PreFilterMessage(ref Message m) {
      bool isConsumed = false;

      if (!isHandleJob) {
        return isConsumed;
      }

      #region Variables
      WINDOWPLACEMENT pl;
      #endregion

      // Returning true takes the message out of dispatch, so WM_SIZE is consumed and
      // WM_EXITSIZEMOVE is passed on.
      switch (m.Msg) {
      case WM_SIZE:
        #region WM_SIZE
        pl = UIHelper.GetPlacement(this.Handle);

        if (this.Window_Last_Normal_State == ShowWindowState.SHOWMAXIMIZED && pl.showWindowState == ShowWindowState.SHOWNORMAL) {
          // при восстановлении после максимизациизачастую неверно проставляется позиция .Net
          // необходимо выдержать паузу в занятии window для принятия .Net
          IntPtr handle = this.Handle;
          // The handle is copied before the thread starts. SWP_ASYNCWINDOWPOS lets the worker post
          // the move to the window's own thread instead of waiting on it.
          Thread t = new Thread(() => {
            Thread.Sleep(50);
            UIHelper.SetWindowPos(handle, IntPtr.Zero, this.Window_Last_Normal_Position.Left, this.Window_Last_Normal_Position.Top, this.Window_Last_Normal_Position.Width, this.Window_Last_Normal_Position.Height, UIHelper.SetWindowPosFlags.SWP_ASYNCWINDOWPOS);
          });
          t.Start();
        }

        // Remembered so the next WM_SIZE can tell a restore from maximized.
        this.Window_Last_Normal_State = pl.showWindowState;

        isConsumed = true;
        #endregion
        break;
      case WM_EXITSIZEMOVE:
        #region WM_EXITSIZEMOVE
        pl = UIHelper.GetPlacement(this.Handle);
        Screen wndScreen = Screen.FromHandle(this.Handle);

        if (pl.showWindowState == ShowWindowState.SHOWNORMAL) {
          RECT resultNormalPos;
          if (UIHelper.GetWindowPosLegacy(this.Handle, out resultNormalPos)) {
            this.Window_Last_Normal_Position = resultNormalPos;
            this.Window_Last_Normal_Screen = wndScreen;
          }
        } else if (pl.showWindowState == ShowWindowState.SHOWMAXIMIZED && this.Window_Last_Normal_Screen.DeviceName != wndScreen.DeviceName) {
          RECT prevteScreenPos = this.Window_Last_Normal_Position;
          double preferedCurrLeft = UIHelper.GetDefaultLeftPosition(wndScreen, prevteScreenPos.Width * this.ScaleFactor, PositionX.Left, true);
          if (preferedCurrLeft < wndScreen.WorkingArea.Left) {
            preferedCurrLeft = wndScreen.WorkingArea.Left;
          }

          double preferedCurrTop = UIHelper.GetDefaultTopPosition(wndScreen, prevteScreenPos.Height * this.ScaleFactor, PositionY.Bottom, true);
          if (preferedCurrTop < wndScreen.WorkingArea.Top) {
            preferedCurrTop = wndScreen.WorkingArea.Top;
          }

          int localX = wndScreen.WorkingArea.Left + (int)((preferedCurrLeft - wndScreen.WorkingArea.Left) / this.ScaleFactor);
          int localY = wndScreen.WorkingArea.Top + (int)((preferedCurrTop - wndScreen.WorkingArea.Top) / this.ScaleFactor);

          this.Window_Last_Normal_Position = new RECT(localX, localY, localX + prevteScreenPos.Width, localY + prevteScreenPos.Height);
          this.Window_Last_Normal_Screen = wndScreen;
        }
        #endregion
        break;
      }

      return isConsumed;
    }
    #endregion

    #region Private events

    private void Window_Closing(object sender, CancelEventArgs e) {
      this.Owner.Closing -= Window_Closing;
      // A window closed before Layout placed it (never shown, or closed from Load) has no bounds to keep.
      if (!this.isHandleJob) {
        return;
      }

      // Final normal bounds are read only when the window is Normal. Otherwise the last remembered
      // ones are saved.
      WINDOWPLACEMENT pl = UIHelper.GetPlacement(this.Handle);
      Screen wndScreen = Screen.FromHandle(this.Handle);

      RECT resultNormalPos;
      if (pl.showWindowState == ShowWindowState.SHOWNORMAL && UIHelper.GetWindowPosLegacy(this.Handle, out resultNormalPos)) {
        this.Window_Last_Normal_Position = resultNormalPos;
        this.Window_Last_Normal_Screen = wndScreen;
      }

      // После закрытия не нужно обрабатывать посылку сообщения окна
      this.isHandleJob = false;

      // расчитываем левый верх с учетом системного dpi
      this.Top = this.Window_Last_Normal_Screen.WorkingArea.Y + (int)((this.Window_Last_Normal_Position.Top - this.Window_Last_Normal_Screen.WorkingArea.Y) * this.ScaleFactor);
      // Inverse of the Layout conversion: working area X 1920, Left 3920 and ScaleFactor 0.5 give
      // 1920 + 2000 * 0.5 = 2920.
      this.Left = this.Window_Last_Normal_Screen.WorkingArea.X + (int)((this.Window_Last_Normal_Position.Left - this.Window_Last_Normal_Screen.WorkingArea.X) * this.ScaleFactor);

      #region resize
      if (this.IsResized) {
        this.Width = (int)(this.Window_Last_Normal_Position.Width * this.ScaleFactor);
        this.Height = (int)(this.Window_Last_Normal_Position.Height * this.ScaleFactor);
      }
      #endregion

      #region state
      if (this.IsStateChanged) {
        switch (pl.showWindowState) {
        case ShowWindowState.SHOWMINIMIZED:
          this.State = TypeState.Minimized;
          break;
        case ShowWindowState.SHOWMAXIMIZED:
          this.State = TypeState.Maximized;
          break;
        default:
          this.State = TypeState.Normal;
          break;
        }
      }
      #endregion

      this.Save();
    }

    /// <summary> 
    /// This sets the Load event. In here it does some basic restoring of 
    /// the window state. 
    /// </summary> 
    /// <param name="sender"> 
    /// The sender of this event. 
    /// </param> 
    /// <param name="e"> 
    /// The events args. 
    /// </param> 
    private void Window_Load(object sender, EventArgs e) {
      this.Owner.Load -= Window_Load;
      // Moved far off-screen so the form is not seen at its default place before Layout positions
      // it.
      this.Owner.Top = -9999999;
      this.Owner.Left = -9999999;

      this.isLoaded = true;
    }
    #endregion Private events

    /// <summary>
    /// The only way to create an instance. The constructor hooks Layout, Load and Closing of the
    /// owner.
    /// </summary>
    public static WinFormsWindowState AppendState(Form owner, string regSubPath, string prefixName, bool isResized = true, bool isStateChanged = true, bool isFirstAutoScale = true) {
      WinFormsWindowState state = new WinFormsWindowState(owner, regSubPath, prefixName, isResized, isStateChanged, isFirstAutoScale);
      return state;
    }
  }
}
