using System;
using System.Collections.Generic;
using PMAdapterInterface.portfolio;

namespace PMAdapterInterface.environment
{
    /// <summary>
    /// Run modes. A menu or toolbar item with an allowed mask is on when the current mode's bits
    /// all lie in the mask: eModeClosed holds every run mode, so such items are always on. The
    /// back-test mode doubles as Client and Simulation, the state menus and toolbar return to.
    /// </summary>
    [Flags]
    public enum Mode
    {
        eModeBackTest = 1,
        eModeRT = 2,
        eModeAT = 4,
        eModeClosed = eModeBackTest | eModeRT | eModeAT,
        Client = eModeBackTest,
        Simulation = eModeBackTest,
        RealTimeOff = eModeRT,
        RealTimeOn = eModeAT,
        Server = 8,
        Monitor = 16,
        FullClient = 32
    }

    public enum ChangesCategory
    {
        CurrentSymbols,
        SelectionCurrentStrategyChanged,
        GridChanged,
        PortfolioStrategyGridValues,
        StrategiesCollectionChanged,
        SignalsCollectionChanged,
        SignalInputsListChanged,
        ErroneousRowsChanged,
        StrategyNameChanged,
        UmlNameChanged,
        BreakOnSessionMTableChanged,
        eChangeDefaultSymbol,
        eChangeWorkspaceName,
        eModeChanged,
        eModeToDefault,
        SwitchRTModeOn,
        SwitchRTModeOff,
        CategorySwitchRTModeOn,
        CategorySwitchRTModeOff,
        paste_custom_figures
    }

    public enum EventsID
    {
        Select,
        SetCurrentMode,
        StartTest,
        StopTest,
        MPGInputChange,
        WorkspaceChanged,
        WorkspaceChangedEvent,
        WorkspaceLoadedEvent,
        DataRangeTypeChangedEvent,
        WSP_COMMAND
    }

    /// <summary>A selection: strategies, symbol ranges, signals or lists.</summary>
    public interface ICurrentContext
    {
        int Count { get; }
    }

    public interface IChangesNotifier
    {
        void Subscribe(ChangesCategory category, Action<object> handler);
        void UnSubscribe(ChangesCategory category, Action<object> handler);
        void Notify(ChangesCategory category, object data);
    }

    public interface IEventGenerator
    {
        event Action<object> Changes;
        void Generate(object data);
        /// <summary>Raises Changes later, on the creating thread's synchronization context when it has one.</summary>
        void GenerateAsync(object data);
    }

    public interface IEventsGenerators
    {
        IEventGenerator GetGenerator(EventsID id);
    }

    public interface IEnvironment : IDisposable
    {
        IPortfolioManager PortfolioManager { get; }
        IChangesNotifier ChangesNotifier { get; }
        IEventsGenerators EventsGenerators { get; }
        Mode CurrentMode { get; set; }
        bool IsCurrentModeATorRT { get; }
        IList<GridRangeOwned> CurrentSymbols { get; }
        IList<int> CurrentSymbolList { get; }
        IList<int> CurrentStrategies { get; }
        IList<SignalIdOwned> CurrentSignals { get; }
        IList<int> CurrentSignalList { get; }
        string WspName { get; set; }
        IntPtr MainHwnd { get; }
        object ChartEvnts { get; }
    }
}
