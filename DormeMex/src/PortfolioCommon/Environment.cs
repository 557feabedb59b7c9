/*
 * Holds the state the portfolio manager and the views share, and routes change traffic between
 * them. ChangesNotifier keeps ordered handler lists per category and calls them synchronously.
 * EventsGenerators hands out one EventGenerator per event id, created on first request, so the
 * subscribing side and the raising side reach the same object. DataMediator replaces all five
 * selection lists together, sets the platform's strategy context from the first selected strategy,
 * then notifies the grid and the tree while AreSelectionsLocked is set. Dispose drops every
 * handler and generator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PMAdapterInterface;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;

namespace PortfolioCommon
{
    /// <summary>
    /// What the portfolio manager and the views share: change notifications, events, the current
    /// selection and the run mode. The application derives its own with the main window.
    /// </summary>
    public abstract class Environment : IEnvironment
    {
        /// <summary>
        /// Kept as the concrete types so Dispose can reach their internal Clear methods, which the
        /// interfaces do not offer.
        /// </summary>
        readonly ChangesNotifier changesNotifier = new ChangesNotifier();
        readonly EventsGenerators eventsGenerators = new EventsGenerators();
        /// <summary>
        /// The initializer stores the field directly, so construction raises no SetCurrentMode
        /// event.
        /// </summary>
        Mode currentMode = Mode.eModeBackTest;

        public IPortfolioManager PortfolioManager { get; protected set; }
        public IChangesNotifier ChangesNotifier { get { return changesNotifier; } }
        public IEventsGenerators EventsGenerators { get { return eventsGenerators; } }
        public DataMediator DataMediator { get; private set; }

        /// <summary>
        /// No selection is ever null: each starts empty, and DataMediator.Select replaces any list
        /// it is not given with a new empty one.
        /// </summary>
        public CurrentStrategyContext CurrentStrategies { get; internal set; } = new CurrentStrategyContext();
        public CurrentSymbolsContext CurrentSymbols { get; internal set; } = new CurrentSymbolsContext();
        public CurrentSignalsContext CurrentSignals { get; internal set; } = new CurrentSignalsContext();
        public CurrentSymbolListContext CurrentSymbolList { get; internal set; } = new CurrentSymbolListContext();
        public CurrentSignalListContext CurrentSignalList { get; internal set; } = new CurrentSignalListContext();

        /// <summary>
        /// These return whichever list object is current, so after a new selection a caller must
        /// read the property again rather than keep an old list.
        /// </summary>
        IList<GridRangeOwned> IEnvironment.CurrentSymbols { get { return CurrentSymbols; } }
        IList<int> IEnvironment.CurrentSymbolList { get { return CurrentSymbolList; } }
        IList<int> IEnvironment.CurrentStrategies { get { return CurrentStrategies; } }
        IList<SignalIdOwned> IEnvironment.CurrentSignals { get { return CurrentSignals; } }
        IList<int> IEnvironment.CurrentSignalList { get { return CurrentSignalList; } }

        public string WspName { get; set; }
        public abstract IntPtr MainHwnd { get; }
        public abstract object ChartEvnts { get; }

        /// <summary>Setting the mode raises the SetCurrentMode event.</summary>
        public Mode CurrentMode
        {
            get { return currentMode; }
            set
            {
                currentMode = value;
                // The event fires after the field is stored, so a handler reading CurrentMode sees
                // the new value; it fires even when the mode did not change.
                EventsGenerators.GetGenerator(EventsID.SetCurrentMode).Generate(value);
            }
        }

        /// <summary>
        /// True only in real-time or auto-trading mode.
        /// </summary>
        public bool IsCurrentModeATorRT { get { return CurrentMode == Mode.eModeRT || CurrentMode == Mode.eModeAT; } }

        protected Environment()
        {
            // DataMediator gets this environment so that its selections land in the properties
            // above.
            DataMediator = new DataMediator(this);
            // A saved, loaded or new workspace may have another name.
            EventsGenerators.GetGenerator(EventsID.WSP_COMMAND).Changes += _ => ChangesNotifier.Notify(ChangesCategory.eChangeWorkspaceName, WspName);
            // The Select event's data must be an IList<GridRangeOwned>; any other type makes the
            // cast throw inside this handler.
            EventsGenerators.GetGenerator(EventsID.Select).Changes += data => DataMediator.SelectSymbols((IList<GridRangeOwned>)data);
        }

        public virtual void Dispose()
        {
            // After this, GetGenerator creates fresh generators; a generator fetched earlier keeps
            // its own subscribers but is no longer handed out.
            changesNotifier.Clear();
            eventsGenerators.Clear();
        }
    }

    public class ChangesNotifier : IChangesNotifier
    {
        /// <summary>
        /// One ordered handler list per category; the dictionary itself is the lock for every
        /// access.
        /// </summary>
        readonly Dictionary<ChangesCategory, List<Action<object>>> handlers = new Dictionary<ChangesCategory, List<Action<object>>>();

        public void Subscribe(ChangesCategory category, Action<object> handler)
        {
            lock (handlers)
            {
                List<Action<object>> list;
                // A category's list is created on its first subscription. The same handler
                // subscribed twice is stored twice and runs twice per Notify.
                if (!handlers.TryGetValue(category, out list))
                    handlers.Add(category, list = new List<Action<object>>());
                list.Add(handler);
            }
        }

        public void UnSubscribe(ChangesCategory category, Action<object> handler)
        {
            lock (handlers)
            {
                List<Action<object>> list;
                // Remove drops only the first matching entry, so a doubly subscribed handler needs
                // two calls; an unknown category or handler is ignored.
                if (handlers.TryGetValue(category, out list))
                    list.Remove(handler);
            }
        }

        /// <summary>Calls the subscribers in order, on this thread.</summary>
        public void Notify(ChangesCategory category, object data)
        {
            Action<object>[] list;
            lock (handlers)
            {
                List<Action<object>> found;
                if (!handlers.TryGetValue(category, out found))
                    return;
                // Handlers run from a copy taken under the lock, so one may subscribe or
                // unsubscribe during Notify without breaking the loop, and no lock is held while
                // they run. An exception from a handler stops the ones after it.
                list = found.ToArray();
            }
            foreach (var handler in list)
                handler(data);
        }

        internal void Clear()
        {
            lock (handlers)
                handlers.Clear();
        }
    }

    public class EventGenerator : IEventGenerator
    {
        /// <summary>
        /// Captured when the generator is created, on the thread whose first GetGenerator call for
        /// this id made it.
        /// </summary>
        readonly SynchronizationContext context = SynchronizationContext.Current;

        public event Action<object> Changes;

        public void Generate(object data)
        {
            // With no subscribers the ?. call does nothing.
            Changes?.Invoke(data);
        }

        public void GenerateAsync(object data)
        {
            // With a captured context the handlers are posted back to its thread; without one they
            // run on a thread-pool thread. Either way the call returns before they run.
            if (context != null)
                context.Post(_ => Generate(data), null);
            else
                ThreadPool.QueueUserWorkItem(_ => Generate(data));
        }
    }

    public class EventsGenerators : IEventsGenerators
    {
        readonly Dictionary<EventsID, EventGenerator> generators = new Dictionary<EventsID, EventGenerator>();

        public IEventGenerator GetGenerator(EventsID id)
        {
            // The lock keeps two threads asking for the same id from creating two generators,
            // which would split subscribers from raisers.
            lock (generators)
            {
                EventGenerator generator;
                if (!generators.TryGetValue(id, out generator))
                    generators.Add(id, generator = new EventGenerator());
                return generator;
            }
        }

        internal void Clear()
        {
            lock (generators)
                generators.Clear();
        }
    }

    /// <summary>
    /// Sets the environment's selection and tells the views: CurrentSymbols goes to the grid,
    /// SelectionCurrentStrategyChanged (with the context that changed) to the tree.
    /// </summary>
    public class DataMediator
    {
        readonly Environment env;

        public DataMediator(Environment env)
        {
            this.env = env;
        }

        /// <summary>True while views are told of a selection, so they do not report it back.</summary>
        public bool AreSelectionsLocked { get; private set; }

        public void Subscribe(ChangesCategory category, Action<object> handler) { env.ChangesNotifier.Subscribe(category, handler); }

        public void UnSubscribe(ChangesCategory category, Action<object> handler) { env.ChangesNotifier.UnSubscribe(category, handler); }

        IPortfolioStrategies Strategies { get { return env.PortfolioManager.Strategies; } }

        /// <summary>
        /// A range over the strategy's whole grid; e.g. a grid of 5 rows and 3 columns gives (0,0)
        /// to (4,2).
        /// </summary>
        GridRangeOwned AllRows(int strategy)
        {
            var grid = Strategies[strategy].Grid;
            return new GridRangeOwned(strategy, new GridRange(new GridRC(0, 0), new GridRC(grid.RowCount - 1, grid.ColumnCount - 1)));
        }

        /// <summary>
        /// Every kind of selection passes through here. Any list not given is reset to empty, so
        /// selecting symbols clears the strategy, signal and list selections, and the other way
        /// round; changed is what the tree is told.
        /// </summary>
        void Select(ICurrentContext changed, CurrentStrategyContext strategies = null, CurrentSymbolsContext symbols = null,
            CurrentSignalsContext signals = null, CurrentSymbolListContext symbolList = null, CurrentSignalListContext signalList = null)
        {
            env.CurrentStrategies = strategies ?? new CurrentStrategyContext();
            env.CurrentSymbols = symbols ?? new CurrentSymbolsContext();
            env.CurrentSignals = signals ?? new CurrentSignalsContext();
            env.CurrentSymbolList = symbolList ?? new CurrentSymbolListContext();
            env.CurrentSignalList = signalList ?? new CurrentSignalListContext();
            // Only the first selected strategy becomes the platform's strategy context; with no
            // strategy selected the context is left as it was.
            if (env.CurrentStrategies.Count > 0)
                SetStrategyContext(env.CurrentStrategies[0]);
            // The flag is reset in finally, so a throwing handler cannot leave views ignoring
            // every later selection.
            AreSelectionsLocked = true;
            try
            {
                // The grid hears the new symbols first, then the tree hears which context changed.
                env.ChangesNotifier.Notify(ChangesCategory.CurrentSymbols, env.CurrentSymbols);
                env.ChangesNotifier.Notify(ChangesCategory.SelectionCurrentStrategyChanged, changed);
            }
            finally
            {
                AreSelectionsLocked = false;
            }
        }

        void SetStrategyContext(int id)
        {
            var strategy = Strategies[id];
            // SerializedSymbol is cell (0,0), the tradeable symbol of the first row; signal names
            // are joined with ';', e.g. "A;B"; the order list stays empty.
            PMAdapterInterface.CurrentStrategyContext.Instance.Set(new PMAdapterInterface.CurrentStrategyContext.StrategyCtx
            {
                id = id,
                SerializedSymbol = strategy.Grid.Strings[0, 0],
                Profile = strategy.Properties.Broker,
                StrategySignals = string.Join(";", strategy.Signals.Select(s => s.ReadeableName())),
                StrategyOrderList = string.Empty
            });
        }

        public void SelectSymbols(IList<GridRangeOwned> ranges)
        {
            var symbols = new CurrentSymbolsContext(ranges);
            Select(symbols, symbols: symbols);
        }

        /// <summary>
        /// Tradeable-symbol selections take the same path as any other symbol selection.
        /// </summary>
        public void SelectTrSymbols(IList<GridRangeOwned> ranges) { SelectSymbols(ranges); }

        public void SelectInfSymbol(int strategy, int row, int column)
        {
            var cell = new GridRC(row, column);
            // A single cell is a range whose start and end are the same cell.
            SelectSymbols(new[] { new GridRangeOwned(strategy, new GridRange(cell, cell)) });
        }

        public void SelectStrategyWithSymbols(int[] strategies)
        {
            var selected = new CurrentStrategyContext(strategies);
            // The tree is told of the strategy selection, while the grid gets whole-grid ranges;
            // e.g. {0, 2} selects all of strategy 0's and strategy 2's grids.
            Select(selected, strategies: selected, symbols: new CurrentSymbolsContext(strategies.Select(AllRows)));
        }

        /// <summary>
        /// Unlike SelectStrategyWithSymbols, this leaves the strategy selection empty, so the
        /// strategy context is not set.
        /// </summary>
        public void SelectStrategySymbols(int strategy) { SelectSymbols(new[] { AllRows(strategy) }); }

        public void SelectSymbolListWithSymbols(int strategy)
        {
            var list = new CurrentSymbolListContext(strategy);
            // Selecting a strategy's symbol list also selects its whole grid, and the list context
            // is reported as the change.
            Select(list, symbols: new CurrentSymbolsContext(AllRows(strategy)), symbolList: list);
        }

        public void SelectSignalList(int strategy)
        {
            var list = new CurrentSignalListContext(strategy);
            Select(list, signalList: list);
        }

        public void SelectSignals(IList<SignalIdOwned> signals)
        {
            var selected = new CurrentSignalsContext(signals);
            Select(selected, signals: selected);
        }

        /// <summary>Column column of every strategy.</summary>
        public void SelectColumn(int column)
        {
            // One range per strategy over the given column, rows 0 to RowCount-1; e.g. column 2
            // with grids of 4 and 6 rows gives (0,2)-(3,2) for strategy 0 and (0,2)-(5,2) for
            // strategy 1.
            SelectSymbols(Enumerable.Range(0, Strategies.Count).Select(i => new GridRangeOwned(i,
                new GridRange(new GridRC(0, column), new GridRC(Strategies[i].Grid.RowCount - 1, column)))).ToList());
        }

        /// <summary>Selects the first tradeable symbol from row on; false when there is none.</summary>
        public bool SelectNextNonEmptyTrSymbol(int strategy, int row)
        {
            var grid = Strategies[strategy].Grid;
            // Only column 0, the tradeable column, is scanned; a start row at or past RowCount
            // returns false without selecting anything.
            for (int r = row; r < grid.RowCount; r++)
                if (!grid.Symbols[r, 0].Empty)
                {
                    var cell = new GridRC(r, 0);
                    SelectTrSymbols(new[] { new GridRangeOwned(strategy, new GridRange(cell, cell)) });
                    return true;
                }
            return false;
        }

        /// <summary>Selects the first informational symbol of row from column on; false when there is none.</summary>
        public bool SelectNextNonEmptyInfSymbol(int strategy, int row, int column)
        {
            var grid = Strategies[strategy].Grid;
            if (row >= grid.RowCount)
                return false;
            // Column 0 holds the tradeable symbol, so the scan starts at column 1 at the lowest;
            // e.g. column 0 is scanned from 1. Only the given row is searched.
            for (int c = Math.Max(column, 1); c < grid.ColumnCount; c++)
                if (!grid.Symbols[row, c].Empty)
                {
                    SelectInfSymbol(strategy, row, c);
                    return true;
                }
            return false;
        }
    }
}
