using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Threading;

using SimplesNET;
using SimplesWPF = SimplesNET.SimplesWPF;
using System.IO;
using System.Text;
using DormeMex.Controls;
using DormeMex.Persist;
using DormeMex.Strings;
using DormeMex.views;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using RegHelpers = SimplesNET.RegHelpers;
using WeifenLuo.WinFormsUI.Docking;
using eltavio;
using BugSlayerClientNET;
using System.Diagnostics;
using Microsoft.Win32;
using PMAdapterInterface;
using ProductPathInfo;
using DormeMex.commands;
using DormeMex.windows;
using DormeMex;
using DormeMex.Common;
using DormeMex.menus;
using DormeMex.controllers;
using EUIElementType = CSGeneratorEnums.EUIElementType;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace DormeMex
{
	public class MainForm : Form, IUIEnvironment, IWorkspaceManager, IVerificator, IMenuHolder
	{
		internal const bool strategy_details_disabled = false;

		#region COPYDATASTRUCT
		/// <summary>
		/// Passed through Marshal in WndProc, so the field order must match the Win32 structure.
		/// lpData is marshaled as an ANSI string.
		/// </summary>
		public struct COPYDATASTRUCT
		{
			public IntPtr dwData;
			public int    cbData;
			[MarshalAs( UnmanagedType.LPStr )]
			public string lpData;
		}
		#endregion

		#region Fields

		private DeserializeDockContent m_deserializeDockContent;
		private IDockContent activeContent;
		private GridView gridView;
		private views.TreeView treeView;
		private Environment environment;
		private MainController mainController;
		private TreeWindow treeWindow;
		private GridWindow gridWindow;
		private RTProgressWindow rtProgressWindow;
		private GraphWnd graphWnd;
		private RTGraphPropertiesWindow rtGraphProperties;
		private RTGraphForm rtGraphWindow;
		private DataRangeWindow dataRangeWindow;
		private PortfolioSettingsWindow portfolioSettingsWindow;
		private ATOPT atoptWindow;
		private StrategyDetails stratdetWindow;
		private bool isRestartWithDefault;
		private bool isRestoring;
		private bool m_bAuthRejected;
		private SynchronizationContextExt syncContext;
		private SimplesWPF.WinFormsWindowState _formState;
		// A PEditorWinFormsProxyControl; typed late-bound so that this form loads under Mono, which has no WPF.
		private dynamic _editor;
		private TableLayoutPanel _wpfHostPanel;

		private const int FSO_CHECK_MAINFRAME_ALIVE = 1;
		private const int FSO_MAINFRAME_ALIVE_ANSWER = 16;
		private const int WM_COPYDATA = 74;
		private const int WM_QUERYENDSESSION = 17;

		private MenuUpdatable fileMenu;
		private MenuUpdatable viewMenu;
		private MenuUpdatable portfolioMenu;
		private MenuUpdatable helpMenu;
		private ToolBarUpdatable toolbar;

		[DllImport( "kernel32.dll", EntryPoint = "SetProcessShutdownParameters", SetLastError = true )]
		private static extern int SetProcessShutdownParameters( int dwLevel, int dwFlags );

		#endregion

		#region Interfaces Implementation

		public IEnvironment Environment { get { return environment; } }
		public MainController MainController { get { return mainController; } }
		public PMAdapterInterface.portfolio.IPortfolioManager PortfolioManager { get { return Environment != null ? Environment.PortfolioManager : null; } }

		public PortfolioManagerAdapter.PortfolioManagerSite PortfolioManagerSite { get { return m_portfolioSite; } }

		public TreeWindow TreeWindow { get { return treeWindow; } }
		public GridWindow GridWindow { get { return gridWindow; } }
		public DataRangeWindow DataRangeWindow { get { return dataRangeWindow; } }
		public PortfolioSettingsWindow PortfolioSettingsWindow { get { return portfolioSettingsWindow; } }
		public RTProgressWindow RTPorogressWindow { get { return rtProgressWindow; } }
		public ATOPT ATOPTWindow { get { return atoptWindow; } }
		public RTGraphForm RTGraphWindow { get { return rtGraphWindow; } }
		public GraphWnd GraphWnd { get { return graphWnd; } }
		public RTGraphPropertiesWindow RTGraphPropertiesWindow { get { return rtGraphProperties; } }
		public StrategyDetails StrategyDetailsWindow { get { return stratdetWindow; } }
		public IWorkspaceManager WorkspaceManager { get { return this; } }
		#endregion

		#region IVerificator

		public event VerifyHandler Verifying;

		/// <summary>
		/// Raises Verifying; it does nothing when there are no subscribers.
		/// </summary>
		public void Verify()
		{
			if( Verifying != null ) Verifying();
		}
		#endregion

		#region Implementation

		internal Workspace Wsp { get { return environment.Wsp; } }

		/// <summary>
		/// When no line styles exist yet, a default set is created and stored on the properties
		/// window, so later reads return the same instance.
		/// </summary>
		public PortfolioCommon.dialogs.controls.PerformanceLines PerformanceLineStyles
		{
			get
			{
				var lines = rtGraphProperties != null ? rtGraphProperties.Lines : null;
				if( lines == null )
				{
					lines = new PortfolioCommon.dialogs.controls.PerformanceLines();
					rtGraphProperties.Lines = lines;
				}
				return lines;
			}
			set { if( rtGraphProperties != null ) rtGraphProperties.SetLineStyles( value ); }
		}

		#endregion

		#region Construction, destruction, initialization
		private readonly PortfolioManagerAdapter.PortfolioManagerSite m_portfolioSite = new PortfolioManagerAdapter.PortfolioManagerSite();
		private readonly PortfolioGUISettings portfolioGUISettings = new PortfolioGUISettings();

		public MainForm()
		{
			Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentUICulture;
			InitializeComponent();

			// Registers this process's shutdown order and flags with the system through the Win32
			// call declared above.
			if( System.Environment.OSVersion.Platform == PlatformID.Win32NT )
				MainForm.SetProcessShutdownParameters( 641, 1 );

			_formState = SimplesWPF.WinFormsWindowState.AppendState( this, "AlviZo", "Main", true, true, false );
			// Resetting to defaults clears the stored regular and RT layouts.
			_formState.OnSetDefaultSettings += OnLoadDefaultLayout;

			syncContext = new SynchronizationContextExt();

			menuStrip1.ItemClicked += menuStrip1_ItemClicked;

			SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;

			// Reading Instance makes both settings singletons initialize here, on the UI thread,
			// before any workspace exists.
			var PortfolioCommonSettings = PortfolioCommon.GlobalSettings.Instance;

			var PowerLanguageCommonSettings = PowerLanguage.TradeManager.GlobalSettings.Instance;
		}

		public void OnLoadDefaultLayout() { portfolioGUISettings.GUISettings3 = portfolioGUISettings.RTLayouts = string.Empty; }

		private void FinalConstruct()
		{
			if( m_bAuthRejected ) return;

			var cmdID0 = IDSGeneratorNet.nextCmdID();
			string[] cmdLine = System.Environment.GetCommandLineArgs();
			// argv[0] is the executable, so exactly one user argument is treated as a workspace
			// path to load. Any other count starts a new workspace.
			if( cmdLine.Length == 2 )
				CreateWorkspaceImpl( cmdID0, WspCreateType.Load, cmdLine[1] );
			else
				CreateWorkspaceImpl( cmdID0, WspCreateType.New, null );

			AskForDefaultCurrency();

			if( gridWindow != null )
				gridWindow.Focus();
		}

		/// <summary>
		/// Asks only while no default currency is saved. The choice is saved as the default and
		/// also applied to the current portfolio.
		/// </summary>
		private void AskForDefaultCurrency()
		{
			if( PortfolioCommon.PrefCurrency.DefaultIsEmpty )
			{
				var dlg = new DormeMex.windows.PortfolioSettings.DefaultCurrencyDlg( PortfolioManager.PortfolioProperties, Environment );
				dlg.ShowDialog( this );
				PortfolioCommon.PrefCurrency.SaveAsDefault( dlg.Currency );
				PortfolioManager.PortfolioProperties.Currency.Value = dlg.Currency;
			}
		}

		private void UpdateStatusLine()
		{
			toolStripStatusLabel1.Text = Properties.Resources.activeDataSource + Wsp.PortfolioManager.DefaultSymbolInfo.Defaults.DataFeed;
		}

		/// <summary>
		/// Any missing settings or any exception while reading the stored dock XML falls back to
		/// the default layout.
		/// </summary>
		private void LoadFormAndContentLayout()
		{
			m_deserializeDockContent = GetContentFromPersistString;

			PortfolioGUISettingsData guiData = portfolioGUISettings.GUISettings;
			if( guiData != null )
			{
				Rectangle rc = guiData.mainFormRect;
				Point loc = rc.Location;

				try
				{
					MemoryStream stream = new MemoryStream( guiData.dockLayout );
					panel1.LoadFromXml( stream, m_deserializeDockContent );
					activeContent = panel1.ActiveDocument;

					gridView?.TuneSizes();
				}
				catch( Exception )
				{
					LoadDefaultLayout();
				}
			}
			else
			{
				LoadDefaultLayout();
			}
		}

		/// <summary>
		/// Errors in the real-time settings are ignored so they cannot block startup. The RT
		/// windows are hidden at the end, so every load starts in the backtest arrangement,
		/// whatever the saved layout showed.
		/// </summary>
		void LoadLayout()
		{
			LoadFormAndContentLayout();

			try
			{
				var rtui = portfolioGUISettings.RTGUISettings;
				if( rtui != null )
				{
					PerformanceLineStyles = rtui.graph_properties;
					atoptWindow.LayoutPersistData = rtui.ATOPTLayout;
				}
			}
			catch( Exception )
			{
			}
			HideRTProgressWindow();
		}

		private void ShowRTdefaultLocation()
		{
			atoptWindow.Show( panel1, DockState.Document );
			graphWnd.Show( panel1, DockState.Document );
			rtGraphWindow.Show( graphWnd.DockPanelExt, DockState.Document );
			rtGraphProperties.Show( graphWnd.DockPanelExt, DockState.DockLeftAutoHide );
			rtProgressWindow.Show( panel1, DockState.Document );
		}

		/// <summary>
		/// Any mode other than these three throws. The strategy-details item stays hidden in every
		/// mode.
		/// </summary>
		private void UpdateMenuVisible( Mode mode )
		{
			switch( mode )
			{
				case Mode.eModeBackTest:
					toolStripRTGroupSeparator.Visible = false;
					portfolioRTStripMenuItem.Visible = false;
					OPTtoolStripMenuItem.Visible = false;
					RTGraphtoolStripMenuItem.Visible = false;
					GraphPropertiestoolStripMenuItem.Visible = false;
					StratDettoolStripMenuItem.Visible = false;
					break;
				case Mode.eModeRT:
					toolStripRTGroupSeparator.Visible = true;
					portfolioRTStripMenuItem.Visible = true;
					portfolioRTStripMenuItem.Text = ResourceStr.RTProgressMenu;
					OPTtoolStripMenuItem.Visible = false;
					RTGraphtoolStripMenuItem.Visible = true;
					GraphPropertiestoolStripMenuItem.Visible = true;
					StratDettoolStripMenuItem.Visible = false;
					break;
				case Mode.eModeAT:
					toolStripRTGroupSeparator.Visible = true;
					portfolioRTStripMenuItem.Visible = true;
					portfolioRTStripMenuItem.Text = ResourceStr.ATProgressMenu;
					OPTtoolStripMenuItem.Visible = true;
					RTGraphtoolStripMenuItem.Visible = true;
					GraphPropertiestoolStripMenuItem.Visible = true;
					StratDettoolStripMenuItem.Visible = false;
					break;
				default:
					throw new ArgumentOutOfRangeException( "mode" );
			}
		}

		/// <summary>
		/// Saves the regular layout before any RT window is docked, so the stored GUISettings never
		/// contain the RT arrangement. Layout is suspended around the docking so the panel
		/// relayouts once at the end.
		/// </summary>
		public void ShowRTProgressWindow()
		{
			if( Environment.IsCurrentModeATorRT )
				// Save regular layout
				SaveBTLayout();

			SuspendLayout();
			panel1.SuspendLayout();
			if( Environment.CurrentMode == Mode.eModeAT )
				atoptWindow.DockHandler.Show();

			rtProgressWindow.StartRT( Environment.CurrentMode );

			var currency = PortfolioManager.PortfolioProperties.Currency.ValueSign;
			rtGraphWindow.StartRT( PortfolioManager, PerformanceLineStyles, currency );

			graphWnd.DockHandler.Show();
			// Passing the pane's current content count as the index adds the graph as the last tab
			// of the grid's pane.
			graphWnd.DockHandler.DockTo( GridWindow.Pane, DockStyle.Fill, GridWindow.Pane.Contents.Count );
			rtGraphWindow.Show( graphWnd.DockPanelExt, DockState.Document );
			rtGraphProperties.Show( graphWnd.DockPanelExt, DockState.DockLeftAutoHide );

			rtGraphProperties.ExpandAllItems();

			rtProgressWindow.DockHandler.Show();

			panel1.ResumeLayout( true, true );
			ResumeLayout( true );
		}

		/// <summary>
		/// Uses reflection over this form's public instance properties. Any property that returns a
		/// DockContentSpec without a DockPanel is attached to panel1. This catches windows that the
		/// restored layout XML did not place. A new window property is picked up automatically only
		/// if it is public.
		/// </summary>
		private void AllFormsLegalizeDocks()
		{
			var windows = from t in GetType().GetProperties() where t.GetValue( this, null )is DockContentSpec select t;

			foreach( PropertyInfo winProperty in windows.ToArray() )
			{
				DockContentSpec wnd = winProperty.GetValue( this, null ) as DockContentSpec;
				if( wnd != null && wnd.DockHandler.DockPanel == null )
				{
					wnd.DockHandler.DockPanel = panel1;
				}
			}
		}

		/// <summary>
		/// Each run is stopped before its window hides. The null checks allow calls before the
		/// windows exist and during reset.
		/// </summary>
		public void HideRTProgressWindow()
		{
			if( rtProgressWindow != null && rtGraphWindow != null )
			{
				rtProgressWindow.StopRT();

				rtGraphWindow.StopRT();

				rtProgressWindow.Hide();
				if( rtGraphProperties != null )
					rtGraphProperties.Hide();

				rtGraphWindow.Hide();
				graphWnd.Hide();
			}
			atoptWindow?.Hide();

			stratdetWindow?.Hide();
		}

		/// <summary>
		/// Does nothing until the windows exist. The grid and settings windows are split off the
		/// data-range pane with proportions 0.6 and 0.5. The RT windows are also placed in their
		/// default spots, so hiding and showing them later keeps a known location.
		/// </summary>
		void LoadDefaultLayout()
		{
			if( treeWindow == null ) return;

			treeWindow.Show( panel1, DockState.DockLeft );
			dataRangeWindow.Show( panel1, DockState.Document );
			gridWindow.Show( dataRangeWindow.Pane, DockAlignment.Bottom, 0.6 );
			portfolioSettingsWindow.Show( dataRangeWindow.Pane, DockAlignment.Right, 0.5 );

			dataRangeWindow.Activate();

			ShowRTdefaultLocation();
		}

		int GetGridWidth()
		{
			if( gridView == null ) return 0;

			return gridView.GetGridWidth();
		}

		/// <summary>
		/// For a maximized or minimized window, RestoreBounds is saved so the next start reopens at
		/// the normal size.
		/// </summary>
		PortfolioGUISettingsData StoreGUISettingsData()
		{
			PortfolioGUISettingsData guiData = new PortfolioGUISettingsData();

			FormWindowState mainWndState = WindowState;
			guiData.windowState = mainWndState;
			if( mainWndState == FormWindowState.Normal )
			{
				guiData.mainFormRect.Size = Size;
				guiData.mainFormRect.Location = Location;
			}
			else
			{
				guiData.mainFormRect.Size = RestoreBounds.Size;
				guiData.mainFormRect.Location = RestoreBounds.Location;
			}

			guiData.gridControlWidth = GetGridWidth();

			MemoryStream stream = new MemoryStream();
			panel1.SaveAsXml( stream, Encoding.Unicode );
			guiData.dockLayout = stream.GetBuffer();
			return guiData;
		}

		void SaveBTLayout()
		{
			PortfolioGUISettingsData guiData = StoreGUISettingsData();
			portfolioGUISettings.GUISettings = guiData;
			portfolioGUISettings.Save();
		}

		void SaveRTLayout()
		{
			PortfolioGUISettingsData guiData = StoreGUISettingsData();
			portfolioGUISettings.RTLaqyoutSettings = guiData;
			portfolioGUISettings.Save();
		}

		void SaveATLayout()
		{
			PortfolioGUISettingsData guiData = StoreGUISettingsData();
			portfolioGUISettings.ATLaqyoutSettings = guiData;
			portfolioGUISettings.Save();
		}

		void LoadLayoutImpl( PortfolioGUISettingsData _data )
		{
			if( _data != null )
			{
				try
				{
					MemoryStream stream = new MemoryStream( _data.dockLayout );
					panel1.LoadFromXml( stream, m_deserializeDockContent );
					activeContent = panel1.ActiveDocument;
					gridView.TuneSizes();
				}
				catch( Exception )
				{
				}
			}
		}

		void SaveLayout()
		{
			PortfolioGUISettingsData guiData = new PortfolioGUISettingsData();

			var rtuiset = new RTGUISettings()
			{
				graph_properties = PerformanceLineStyles,
				ATOPTLayout = atoptWindow != null ? atoptWindow.LayoutPersistData : string.Empty,
				StrategyDetailsLayout = stratdetWindow != null ? stratdetWindow.LayoutPersistData : string.Empty
			};

			FormWindowState mainWndState = WindowState;
			guiData.windowState = mainWndState;
			if( mainWndState == FormWindowState.Normal )
			{
				guiData.mainFormRect.Size = Size;
				guiData.mainFormRect.Location = Location;
			}
			else
			{
				guiData.mainFormRect.Size = RestoreBounds.Size;
				guiData.mainFormRect.Location = RestoreBounds.Location;
			}

			guiData.gridControlWidth = GetGridWidth();

			MemoryStream stream = new MemoryStream();
			panel1.SaveAsXml( stream, Encoding.Unicode );
			guiData.dockLayout = stream.GetBuffer();

			portfolioGUISettings.GUISettings = guiData;
			portfolioGUISettings.RTGUISettings = rtuiset;
			portfolioGUISettings.Save();
		}

		public void RestartWithDefaultApp()
		{
			var dlgResult = ProductPathInfo.ProductPathInfo.MessageBox( this, Properties.Resources.MainForm_CanRestartWithDefault, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
			if( DialogResult.Yes == dlgResult )
			{
				isRestartWithDefault = true;
				Close();
			}
		}

		/// <summary>
		/// During real-time or auto trading, closing needs confirmation. On Yes, the UI FinishRT
		/// command runs first, then the portfolio CloseRT command under a child ID logged as
		/// generated by it. Outside those modes closing is always allowed.
		/// </summary>
		bool CanClose()
		{
			if( Environment != null && Environment.IsCurrentModeATorRT )
			{
				string question = Environment.CurrentMode == Mode.eModeAT
					? Properties.Resources.MainForm_CanClose_Do_You_want_stop_AT
					: Properties.Resources.MainForm_CanClose_Do_You_want_stop_calculation_;

				var dlgResult = ProductPathInfo.ProductPathInfo.MessageBox( this, question, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
				if( DialogResult.Yes == dlgResult )
				{
					var cmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
					var finishCmd = mainController.Commands.GetCommand( UICommandID.FinishRT );
					finishCmd.DoCmdID( cmdID );

					var finishCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
					BSClientNET.WriteGarmeRaCommandGenerateCommand( cmdID, finishCmdID );
					PortfolioManager.Commands.GetCommand( CommandID.CloseRT ).DoCmdID( finishCmdID );

					return true;
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Saved layouts identify windows by their full type name. Renaming or moving a window
		/// class changes this string, and older layouts then no longer resolve to that window.
		/// Unknown strings return null.
		/// </summary>
		IDockContent GetContentFromPersistString( string persistString )
		{
			if( persistString == typeof( DataRangeWindow ).ToString() )
				return dataRangeWindow;
			else if( persistString == typeof( TreeWindow ).ToString() )
				return treeWindow;
			else if( persistString == typeof( GridWindow ).ToString() )
				return gridWindow;
			else if( persistString == typeof( PortfolioSettingsWindow ).ToString() )
				return portfolioSettingsWindow;
			else if( persistString == typeof( RTProgressWindow ).ToString() )
				return rtProgressWindow;
			else if( persistString == typeof( GraphWnd ).ToString() )
				return graphWnd;
			else if( persistString == typeof( RTGraphForm ).ToString() )
				return rtGraphWindow;
			else if( persistString == typeof( RTGraphPropertiesWindow ).ToString() )
				return rtGraphProperties;
			else if( persistString == typeof( ATOPT ).ToString() )
				return atoptWindow;

			else if( persistString == typeof( StrategyDetails ).ToString() )
				return stratdetWindow;

			return null;
		}

		/// <summary>
		/// Builds the environment, the dock windows, the views and the command bindings only on the
		/// first call, while environment is null. Later calls reuse them and only Reload the views.
		/// If creation fails, ResetWorkspace disposes everything and sets environment to null, so
		/// the next call takes the first-call path again.
		/// </summary>
		public void CreateWorkspaceImpl( int cmdID, WspCreateType _createType, string path )
		{
			try
			{
				BSClientNET.WriteGarmeRa( "P3", new NewPortfolioPWS( cmdID ) );

				bool it_first = environment == null;

				if( it_first )
				{
					environment = new Environment( this, ( env ) => PortfolioManagerSite.Create( env ) );
				}

				switch( _createType )
				{
					case WspCreateType.New:
						Wsp.NewPsw();
						break;
					case WspCreateType.Load:
						Wsp.LoadPsw( cmdID, path );
						break;
				}

				// Called directly because the name-change subscription below is only made on the
				// first call, after this point. This sets the title for the very first workspace
				// too.
				WorkspaceNameChangeHandler( null );

				if( it_first )
				{
					mainController = new MainController( this );
					dataRangeWindow = new DataRangeWindow( this );
					gridWindow = new GridWindow( this );
					treeWindow = new TreeWindow( this );
					treeWindow.Tree.ToggleIsExpandedOnDblClick = false;

					rtProgressWindow = new RTProgressWindow( this );
					rtGraphWindow = new RTGraphForm( this );
					graphWnd = new GraphWnd( this );
					rtGraphProperties = new RTGraphPropertiesWindow( this );
					portfolioSettingsWindow = new PortfolioSettingsWindow( this );

					gridView = new GridView( this, gridWindow.Grid );
					treeView = new views.TreeView( this, treeWindow.Tree );
					atoptWindow = new ATOPT( this );

					this.BindCommandsToMenus();
					this.BindCommandsToToolbar();

					environment.ChangesNotifier.Subscribe( ChangesCategory.eChangeDefaultSymbol, DefaultSymbolInfoChangeHandler );
					environment.ChangesNotifier.Subscribe( ChangesCategory.eChangeWorkspaceName, WorkspaceNameChangeHandler );

					// CurrentMode is set before Commands.Refresh and ShowRTProgressWindow because
					// both read Environment.CurrentMode.
					environment.ChangesNotifier.Subscribe( ChangesCategory.eModeChanged, mode =>
					{
						var actualMode = (Mode)mode;
						Environment.CurrentMode = actualMode;
						mainController.Commands.Refresh();
						UpdateMenuVisible( actualMode );
						ShowRTProgressWindow();
						ReloadRecentMenu();
					} );

					environment.ChangesNotifier.Subscribe( ChangesCategory.eModeToDefault, _ =>
					{
						Environment.CurrentMode = Mode.eModeBackTest;
						mainController.Commands.Refresh();
						UpdateMenuVisible( Mode.eModeBackTest );
						HideRTProgressWindow();
						ReloadRecentMenu();
					} );

					LoadLayout();
					AllFormsLegalizeDocks();
				}
				else
				{
					dataRangeWindow.Reload();
					gridView.Reload();
					treeView.Reload();
					portfolioSettingsWindow.Reload();
				}

				UpdateStatusLine();
			}
			catch( NotImplementedException )
			{
				Close();
			}
			catch( Exception error )
			{
				Trace.TraceError( error.Message );

				ResetWorkspace();
				var waringID = BugSlayerClientNET.IDSGeneratorNet.nextEventID();
				BSClientNET.WriteGarmeRaCommandGenerateEvent( cmdID, waringID );
				BSClientNET.WriteGarmeRa( "P8", new CreatePWSFailed( waringID ) );

				// Recovers once. The nested call starts a New workspace with isRestoring set. If
				// that also fails, the exception is rethrown to the caller instead of recursing
				// again.
				if( !isRestoring )
				{
					// load default
					isRestoring = true;
					ProductPathInfo.ProductPathInfo.MessageBox( "Some errors occurred. I will try to load default program state now..." );
					var load_def_cmd = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
					BSClientNET.WriteGarmeRaEventGenerateCommand( waringID, load_def_cmd );
					CreateWorkspaceImpl( load_def_cmd, WspCreateType.New, null );
					isRestoring = false;
				}
				else
				{
					throw;
				}
			}
			finally
			{
				// Runs on success, on the recovered path and on the rethrow, so the recent list
				// always reflects the final state.
				ReloadRecentMenu();
			}

			environment.EventsGenerators.GetGenerator( EventsID.WorkspaceLoadedEvent ).GenerateAsync( new commands.WSPEventInfo( true ) );
		}

		void ReloadRecentMenu()
		{
			// Reload recent numbers
			ReloadMenu?.Invoke( this, null );

			// Reload recent portfolio list
			processRecentMenu( toolStripMenuRecentPortfolio.DropDownItems );
		}

		/// <summary>
		/// An enabled Save command is treated as unsaved changes. Yes saves and No discards; both
		/// continue. Only Cancel returns false and stops the caller. The result of the save itself
		/// is not checked here.
		/// </summary>
		bool SaveOnCreate( int cmdID )
		{
			if( mainController.Commands.GetCommand( UICommandID.SavePortfolio ).GetIsEnabled( true ) )
			{
				var dlgRes = ProductPathInfo.ProductPathInfo.MessageBox( Properties.Resources.saveRequest, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning );
				if( dlgRes == DialogResult.Yes )
				{
					mainController.Commands.GetCommand( UICommandID.SavePortfolio ).DoCmdID( cmdID );

					return true;
				}
				else if( dlgRes == DialogResult.No )
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Unlike SaveOnCreate, a failed save returns false, so the form stays open rather than
		/// losing changes. Also tolerates a null controller, since closing can happen before the
		/// first workspace exists.
		/// </summary>
		bool SaveOnClose( int cmdID )
		{
			if( mainController != null && mainController.Commands.GetCommand( UICommandID.SavePortfolio ).GetIsEnabled( true ) )
			{
				var dlgRes = ProductPathInfo.ProductPathInfo.MessageBox( Properties.Resources.saveRequest, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning );
				if( dlgRes == DialogResult.Yes )
				{
					if( !Wsp.Save( cmdID ) )
					{
						return false;
					}
				}
				else if( dlgRes == DialogResult.Cancel )
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Each step gets its own command ID, logged as generated by the previous one: cmdID → save
		/// → close → new/load. Closing with isClosedPortfolio false keeps the windows and
		/// environment, so CreateWorkspaceImpl takes its reload path. Cancelling the file dialog
		/// leaves the current workspace open, though a save may already have happened.
		/// </summary>
		public void CreateWorkspace( int cmdID, WspCreateType _createType )
		{
			// nested save request generate for create worpsace
			var saveCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
			BSClientNET.WriteGarmeRaCommandGenerateCommand( cmdID, saveCmdID );
			BSClientNET.WriteGarmeRaCommandGenerateCommand( cmdID, saveCmdID );

			// save previous workspce?
			if( !SaveOnCreate( saveCmdID ) )
			{
				return;
			}

			if( _createType == WspCreateType.New )
			{
				// nested close request generate for create worpsace
				var closeCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
				BSClientNET.WriteGarmeRaCommandGenerateCommand( saveCmdID, closeCmdID );
				CloseWorkspace( closeCmdID, false );

				var newCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
				BSClientNET.WriteGarmeRaCommandGenerateCommand( closeCmdID, newCmdID );
				CreateWorkspaceImpl( newCmdID, _createType, null );
			}
			else
			{
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.Filter = "Portfolio Workspace (*.pws) |*.pws| All files (*.*)|*.*";
				if( ofd.ShowDialog() == DialogResult.OK )
				{
					// nested close request generate for create worpsace
					var closeCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
					BSClientNET.WriteGarmeRaCommandGenerateCommand( saveCmdID, closeCmdID );
					CloseWorkspace( closeCmdID, false );

					var loadCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
					BSClientNET.WriteGarmeRaCommandGenerateCommand( closeCmdID, loadCmdID );
					CreateWorkspaceImpl( loadCmdID, _createType, ofd.FileName );
				}
			}
		}

		/// <summary>
		/// Order matters. RT runs are stopped and their windows hidden first. Menus and the toolbar
		/// are unbound before the environment they were built with goes away. The views are
		/// disposed before the windows whose controls they wrap, and the environment is disposed
		/// last.
		/// </summary>
		private void ResetWorkspace()
		{
			HideRTProgressWindow();

			UnbindCommandsToToolbar();
			UnbindCommandsToMenus();

			ResetObject( ref gridView );
			ResetObject( ref treeView );

			ResetObject( ref dataRangeWindow );
			ResetObject( ref gridWindow );
			ResetObject( ref treeWindow );
			ResetObject( ref portfolioSettingsWindow );
			ResetObject( ref graphWnd );
			ResetObject( ref rtGraphProperties );
			ResetObject( ref rtGraphWindow );
			ResetObject( ref rtProgressWindow );
			ResetObject( ref atoptWindow );
			ResetObject( ref stratdetWindow );

			ResetObject( ref environment );
		}

		/// <summary>
		/// The layout is saved on every close, even when the portfolio stays loaded. A failure here
		/// is only traced, so closing continues. Handlers are unsubscribed and everything is
		/// disposed only when isClosedPortfolio is true.
		/// </summary>
		public void CloseWorkspace( int cmdID, bool isClosedPortfolio )
		{
			try
			{
				var saveLayoutCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
				BSClientNET.WriteGarmeRaCommandGenerateCommand( cmdID, saveLayoutCmdID );
				BSClientNET.WriteGarmeRa( "P4", new eltavio.ClosePortfolioPWS( saveLayoutCmdID ) );

				SaveLayout();
			}
			catch( Exception error_in_save )
			{
				Trace.TraceError( "Layout data cannot be saved due to error: {0}", error_in_save.Message );
			}

			if( isClosedPortfolio )
			{
				if( Wsp != null )
				{
					environment.ChangesNotifier.UnSubscribe( ChangesCategory.eChangeWorkspaceName, WorkspaceNameChangeHandler );
					environment.ChangesNotifier.UnSubscribe( ChangesCategory.eChangeDefaultSymbol, DefaultSymbolInfoChangeHandler );
				}

				ResetWorkspace();
			}
		}

		/// <summary>
		/// Null-safe and repeatable: after the first call the reference is default, so a second
		/// call does nothing.
		/// </summary>
		public static void ResetObject<T>( ref T obj ) where T : IDisposable
		{
			if( obj == null ) return;

			obj.Dispose();
			obj = default( T );
		}

		public void ExitApp( int cmdID )
		{
			Close();
		}
		#endregion // Construction, destruction, initialization

		#region Implementation

		#region EasyLanguage & Addons

		/// <summary>
		/// The host panel has three rows: 80 px on top, the editor filling the middle row (index
		/// 1), and 35 px at the bottom. panel1 is only hidden, not removed, so the dock layout
		/// survives while the editor is shown. A second call does not add another host; it asks the
		/// existing editor to close.
		/// </summary>
		public void ShowEditor()
		{
			if( _wpfHostPanel == null )
			{
				_wpfHostPanel = new TableLayoutPanel();
				_wpfHostPanel.Dock = DockStyle.Fill;

				_wpfHostPanel.RowStyles.Clear();
				_wpfHostPanel.ColumnStyles.Clear();
				_wpfHostPanel.RowCount += 3;
				_wpfHostPanel.ColumnCount += 1;

				_wpfHostPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100 ) );
				_wpfHostPanel.RowStyles.Add( new RowStyle( SizeType.Absolute, 80 ) );
				_wpfHostPanel.RowStyles.Add( new RowStyle( SizeType.Percent, 100 ) );
				_wpfHostPanel.RowStyles.Add( new RowStyle( SizeType.Absolute, 35 ) );

				_editor = new PEditorWinFormsProxyControl( this );
				_editor.Dock = DockStyle.Fill;

				_wpfHostPanel.Controls.Add( _editor, 0, 1 );

				SuspendLayout();
				Controls.Add( _wpfHostPanel );
				panel1.Visible = false;
				ResumeLayout( false );
				PerformLayout();
			}
			else
			{
				_editor.CloseSafe();
			}
		}

		/// <summary>
		/// Restores panel1 before removing the host, then disposes the editor and host. The forced
		/// collection runs the finalizers of the released editor immediately.
		/// </summary>
		public void CloseEditor()
		{
			if( _wpfHostPanel != null )
			{
				SuspendLayout();
				panel1.Visible = true;
				_wpfHostPanel.Controls.Clear();
				Controls.Remove( _wpfHostPanel );
				ResumeLayout( false );
				PerformLayout();
				_editor.Dispose();
				_editor = null;
				_wpfHostPanel.Dispose();
				_wpfHostPanel = null;

				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}

		/// <summary>
		/// Replaces the whole UI, including menu, toolbar and status bar, with the not-available
		/// panel, so no command can be reached. CloseEditor runs first because _wpfHostPanel is
		/// overwritten here.
		/// </summary>
		public void ShowFeatureNoAvaible()
		{
			CloseEditor();

			Controls.Remove( panel1 );
			Controls.Remove( toolBar );
			Controls.Remove( menuStrip1 );
			Controls.Remove( statusStrip1 );

			_wpfHostPanel = new TableLayoutPanel();
			_wpfHostPanel.Dock = DockStyle.Fill;

			_wpfHostPanel.RowStyles.Clear();
			_wpfHostPanel.ColumnStyles.Clear();
			_wpfHostPanel.RowCount += 1;
			_wpfHostPanel.ColumnCount += 1;

			_wpfHostPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100 ) );
			_wpfHostPanel.RowStyles.Add( new RowStyle( SizeType.Percent, 100 ) );

			var _not_available = WpfHost.Create( () => new FeatureNotAvaibleWinFormsProxyControl() );
			_not_available.Dock = DockStyle.Fill;

			_wpfHostPanel.Controls.Add( _not_available, 0, 0 );

			SuspendLayout();
			Controls.Add( _wpfHostPanel );
			ResumeLayout( false );
			PerformLayout();
		}

		#endregion

		#region "File" menu command

		public bool SaveWorkspace( int cmdID )
		{
			return Wsp.Save( cmdID );
		}

		public bool SaveWorkspaceAs( int cmdID )
		{
			bool ret = Wsp.SaveAs( cmdID );
			// Reload recent portfolio list
			ReloadMenu?.Invoke( this, null );
			processRecentMenu( toolStripMenuRecentPortfolio.DropDownItems );
			return ret;
		}

		#endregion // "File" menu commands

		public event System.EventHandler ReloadMenu;

		#region Controller usage
		internal byte[] Serialize()
		{
			return treeView.Serialize();
		}
		#endregion // Controller usage

		public void OnLinesChanged( PortfolioCommon.dialogs.controls.PerformanceLines lines )
		{
			rtGraphWindow.OnLinesChanged( lines );
		}

		#endregion // Implementation

		/// <summary>
		/// Requires the ATOPT window, so it only works after the first CreateWorkspaceImpl has
		/// created it.
		/// </summary>
		internal WorkspaceData MakeWSPData()
		{
			return new WorkspaceData( Serialize(), m_portfolioSite.Serialize( PortfolioManager ), atoptWindow.WspPersistData, "" );
		}

		#region Window messages and events

		/// <summary>
		/// A WM_COPYDATA whose dwData equals FSO_CHECK_MAINFRAME_ALIVE is answered with
		/// FSO_MAINFRAME_ALIVE_ANSWER and not passed on. Any other copy data falls through to the
		/// normal handling.
		/// </summary>
		protected override void WndProc( ref Message m )
		{
			if( m.Msg == WM_COPYDATA )
			{
				var copyData = (COPYDATASTRUCT)m.GetLParam( typeof( COPYDATASTRUCT ) );
				if( copyData.dwData.ToInt32() == FSO_CHECK_MAINFRAME_ALIVE )
				{
					Trace.TraceInformation( "Check MainForm alive message." );
					m.Result = new IntPtr( FSO_MAINFRAME_ALIVE_ANSWER );
					return;
				}
			}

			// The result is 0 whether the user picks OK or Cancel, which tells Windows not to end
			// the session yet. On OK the form is closed through the normal path, where the user
			// can still cancel.
			if( m.Msg == WM_QUERYENDSESSION )
			{
				Trace.TraceWarning( "There was a message WM_QUERYENDSESSION, show the warning message to the user." );
				var dlgResult = ProductPathInfo.ProductPathInfo.MessageBox( Properties.Resources.QueryEndSession, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning );
				Trace.TraceInformation( "DialogResult = {0}, from warning message \"WM_QUERYENDSESSION\"", dlgResult );
				m.Result = new IntPtr( 0 );
				if( DialogResult.Cancel == dlgResult )
					return;

				Trace.TraceInformation( "Call Close with WM_QUERYENDSESSION msg" );
				Close();
				return;
			}

			// Messages consumed by the window-state helper never reach base.WndProc.
			bool handled = false;
			if( _formState != null )
				handled = _formState.PreFilterMessage( ref m );

			if( !handled )
				base.WndProc( ref m );
		}

		/// <summary>
		/// Applies only after resuming in auto-trading mode. StopATAfterHibernate defaults to 1, so
		/// a missing key or value stops trading. A value that cannot be read as an int is rewritten
		/// as a DWORD 1. Any non-zero value stops auto trading and warns the user.
		/// </summary>
		private void SystemEvents_PowerModeChanged( object sender, PowerModeChangedEventArgs e )
		{
			if( e.Mode == PowerModes.Resume )
			{
				var resumeEventID = BugSlayerClientNET.IDSGeneratorNet.nextEventID();
				BSClientNET.WriteGarmeRa( "PG", new OnWindowsResumeFromSuspend( resumeEventID ) );

				int stopATAfterHibernate = 1;
				if( Environment.CurrentMode == Mode.eModeAT )
				{
					string keyPath = ProductPathInfo.ProductPathInfo.ProductRegistry + "\\TraderServer";
					RegistryKey key = Registry.CurrentUser.OpenSubKey( keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl );
					if( key != null )
					{
						try
						{
							object value = key.GetValue( "StopATAfterHibernate", 1 );
							if( value != null )
								stopATAfterHibernate = (int)value;
						}
						catch( Exception )
						{
							key.SetValue( "StopATAfterHibernate", stopATAfterHibernate, RegistryValueKind.DWord );
						}
					}

					if( stopATAfterHibernate != 0 )
					{
						var stopCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
						BSClientNET.WriteGarmeRaEventGenerateCommand( resumeEventID, stopCmdID );
						PortfolioManager.Commands.GetCommand( CommandID.StopAT ).DoCmdID( stopCmdID );
						ProductPathInfo.ProductPathInfo.MessageBox( ResourceStr.MCRestoredAfterGibernate, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					}
				}
			}
		}

		/// <summary>
		/// Opens the clicked menu from a worker thread. It posts ShowDropDown to the UI thread
		/// every 200 ms, up to 5 times (about one second), until the item reports Pressed. A
		/// clicked item that is not a ToolStripMenuItem throws, and the empty catch swallows it.
		/// </summary>
		private void menuStrip1_ItemClicked( object sender, ToolStripItemClickedEventArgs e )
		{
			try
			{
				var tsmi = e.ClickedItem as ToolStripMenuItem;
				if( tsmi.HasDropDownItems )
				{
					new Thread( () =>
					{
						for( int attempts = 5; !tsmi.Pressed && attempts > 0; attempts-- )
						{
							syncContext.Post( _ => tsmi.ShowDropDown(), null );
							Thread.Sleep( 200 );
						}
					} ).Start();
				}
			}
			catch
			{
			}
		}

		public void DefaultSymbolInfoChangeHandler( object data )
		{
			UpdateStatusLine();
		}

		/// <summary>
		/// Requires a loaded workspace, because it reads Wsp.Name for the title and copies it to
		/// the environment.
		/// </summary>
		public void WorkspaceNameChangeHandler( object data )
		{
			Text = string.Format( "{0} {1} - {2}", ProductPathInfo.ProductPathInfo.ProductName, Properties.Resources.MainFormPortfolio_Backtester, Wsp.Name );
			environment.WspName = Wsp.Name;
		}

		/// <summary>
		/// When authorization was rejected, the prompts and workspace shutdown are skipped and only
		/// the site is disposed. A cancelled save also clears isRestartWithDefault, so a later
		/// ordinary close does not restart the app.
		/// </summary>
		private void MainForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();

			SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;

			var closeEventID = BugSlayerClientNET.IDSGeneratorNet.nextEventID();
			var closeCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
			BSClientNET.WriteGarmeRa( "P7", new ClosePortfolioWindowAction( closeEventID ) );
			BSClientNET.WriteGarmeRaEventGenerateCommand( closeEventID, closeCmdID );

			if( m_bAuthRejected )
			{
				m_portfolioSite.Dispose();
				return;
			}

			if( !CanClose() )
			{
				SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
				e.Cancel = true;
				return;
			}

			if( !SaveOnClose( closeCmdID ) )
			{
				isRestartWithDefault = false;
				SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
				e.Cancel = true;
				return;
			}

			// Hidden first so the window is gone while the restart waits and the workspace is torn
			// down.
			Hide();

			if( isRestartWithDefault )
			{
				// Removes the saved recent list before starting the new instance. The start call
				// then waits up to 10 000 ms for that process to exit, and any failure to start it
				// is ignored.
				RegHelpers.RemoveRegistryKeysAndValues( "AlviZo", new string[] { "RecentList" }, null, false, null );
				try
				{
					Process.Start( Application.ExecutablePath ).WaitForExit( 10000 );
				}
				catch( Exception )
				{
				}
			}

			var closeWspCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
			BSClientNET.WriteGarmeRaCommandGenerateCommand( closeCmdID, closeWspCmdID );
			CloseWorkspace( closeWspCmdID, true );

			m_portfolioSite.Dispose();
		}

		private void MainForm_Shown( object sender, EventArgs e )
		{
			if( m_bAuthRejected ) return;

			if( activeContent != null )
				activeContent.DockHandler.Activate();

			EventHandler finalConstruct = ( s, args ) => FinalConstruct();
			// FinalConstruct is posted rather than called, so it runs from the message loop after
			// Shown returns and the window is already on screen. The workspace, the windows and
			// the default-currency dialog all come from there. No workspace or dock windows exist
			// until it has run.
			BeginInvoke( finalConstruct );
		}

		private void aboutBraravexPortfolioBacktesterToolStripMenuItem_Click( object sender, EventArgs e )
		{
			var helpForm = new HelpForm();
			helpForm.ShowDialog();
		}

		public void WspChanged()
		{
			Environment.EventsGenerators.GetGenerator( EventsID.WorkspaceChangedEvent ).Generate( null );
		}

		public void DataRangeTypeChanged()
		{
			Environment.EventsGenerators.GetGenerator( EventsID.DataRangeTypeChangedEvent ).Generate( null );
		}

		/// <summary>
		/// closeRequested starts true, so the form closes unless TryActivate clears it. With
		/// authorization rejected but no close requested, the form stays open showing only the
		/// not-available panel, and Shown and FinalConstruct return early.
		/// </summary>
		private void MainForm_Load( object sender, EventArgs e )
		{
			bool closeRequested = true;
			m_bAuthRejected = !PortfolioManagerSite.TryActivate( ref closeRequested );
			if( closeRequested )
			{
				Close();
				return;
			}

			if( m_bAuthRejected )
				ShowFeatureNoAvaible();
		}

		private void toolStripMenuItemLogout_Click( object sender, EventArgs e )
		{
			PortfolioManagerSite.Logout();
			mainController.Commands.Refresh();
		}

		#endregion

		#region Menus binding to commands
		/// <summary>
		/// Mode arguments can be combined with | to make an item available in several modes. The
		/// RT-only items start hidden, and UpdateMenuVisible shows them when the mode changes.
		/// </summary>
		void BindCommandsToMenus()
		{
			this.fileMenu = new MenuUpdatable( this.Environment, mainController.Commands, menuStrip1, EUIElementType.eUIMenu );
			fileMenu.RegisterItem( newToolStripMenuItem, UICommandID.NewPortfolio, Mode.eModeBackTest );
			fileMenu.RegisterItem( savePortfolioToolStripMenuItem, UICommandID.SavePortfolio );
			fileMenu.RegisterItem( savePortfolioAsToolStripMenuItem, UICommandID.SavePortfolioAs );
			fileMenu.RegisterItem( loadPorToolStripMenuItem, UICommandID.LoadPortfolio, Mode.eModeBackTest );
			fileMenu.RegisterItem( preferencesStripMenuItem, UICommandID.Preferences );
			fileMenu.RegisterItem( restartWithDefaultToolStripMenuItem, UICommandID.RestartWithDefault, Mode.eModeBackTest );
			fileMenu.RegisterItem( exitToolStripMenuItem, UICommandID.ExitApp, Mode.eModeClosed );

			this.viewMenu = new MenuUpdatable( this.Environment, mainController.Commands, menuStrip1, EUIElementType.eUIMenu );
			viewMenu.RegisterItem( dataRangeToolStripMenuItem, UICommandID.ViewDataRange, Mode.eModeClosed );
			viewMenu.RegisterItem( strategyTreeToolStripMenuItem, UICommandID.ViewStrategyTree, Mode.eModeClosed );
			viewMenu.RegisterItem( symbolListToolStripMenuItem, UICommandID.ViewSymbolList, Mode.eModeClosed );
			viewMenu.RegisterItem( portfolioSettingsToolStripMenuItem, UICommandID.ViewPortfolioSettings, Mode.eModeClosed );
			viewMenu.RegisterItemUpdateOnShow( viewPerformanceReportToolStripMenuItem1, UICommandID.ShowPerformanceReport );
			viewMenu.RegisterItemUpdateOnShow( viewOptimizationReportToolStripMenuItem1, UICommandID.ShowClassicOptimizationReport, Mode.eModeBackTest );
			viewMenu.RegisterItemUpdateOnShow( viewWFOOptimizationReportToolStripMenuItem1, UICommandID.ShowWFOOptimizationReport, Mode.eModeBackTest );
			viewMenu.RegisterItem( portfolioRTStripMenuItem, UICommandID.ViewRTProgress, Mode.eModeRT | Mode.eModeAT );
			viewMenu.RegisterItem( OPTtoolStripMenuItem, UICommandID.ViewATOPT, Mode.eModeAT );
			viewMenu.RegisterItem( RTGraphtoolStripMenuItem, UICommandID.ViewPortfolioGraph, Mode.eModeRT | Mode.eModeAT );
			viewMenu.RegisterItem( GraphPropertiestoolStripMenuItem, UICommandID.ViewPortfolioGraphSettings, Mode.eModeRT | Mode.eModeAT );
			viewMenu.RegisterItem( StratDettoolStripMenuItem, UICommandID.ViewStrategyDetails, Mode.eModeRT | Mode.eModeAT );
			// Start without RT in design mode.
			toolStripRTGroupSeparator.Visible = false;
			portfolioRTStripMenuItem.Visible = false;
			OPTtoolStripMenuItem.Visible = false;
			RTGraphtoolStripMenuItem.Visible = false;
			GraphPropertiestoolStripMenuItem.Visible = false;
			StratDettoolStripMenuItem.Visible = false;

			this.portfolioMenu = new MenuUpdatable( this.Environment, mainController.Commands, menuStrip1, EUIElementType.eUIMenu );
			portfolioMenu.RegisterItem( addStrategyToolStripMenuItem1, UICommandID.AddStrategy, Mode.eModeBackTest );
			portfolioMenu.RegisterItem( runBackTestingToolStripMenuItem, UICommandID.BackTest, Mode.eModeBackTest );
			portfolioMenu.RegisterItem( runOptimizationToolStripMenuItem, UICommandID.Optimize, Mode.eModeBackTest );
			portfolioMenu.RegisterItem( RunRTBackTestingToolStripMenuItem, UICommandID.RTBackTest, Mode.eModeBackTest );
			portfolioMenu.RegisterItem( RunAutoTradingToolStripMenuItem, UICommandID.AutoTrade, Mode.eModeBackTest );
			portfolioMenu.RegisterItem( FinishToolStripMenuItem, UICommandID.FinishRT, Mode.eModeRT | Mode.eModeAT );
			portfolioMenu.RegisterItem( copyToolStripMenuItem, UICommandID.CopyByHotkey );
			portfolioMenu.RegisterConditionalCommandItem( pasteToolStripMenuItem, UICommandID.PasteByHotkey );
			portfolioMenu.RegisterConditionalCommandItem( selectAllStToolStripMenuItem, UICommandID.GridSelectAllStrategySymbols );
			portfolioMenu.RegisterConditionalCommandItem( goToFirstStrategyRowToolStripMenuItem, UICommandID.GoToFirstStrategyRow );
			portfolioMenu.RegisterConditionalCommandItem( goToLastStrategyRowToolStripMenuItem, UICommandID.GoToEndStrategyRow );


			this.helpMenu = new MenuUpdatable( this.Environment, mainController.Commands, menuStrip1, EUIElementType.eUIMenu );
			helpMenu.RegisterItem( aboutBraravexPortfolioBacktesterToolStripMenuItem, UICommandID.HelpAbout, Mode.eModeClosed );
		}

		void UnbindCommandsToMenus()
		{
			ResetObject( ref fileMenu );
			ResetObject( ref viewMenu );
			ResetObject( ref portfolioMenu );
			ResetObject( ref helpMenu );
		}

		void BindCommandsToToolbar()
		{
			toolbar = new ToolBarUpdatable( this.Environment, mainController.Commands, this );
			toolbar.RegisterItem( toolStripNew, UICommandID.NewPortfolio );
			toolbar.RegisterItem( toolStripEdit, UICommandID.EditPortfolio );
			toolbar.RegisterItem( toolStripSplitLoad, UICommandID.LoadPortfolio );
			toolbar.RegisterItem( toolStripSave, UICommandID.SavePortfolio );
			toolbar.RegisterItem( toolStripBackTest, UICommandID.BackTest, Mode.eModeBackTest );
			toolbar.RegisterItem( toolStripOptimize, UICommandID.Optimize, Mode.eModeBackTest );
			toolbar.RegisterItem( toolStripRTBackTest, UICommandID.RTBackTest, Mode.eModeBackTest );
			toolbar.RegisterItem( toolStripAT, UICommandID.AutoTrade, Mode.eModeBackTest );
			// Both stop buttons run FinishRT. The mode they are registered with decides which one
			// applies.
			toolbar.RegisterItem( toolStripStopRT, UICommandID.FinishRT, Mode.eModeRT );
			toolbar.RegisterItem( toolStripStopAT, UICommandID.FinishRT, Mode.eModeAT );
			toolbar.RegisterItem( toolStripViewBackTest, UICommandID.ShowPerformanceReport );
			toolbar.RegisterItem( toolStripViewOptimize, UICommandID.ShowClassicOptimizationReport, Mode.eModeBackTest );
			toolbar.RegisterItem( toolStripViewWFO, UICommandID.ShowWFOOptimizationReport, Mode.eModeBackTest );
			toolbar.SetMode( Mode.eModeBackTest );
		}

		void UnbindCommandsToToolbar()
		{
			ResetObject( ref toolbar );
		}

		private void toolStripMenuRecentPortfolio_DropDownOpening( object sender, EventArgs e )
		{
			processRecentMenu( toolStripMenuRecentPortfolio.DropDownItems );
		}

		/// <summary>
		/// Rebuilds the list from scratch on every call. Entries are disabled while a real-time or
		/// auto-trading run is active, or when the portfolio manager is not authorized. Each
		/// entry's text is the item key, and its Tag is the item value, used as the file path when
		/// clicked.
		/// </summary>
		public void processRecentMenu( ToolStripItemCollection recentMenu )
		{
			recentMenu.Clear();

			#region Update Recent Menu

			var recentList = Wsp.RecentList.RecentPortfolios;
			var idx = 0;

			foreach( var item in recentList.ToArray() )
			{
				var tsmi = new ToolStripMenuItem( item.Key )
				{
					Enabled = ( !Environment.IsCurrentModeATorRT && PortfolioManager.IsAutorized )
				};

				tsmi.Click += ItemOnClick;
				tsmi.Tag = item.Value;

				var key = Keys.None;
				if( GetKeyNum( idx, out key ) )
				{
					tsmi.ShortcutKeys = ( Keys.Control | key );
				}

				idx++;

				recentMenu.Add( tsmi );
			}

			// An empty list still shows one disabled placeholder entry so the submenu is never
			// blank.
			if( recentMenu.Count == 0 )
			{
				var tsmi = new ToolStripMenuItem()
				{
					Enabled = false,
					Text = PortfolioCommon.Properties.Resources.MainForm_toolStripMenuRecentPortfolio_DropDownOpening__Empty_
				};
				recentMenu.Add( tsmi );
			}

			#endregion Update Recent Menu
		}

		/// <summary>
		/// Gives the first ten entries Ctrl+1 … Ctrl+9, then Ctrl+0. For example, index 9 yields
		/// D0, and index 10 or above gets no shortcut.
		/// </summary>
		bool GetKeyNum( int idx, out Keys key )
		{
			switch( idx )
			{
				case 0:
					key = Keys.D1;
					return true;
				case 1:
					key = Keys.D2;
					return true;
				case 2:
					key = Keys.D3;
					return true;
				case 3:
					key = Keys.D4;
					return true;
				case 4:
					key = Keys.D5;
					return true;
				case 5:
					key = Keys.D6;
					return true;
				case 6:
					key = Keys.D7;
					return true;
				case 7:
					key = Keys.D8;
					return true;
				case 8:
					key = Keys.D9;
					return true;
				case 9:
					key = Keys.D0;
					return true;
				default:
					key = Keys.None;
					return false;
			}
		}

		/// <summary>
		/// Follows the same save → close → load chain as CreateWorkspace. A null Tag or a path that
		/// no longer exists shows an error and tells the recent list to drop that file instead.
		/// </summary>
		void ItemOnClick( object sender, EventArgs eventArgs )
		{
			var tsmi = (ToolStripMenuItem)sender;

			var ItemClick_cmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
			BSClientNET.WriteGarmeRa( "P6", new eltavio.PortfolioUIAction( ItemClick_cmdID, CSGeneratorEnums.EUIElementType.eUIMenu, tsmi.Text ) );
			string wspFilename = (string)tsmi.Tag;
			if( wspFilename != null && File.Exists( wspFilename ) )
			{
				// nested save request generate for create worpsace
				var saveCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
				BSClientNET.WriteGarmeRaCommandGenerateCommand( ItemClick_cmdID, saveCmdID );

				// save previous workspce?
				if( !SaveOnCreate( saveCmdID ) )
				{
					return;
				}

				// nested close request generate for create worpsace
				var closeCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
				BSClientNET.WriteGarmeRaCommandGenerateCommand( saveCmdID, closeCmdID );
				CloseWorkspace( closeCmdID, false );

				var newCmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
				BSClientNET.WriteGarmeRaCommandGenerateCommand( closeCmdID, newCmdID );
				CreateWorkspaceImpl( newCmdID, WspCreateType.Load, wspFilename );
			}
			else
			{
				ProductPathInfo.ProductPathInfo.MessageBox( ResourceStr.ErrorNotExistWorkspaceFile );
				Wsp.RecentList.OnWspNotExist( wspFilename );
			}
		}

		#endregion // Menus binding to commands

		#region Windows Form Designer generated code

		private IContainer components;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem portfolioToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem newToolStripMenuItem;
		private ToolStripMenuItem loadPorToolStripMenuItem;
		private ToolStripMenuItem preferencesStripMenuItem;
		private ToolStripMenuItem savePortfolioToolStripMenuItem;
		private ToolStripMenuItem savePortfolioAsToolStripMenuItem;
		private ToolStripMenuItem runBackTestingToolStripMenuItem;
		private ToolStripMenuItem runOptimizationToolStripMenuItem;
		private ToolStripMenuItem aboutBraravexPortfolioBacktesterToolStripMenuItem;
		private DockPanel panel1;
		private ToolStripMenuItem addStrategyToolStripMenuItem1;
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripMenuItem dataRangeToolStripMenuItem;
		private ToolStripMenuItem strategyTreeToolStripMenuItem;
		private ToolStripMenuItem symbolListToolStripMenuItem;
		private ToolStripMenuItem portfolioSettingsToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem viewPerformanceReportToolStripMenuItem1;
		private ToolStripMenuItem viewOptimizationReportToolStripMenuItem1;
		private ToolStripMenuItem viewWFOOptimizationReportToolStripMenuItem1;
		private ToolStripMenuItem copyToolStripMenuItem;
		private ToolStripMenuItem pasteToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripSeparator toolStripMenuItemRecentSeparator;
		private ToolStripMenuItem restartWithDefaultToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStrip toolBar;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripButton toolStripNew;
		private ToolStripButton toolStripEdit;
		private ToolStripSplitButton toolStripSplitLoad;
		private ToolStripButton toolStripSave;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolStripBackTest;
		private ToolStripButton toolStripOptimize;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolStripViewBackTest;
		private ToolStripButton toolStripViewOptimize;
		private ToolStripButton toolStripViewWFO;
		private ToolStripMenuItem removeSymbolToolStripMenuItem;
		private ToolStripMenuItem selectAllStToolStripMenuItem;
		private ToolStripMenuItem goToFirstStrategyRowToolStripMenuItem;
		private ToolStripMenuItem goToLastStrategyRowToolStripMenuItem;
		private ToolStripButton toolStripRTBackTest;
		private ToolStripMenuItem toolStripMenuRecentPortfolio;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem RunRTBackTestingToolStripMenuItem;
		private ToolStripMenuItem RunAutoTradingToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton toolStripAT;
		private ToolStripButton toolStripStopRT;
		private ToolStripMenuItem FinishToolStripMenuItem;
		private ToolStripSeparator toolStripRTGroupSeparator;
		private ToolStripMenuItem portfolioRTStripMenuItem;
		private ToolStripMenuItem OPTtoolStripMenuItem;
		private ToolStripMenuItem RTGraphtoolStripMenuItem;
		private ToolStripMenuItem GraphPropertiestoolStripMenuItem;
		private ToolStripButton toolStripStopAT;
		private ToolStripMenuItem StratDettoolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItemLogout;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager( typeof( MainForm ) );
			menuStrip1 = new MenuStrip();
			fileToolStripMenuItem = new ToolStripMenuItem();
			newToolStripMenuItem = new ToolStripMenuItem();
			loadPorToolStripMenuItem = new ToolStripMenuItem();
			savePortfolioToolStripMenuItem = new ToolStripMenuItem();
			savePortfolioAsToolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem1 = new ToolStripSeparator();
			toolStripMenuItemRecentSeparator = new ToolStripSeparator();
			toolStripMenuRecentPortfolio = new ToolStripMenuItem();
			toolStripMenuItem2 = new ToolStripMenuItem();
			preferencesStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator3 = new ToolStripSeparator();
			restartWithDefaultToolStripMenuItem = new ToolStripMenuItem();
			exitToolStripMenuItem = new ToolStripMenuItem();
			viewToolStripMenuItem = new ToolStripMenuItem();
			dataRangeToolStripMenuItem = new ToolStripMenuItem();
			strategyTreeToolStripMenuItem = new ToolStripMenuItem();
			symbolListToolStripMenuItem = new ToolStripMenuItem();
			portfolioSettingsToolStripMenuItem = new ToolStripMenuItem();
			toolStripRTGroupSeparator = new ToolStripSeparator();
			portfolioRTStripMenuItem = new ToolStripMenuItem();
			OPTtoolStripMenuItem = new ToolStripMenuItem();
			RTGraphtoolStripMenuItem = new ToolStripMenuItem();
			GraphPropertiestoolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem4 = new ToolStripSeparator();
			viewPerformanceReportToolStripMenuItem1 = new ToolStripMenuItem();
			viewOptimizationReportToolStripMenuItem1 = new ToolStripMenuItem();
			viewWFOOptimizationReportToolStripMenuItem1 = new ToolStripMenuItem();
			portfolioToolStripMenuItem = new ToolStripMenuItem();
			addStrategyToolStripMenuItem1 = new ToolStripMenuItem();
			toolStripSeparator4 = new ToolStripSeparator();
			runBackTestingToolStripMenuItem = new ToolStripMenuItem();
			runOptimizationToolStripMenuItem = new ToolStripMenuItem();
			RunRTBackTestingToolStripMenuItem = new ToolStripMenuItem();
			RunAutoTradingToolStripMenuItem = new ToolStripMenuItem();
			FinishToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator5 = new ToolStripSeparator();
			copyToolStripMenuItem = new ToolStripMenuItem();
			pasteToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator6 = new ToolStripSeparator();
			removeSymbolToolStripMenuItem = new ToolStripMenuItem();
			selectAllStToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator7 = new ToolStripSeparator();
			goToFirstStrategyRowToolStripMenuItem = new ToolStripMenuItem();
			goToLastStrategyRowToolStripMenuItem = new ToolStripMenuItem();
			helpToolStripMenuItem = new ToolStripMenuItem();
			aboutBraravexPortfolioBacktesterToolStripMenuItem = new ToolStripMenuItem();
			panel1 = new DockPanel();
			panel1.Theme = new PlainTheme();
			toolBar = new ToolStrip();
			toolStripNew = new ToolStripButton();
			toolStripEdit = new ToolStripButton();
			toolStripSplitLoad = new ToolStripSplitButton();
			toolStripSave = new ToolStripButton();
			toolStripSeparator1 = new ToolStripSeparator();
			toolStripBackTest = new ToolStripButton();
			toolStripOptimize = new ToolStripButton();
			toolStripRTBackTest = new ToolStripButton();
			toolStripAT = new ToolStripButton();
			toolStripStopAT = new ToolStripButton();
			toolStripStopRT = new ToolStripButton();
			toolStripSeparator2 = new ToolStripSeparator();
			toolStripViewBackTest = new ToolStripButton();
			toolStripViewOptimize = new ToolStripButton();
			toolStripViewWFO = new ToolStripButton();
			statusStrip1 = new StatusStrip();
			toolStripStatusLabel1 = new ToolStripStatusLabel();
			StratDettoolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItemLogout = new ToolStripMenuItem();
			menuStrip1.SuspendLayout();
			toolBar.SuspendLayout();
			statusStrip1.SuspendLayout();
			SuspendLayout();
			//
			// menuStrip1
			//
			menuStrip1.Items.AddRange( new ToolStripItem[] { fileToolStripMenuItem, viewToolStripMenuItem, portfolioToolStripMenuItem, helpToolStripMenuItem } );
			resources.ApplyResources( menuStrip1, "menuStrip1" );
			menuStrip1.Name = "menuStrip1";
			//
			// fileToolStripMenuItem
			//
			fileToolStripMenuItem.DropDownItems.AddRange( new ToolStripItem[] { newToolStripMenuItem, loadPorToolStripMenuItem, savePortfolioToolStripMenuItem, savePortfolioAsToolStripMenuItem, toolStripMenuItem1, preferencesStripMenuItem, toolStripMenuItemRecentSeparator, toolStripMenuRecentPortfolio, toolStripSeparator3, restartWithDefaultToolStripMenuItem, toolStripMenuItemLogout, exitToolStripMenuItem } );
			fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			resources.ApplyResources( fileToolStripMenuItem, "fileToolStripMenuItem" );
			//
			// newToolStripMenuItem
			//
			newToolStripMenuItem.Name = "newToolStripMenuItem";
			resources.ApplyResources( newToolStripMenuItem, "newToolStripMenuItem" );
			//
			// loadPorToolStripMenuItem
			//
			loadPorToolStripMenuItem.Name = "loadPorToolStripMenuItem";
			resources.ApplyResources( loadPorToolStripMenuItem, "loadPorToolStripMenuItem" );
			//
			// savePortfolioToolStripMenuItem
			//
			savePortfolioToolStripMenuItem.Name = "savePortfolioToolStripMenuItem";
			resources.ApplyResources( savePortfolioToolStripMenuItem, "savePortfolioToolStripMenuItem" );
			//
			// savePortfolioAsToolStripMenuItem
			//
			savePortfolioAsToolStripMenuItem.Name = "savePortfolioAsToolStripMenuItem";
			resources.ApplyResources( savePortfolioAsToolStripMenuItem, "savePortfolioAsToolStripMenuItem" );
			//
			// toolStripMenuItem1
			//
			toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources( toolStripMenuItem1, "toolStripMenuItem1" );
			//
			// toolStripMenuItemRecentSeparator
			//
			toolStripMenuItemRecentSeparator.Name = "toolStripMenuItemRecentSeparator";
			resources.ApplyResources( toolStripMenuItemRecentSeparator, "toolStripMenuItemRecentSeparator" );
			//
			// preferencesStripMenuItem
			//
			preferencesStripMenuItem.Name = "preferencesStripMenuItem";
			resources.ApplyResources( preferencesStripMenuItem, "preferencesStripMenuItem" );
			//
			// toolStripMenuItem2
			//
			toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources( toolStripMenuItem2, "toolStripMenuItem2" );
			//
			// toolStripMenuRecentPortfolio
			//
			toolStripMenuRecentPortfolio.DropDownItems.AddRange( new ToolStripItem[] { toolStripMenuItem2 } );
			toolStripMenuRecentPortfolio.Name = "toolStripMenuRecentPortfolio";
			resources.ApplyResources( toolStripMenuRecentPortfolio, "toolStripMenuRecentPortfolio" );
			toolStripMenuRecentPortfolio.DropDownOpening += toolStripMenuRecentPortfolio_DropDownOpening;
			//
			// toolStripSeparator3
			//
			toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources( toolStripSeparator3, "toolStripSeparator3" );
			//
			// restartWithDefaultToolStripMenuItem
			//
			restartWithDefaultToolStripMenuItem.Name = "restartWithDefaultToolStripMenuItem";
			resources.ApplyResources( restartWithDefaultToolStripMenuItem, "restartWithDefaultToolStripMenuItem" );
			//
			// exitToolStripMenuItem
			//
			exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			resources.ApplyResources( exitToolStripMenuItem, "exitToolStripMenuItem" );
			//
			// viewToolStripMenuItem
			//
			viewToolStripMenuItem.DropDownItems.AddRange( new ToolStripItem[] { dataRangeToolStripMenuItem, strategyTreeToolStripMenuItem, symbolListToolStripMenuItem, portfolioSettingsToolStripMenuItem, toolStripRTGroupSeparator, portfolioRTStripMenuItem, OPTtoolStripMenuItem, RTGraphtoolStripMenuItem, GraphPropertiestoolStripMenuItem, StratDettoolStripMenuItem, toolStripMenuItem4, viewPerformanceReportToolStripMenuItem1, viewOptimizationReportToolStripMenuItem1, viewWFOOptimizationReportToolStripMenuItem1 } );
			viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			resources.ApplyResources( viewToolStripMenuItem, "viewToolStripMenuItem" );
			//
			// dataRangeToolStripMenuItem
			//
			dataRangeToolStripMenuItem.Name = "dataRangeToolStripMenuItem";
			resources.ApplyResources( dataRangeToolStripMenuItem, "dataRangeToolStripMenuItem" );
			//
			// strategyTreeToolStripMenuItem
			//
			strategyTreeToolStripMenuItem.Name = "strategyTreeToolStripMenuItem";
			resources.ApplyResources( strategyTreeToolStripMenuItem, "strategyTreeToolStripMenuItem" );
			//
			// symbolListToolStripMenuItem
			//
			symbolListToolStripMenuItem.Name = "symbolListToolStripMenuItem";
			resources.ApplyResources( symbolListToolStripMenuItem, "symbolListToolStripMenuItem" );
			//
			// portfolioSettingsToolStripMenuItem
			//
			portfolioSettingsToolStripMenuItem.Name = "portfolioSettingsToolStripMenuItem";
			resources.ApplyResources( portfolioSettingsToolStripMenuItem, "portfolioSettingsToolStripMenuItem" );
			//
			// toolStripRTGroupSeparator
			//
			toolStripRTGroupSeparator.Name = "toolStripRTGroupSeparator";
			resources.ApplyResources( toolStripRTGroupSeparator, "toolStripRTGroupSeparator" );
			//
			// portfolioRTStripMenuItem
			//
			portfolioRTStripMenuItem.Name = "portfolioRTStripMenuItem";
			resources.ApplyResources( portfolioRTStripMenuItem, "portfolioRTStripMenuItem" );
			//
			// OPTtoolStripMenuItem
			//
			OPTtoolStripMenuItem.Name = "OPTtoolStripMenuItem";
			resources.ApplyResources( OPTtoolStripMenuItem, "OPTtoolStripMenuItem" );
			//
			// RTGraphtoolStripMenuItem
			//
			RTGraphtoolStripMenuItem.Name = "RTGraphtoolStripMenuItem";
			resources.ApplyResources( RTGraphtoolStripMenuItem, "RTGraphtoolStripMenuItem" );
			//
			// GraphPropertiestoolStripMenuItem
			//
			GraphPropertiestoolStripMenuItem.Name = "GraphPropertiestoolStripMenuItem";
			resources.ApplyResources( GraphPropertiestoolStripMenuItem, "GraphPropertiestoolStripMenuItem" );
			//
			// toolStripMenuItem4
			//
			toolStripMenuItem4.Name = "toolStripMenuItem4";
			resources.ApplyResources( toolStripMenuItem4, "toolStripMenuItem4" );
			//
			// viewPerformanceReportToolStripMenuItem1
			//
			viewPerformanceReportToolStripMenuItem1.Name = "viewPerformanceReportToolStripMenuItem1";
			resources.ApplyResources( viewPerformanceReportToolStripMenuItem1, "viewPerformanceReportToolStripMenuItem1" );
			//
			// viewOptimizationReportToolStripMenuItem1
			//
			viewOptimizationReportToolStripMenuItem1.Name = "viewOptimizationReportToolStripMenuItem1";
			resources.ApplyResources( viewOptimizationReportToolStripMenuItem1, "viewOptimizationReportToolStripMenuItem1" );
			//
			// viewWFOOptimizationReportToolStripMenuItem1
			//
			viewWFOOptimizationReportToolStripMenuItem1.Name = "viewWFOOptimizationReportToolStripMenuItem1";
			resources.ApplyResources( viewWFOOptimizationReportToolStripMenuItem1, "viewWFOOptimizationReportToolStripMenuItem1" );
			//
			// portfolioToolStripMenuItem
			//
			portfolioToolStripMenuItem.DropDownItems.AddRange( new ToolStripItem[] { addStrategyToolStripMenuItem1, toolStripSeparator4, runBackTestingToolStripMenuItem, runOptimizationToolStripMenuItem, RunRTBackTestingToolStripMenuItem, RunAutoTradingToolStripMenuItem, FinishToolStripMenuItem, toolStripSeparator5, copyToolStripMenuItem, pasteToolStripMenuItem, toolStripSeparator6, removeSymbolToolStripMenuItem, selectAllStToolStripMenuItem, toolStripSeparator7, goToFirstStrategyRowToolStripMenuItem, goToLastStrategyRowToolStripMenuItem } );
			portfolioToolStripMenuItem.Name = "portfolioToolStripMenuItem";
			resources.ApplyResources( portfolioToolStripMenuItem, "portfolioToolStripMenuItem" );
			//
			// addStrategyToolStripMenuItem1
			//
			addStrategyToolStripMenuItem1.Name = "addStrategyToolStripMenuItem1";
			resources.ApplyResources( addStrategyToolStripMenuItem1, "addStrategyToolStripMenuItem1" );
			//
			// toolStripSeparator4
			//
			toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources( toolStripSeparator4, "toolStripSeparator4" );
			//
			// runBackTestingToolStripMenuItem
			//
			runBackTestingToolStripMenuItem.Name = "runBackTestingToolStripMenuItem";
			resources.ApplyResources( runBackTestingToolStripMenuItem, "runBackTestingToolStripMenuItem" );
			//
			// runOptimizationToolStripMenuItem
			//
			runOptimizationToolStripMenuItem.Name = "runOptimizationToolStripMenuItem";
			resources.ApplyResources( runOptimizationToolStripMenuItem, "runOptimizationToolStripMenuItem" );
			//
			// RunRTBackTestingToolStripMenuItem
			//
			RunRTBackTestingToolStripMenuItem.Name = "RunRTBackTestingToolStripMenuItem";
			resources.ApplyResources( RunRTBackTestingToolStripMenuItem, "RunRTBackTestingToolStripMenuItem" );
			//
			// RunAutoTradingToolStripMenuItem
			//
			RunAutoTradingToolStripMenuItem.Name = "RunAutoTradingToolStripMenuItem";
			resources.ApplyResources( RunAutoTradingToolStripMenuItem, "RunAutoTradingToolStripMenuItem" );
			//
			// FinishToolStripMenuItem
			//
			FinishToolStripMenuItem.Name = "FinishToolStripMenuItem";
			resources.ApplyResources( FinishToolStripMenuItem, "FinishToolStripMenuItem" );
			//
			// toolStripSeparator5
			//
			toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources( toolStripSeparator5, "toolStripSeparator5" );
			//
			// copyToolStripMenuItem
			//
			copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			resources.ApplyResources( copyToolStripMenuItem, "copyToolStripMenuItem" );
			//
			// pasteToolStripMenuItem
			//
			pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			resources.ApplyResources( pasteToolStripMenuItem, "pasteToolStripMenuItem" );
			//
			// toolStripSeparator6
			//
			toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources( toolStripSeparator6, "toolStripSeparator6" );
			//
			// removeSymbolToolStripMenuItem
			//
			removeSymbolToolStripMenuItem.Name = "removeSymbolToolStripMenuItem";
			resources.ApplyResources( removeSymbolToolStripMenuItem, "removeSymbolToolStripMenuItem" );
			//
			// selectAllStToolStripMenuItem
			//
			selectAllStToolStripMenuItem.Name = "selectAllStToolStripMenuItem";
			resources.ApplyResources( selectAllStToolStripMenuItem, "selectAllStToolStripMenuItem" );
			//
			// toolStripSeparator7
			//
			toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources( toolStripSeparator7, "toolStripSeparator7" );
			//
			// goToFirstStrategyRowToolStripMenuItem
			//
			goToFirstStrategyRowToolStripMenuItem.Name = "goToFirstStrategyRowToolStripMenuItem";
			resources.ApplyResources( goToFirstStrategyRowToolStripMenuItem, "goToFirstStrategyRowToolStripMenuItem" );
			//
			// goToLastStrategyRowToolStripMenuItem
			//
			goToLastStrategyRowToolStripMenuItem.Name = "goToLastStrategyRowToolStripMenuItem";
			resources.ApplyResources( goToLastStrategyRowToolStripMenuItem, "goToLastStrategyRowToolStripMenuItem" );
			//
			// helpToolStripMenuItem
			//
			helpToolStripMenuItem.DropDownItems.AddRange( new ToolStripItem[] { aboutBraravexPortfolioBacktesterToolStripMenuItem } );
			helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources( helpToolStripMenuItem, "helpToolStripMenuItem" );
			//
			// aboutBraravexPortfolioBacktesterToolStripMenuItem
			//
			aboutBraravexPortfolioBacktesterToolStripMenuItem.Name = "aboutBraravexPortfolioBacktesterToolStripMenuItem";
			resources.ApplyResources( aboutBraravexPortfolioBacktesterToolStripMenuItem, "aboutBraravexPortfolioBacktesterToolStripMenuItem" );
			aboutBraravexPortfolioBacktesterToolStripMenuItem.Click += aboutBraravexPortfolioBacktesterToolStripMenuItem_Click;
			//
			// panel1
			//
			panel1.ActiveAutoHideContent = null;
			panel1.Cursor = Cursors.Default;
			resources.ApplyResources( panel1, "panel1" );
			panel1.DockRightPortion = 0.75;
			panel1.DockTopPortion = 0.15;
			panel1.Name = "panel1";
			//
			// toolBar
			//
			toolBar.ImageScalingSize = new Size( DisplaySetting.ScaleValueX( 24 ), DisplaySetting.ScaleValueY( 24 ) );
			toolBar.Items.AddRange( new ToolStripItem[] { toolStripNew, toolStripSplitLoad, toolStripSave, toolStripSeparator1, toolStripBackTest, toolStripOptimize, toolStripRTBackTest, toolStripAT, toolStripStopAT, toolStripStopRT, toolStripSeparator2, toolStripViewBackTest, toolStripViewOptimize, toolStripViewWFO } );
			resources.ApplyResources( toolBar, "toolBar" );
			toolBar.Name = "toolBar";
			//
			// toolStripNew
			//
			toolStripNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
			toolStripNew.Image = Properties.ResourceImagesManager.New;
			resources.ApplyResources( toolStripNew, "toolStripNew" );
			toolStripNew.Name = "toolStripNew";
			//
			// toolStripEdit
			//
			toolStripEdit.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripEdit.Text = "Edit";
			toolStripEdit.Name = "toolStripEdit";
			//
			// toolStripSplitLoad
			//
			toolStripSplitLoad.DisplayStyle = ToolStripItemDisplayStyle.Image;
			toolStripSplitLoad.Image = Properties.ResourceImagesManager.Load;
			toolStripSplitLoad.DropDownButtonWidth = DisplaySetting.ScaleValueX( 12 );
			resources.ApplyResources( toolStripSplitLoad, "toolStripSplitLoad" );
			toolStripSplitLoad.Name = "toolStripSplitLoad";
			toolStripSplitLoad.Paint += ( s, e ) =>
			{
				if( DisplaySetting.isDefaultDPI() )
					return;

				e.Graphics.DrawImage( Properties.ResourceImagesManager.TriangleDown,
					new PointF( toolStripSplitLoad.Width - toolStripSplitLoad.DropDownButtonWidth + DisplaySetting.ScaleValueX( 2 ),
						toolStripSplitLoad.Height / 2 - DisplaySetting.ScaleValueX( 5 ) ) );
			};
			//
			// toolStripSave
			//
			toolStripSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
			toolStripSave.Image = Properties.ResourceImagesManager.Save;
			resources.ApplyResources( toolStripSave, "toolStripSave" );
			toolStripSave.Name = "toolStripSave";
			//
			// toolStripSeparator1
			//
			toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources( toolStripSeparator1, "toolStripSeparator1" );
			//
			// toolStripBackTest
			//
			toolStripBackTest.Image = Properties.ResourceImagesManager.BackTest;
			resources.ApplyResources( toolStripBackTest, "toolStripBackTest" );
			toolStripBackTest.Name = "toolStripBackTest";
			//
			// toolStripOptimize
			//
			toolStripOptimize.Image = Properties.ResourceImagesManager.Optimize;
			resources.ApplyResources( toolStripOptimize, "toolStripOptimize" );
			toolStripOptimize.Name = "toolStripOptimize";
			//
			// toolStripRTBackTest
			//
			toolStripRTBackTest.Image = Properties.ResourceImagesManager.BackTest_live;
			resources.ApplyResources( toolStripRTBackTest, "toolStripRTBackTest" );
			toolStripRTBackTest.Name = "toolStripRTBackTest";
			//
			// toolStripAT
			//
			toolStripAT.Image = Properties.ResourceImagesManager.autotrade;
			resources.ApplyResources( toolStripAT, "toolStripAT" );
			toolStripAT.Name = "toolStripAT";
			//
			// toolStripStopAT
			//
			toolStripStopAT.Image = Properties.ResourceImagesManager.autotradestop;
			resources.ApplyResources( toolStripStopAT, "toolStripStopAT" );
			toolStripStopAT.Name = "toolStripStopAT";
			//
			// toolStripStopRT
			//
			toolStripStopRT.Image = Properties.ResourceImagesManager.BackTest_stop;
			resources.ApplyResources( toolStripStopRT, "toolStripStopRT" );
			toolStripStopRT.Name = "toolStripStopRT";
			//
			// toolStripSeparator2
			//
			toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources( toolStripSeparator2, "toolStripSeparator2" );
			//
			// toolStripViewBackTest
			//
			toolStripViewBackTest.DisplayStyle = ToolStripItemDisplayStyle.Image;
			toolStripViewBackTest.Image = Properties.ResourceImagesManager.PerfomanceReport_24;
			resources.ApplyResources( toolStripViewBackTest, "toolStripViewBackTest" );
			toolStripViewBackTest.Name = "toolStripViewBackTest";
			//
			// toolStripViewOptimize
			//
			toolStripViewOptimize.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			toolStripViewOptimize.Image = Properties.ResourceImagesManager.OptimizationReport_24;
			resources.ApplyResources( toolStripViewOptimize, "toolStripViewOptimize" );
			toolStripViewOptimize.Name = "toolStripViewOptimize";
			//
			// toolStripViewWFO
			//
			toolStripViewWFO.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			toolStripViewWFO.Image = Properties.ResourceImagesManager.WFOReport_24;
			resources.ApplyResources( toolStripViewWFO, "toolStripViewWFO" );
			toolStripViewWFO.Name = "toolStripViewWFO";
			//
			// statusStrip1
			//
			statusStrip1.Items.AddRange( new ToolStripItem[] { toolStripStatusLabel1 } );
			resources.ApplyResources( statusStrip1, "statusStrip1" );
			statusStrip1.Name = "statusStrip1";
			//
			// toolStripStatusLabel1
			//
			toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			resources.ApplyResources( toolStripStatusLabel1, "toolStripStatusLabel1" );
			toolStripStatusLabel1.Spring = true;
			//
			// StratDettoolStripMenuItem
			//
			StratDettoolStripMenuItem.Name = "StratDettoolStripMenuItem";
			resources.ApplyResources( StratDettoolStripMenuItem, "StratDettoolStripMenuItem" );
			//
			// toolStripMenuItemLogout
			//
			toolStripMenuItemLogout.Name = "toolStripMenuItemLogout";
			resources.ApplyResources( toolStripMenuItemLogout, "toolStripMenuItemLogout" );
			toolStripMenuItemLogout.Click += toolStripMenuItemLogout_Click;
			//
			// MainForm
			//
			resources.ApplyResources( this, "$this" );
			AutoScaleMode = AutoScaleMode.Font;
			MinimumSize = new Size( 450, 266 );
			Font = Program.GlobalFont;
			Controls.Add( panel1 );
			Controls.Add( toolBar );
			Controls.Add( menuStrip1 );
			Controls.Add( statusStrip1 );
			Cursor = Cursors.Default;
			IsMdiContainer = true;
			MainMenuStrip = menuStrip1;
			Name = "MainForm";
			Load += MainForm_Load;
			Shown += MainForm_Shown;
			FormClosing += MainForm_FormClosing;
			menuStrip1.ResumeLayout( false );
			menuStrip1.PerformLayout();
			toolBar.ResumeLayout( false );
			toolBar.PerformLayout();
			statusStrip1.ResumeLayout( false );
			statusStrip1.PerformLayout();
			ResumeLayout( false );
			PerformLayout();
		}

		#endregion
	}
}
