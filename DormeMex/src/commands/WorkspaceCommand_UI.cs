using System.Runtime.CompilerServices;
using BugSlayerClientNET;
using PMAdapterInterface.environment;
using WeifenLuo.WinFormsUI.Docking;

namespace DormeMex.commands
{
    /// <summary>
    /// The File menu and its toolbar buttons and hot keys (through the main window's
    /// IWorkspaceManager), the portfolio editor, the preferences and Help › About. Save is on
    /// while the workspace holds a change that is not saved.
    /// </summary>
    sealed class WorkspaceCommand_UI : DisabledForNotAutorizedCommand
    {
        bool changed;

        public WorkspaceCommand_UI(UICommandID _id, UICommandContext _context) : base(_id, _context)
        {
            AddChangeCategory(ChangesCategory.eModeChanged);
            AddChangeCategory(ChangesCategory.eModeToDefault);
            if (id != UICommandID.SavePortfolio)
                return;
            foreach (var category in new[] { ChangesCategory.StrategiesCollectionChanged, ChangesCategory.PortfolioStrategyGridValues,
                ChangesCategory.GridChanged, ChangesCategory.SignalsCollectionChanged, ChangesCategory.SignalInputsListChanged,
                ChangesCategory.BreakOnSessionMTableChanged })
                m_environment.ChangesNotifier.Subscribe(category, data => SetChanged(true));
            foreach (var e in new[] { EventsID.WorkspaceChangedEvent, EventsID.WorkspaceChanged, EventsID.MPGInputChange })
                m_environment.EventsGenerators.GetGenerator(e).Changes += data => SetChanged(true);
            // Saved, loaded or new; the views' reload after a load is over once WorkspaceLoadedEvent comes.
            m_environment.EventsGenerators.GetGenerator(EventsID.WSP_COMMAND).Changes += data => SetChanged(false);
            m_environment.EventsGenerators.GetGenerator(EventsID.WorkspaceLoadedEvent).Changes += data =>
            {
                var info = data as WSPEventInfo;
                if (info != null && info.IsLoaded)
                    SetChanged(false);
            };
        }

        void SetChanged(bool value)
        {
            changed = value;
            Refresh();
        }

        protected override bool UpdateStateEnabled()
        {
            switch (id)
            {
                case UICommandID.ExitApp:
                case UICommandID.HelpAbout:
                case UICommandID.Preferences:
                case UICommandID.RestartWithDefault:
                    return true;
                case UICommandID.SavePortfolio:
                    return base.UpdateStateEnabled() && changed;
                case UICommandID.SavePortfolioAs:
                    return base.UpdateStateEnabled();
                default:
                    // New, Load and the portfolio editor replace or change the portfolio.
                    return base.UpdateStateEnabled() && !m_environment.IsCurrentModeATorRT;
            }
        }

        public override void Do()
        {
            DoCmdID(IDSGeneratorNet.nextCmdID());
        }

        public override void DoCmdID(int cmdID)
        {
            var workspace = UICmdContext.WorkspaceManager;
            switch (id)
            {
                case UICommandID.NewPortfolio:
                    workspace.CreateWorkspace(cmdID, WspCreateType.New);
                    break;
                case UICommandID.LoadPortfolio:
                    workspace.CreateWorkspace(cmdID, WspCreateType.Load);
                    break;
                case UICommandID.SavePortfolio:
                    workspace.SaveWorkspace(cmdID);
                    break;
                case UICommandID.SavePortfolioAs:
                    workspace.SaveWorkspaceAs(cmdID);
                    break;
                case UICommandID.RestartWithDefault:
                    workspace.RestartWithDefaultApp();
                    break;
                case UICommandID.ExitApp:
                    workspace.ExitApp(cmdID);
                    break;
                case UICommandID.EditPortfolio:
                    UIEnvironment.ShowEditor();
                    break;
                case UICommandID.Preferences:
                    ShowPreferences();
                    break;
                case UICommandID.HelpAbout:
                    // The menu item's own Click handler shows the About form.
                    break;
            }
        }

        // Apart, so that the other file commands load where WPF is missing (Mono).
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ShowPreferences()
        {
            new windows.PreferencesWindow().ShowDialog();
        }
    }

    /// <summary>
    /// The View menu: shows and activates one of the main window's dock windows. Off while the
    /// window does not exist (the strategy details window is never made).
    /// </summary>
    sealed class ShowWindowCommand_UI : UIBaseCommand
    {
        public ShowWindowCommand_UI(UICommandID _id, UICommandContext _context) : base(_id, _context)
        {
            AddChangeCategory(ChangesCategory.eModeChanged);
            AddChangeCategory(ChangesCategory.eModeToDefault);
        }

        DockContent Window
        {
            get
            {
                switch (id)
                {
                    case UICommandID.ViewDataRange: return UIEnvironment.DataRangeWindow;
                    case UICommandID.ViewStrategyTree: return UIEnvironment.TreeWindow;
                    case UICommandID.ViewSymbolList: return UIEnvironment.GridWindow;
                    case UICommandID.ViewPortfolioSettings: return UIEnvironment.PortfolioSettingsWindow;
                    case UICommandID.ViewRTProgress: return UIEnvironment.RTPorogressWindow;
                    case UICommandID.ViewATOPT: return UIEnvironment.ATOPTWindow;
                    // The graph window holds the real-time chart.
                    case UICommandID.ViewPortfolioGraph: return UIEnvironment.GraphWnd;
                    case UICommandID.ViewPortfolioGraphSettings: return UIEnvironment.RTGraphPropertiesWindow;
                    case UICommandID.ViewStrategyDetails: return UIEnvironment.StrategyDetailsWindow;
                }
                return null;
            }
        }

        protected override bool UpdateStateEnabled()
        {
            return Window != null;
        }

        public override void Do()
        {
            if (GetIsEnabled(true))
                Window.Show();
        }
    }

    /// <summary>UICommandID.Empty: what a tree node without a copy or drag command is given; never on.</summary>
    sealed class EmptyCommand : UIBaseCommand
    {
        public EmptyCommand(UICommandContext _context) : base(UICommandID.Empty, _context) { }

        public override void Do() { }
    }
}
