/*
 * Keeps the portfolio in memory and connects it to the trading engine and the environment. Every
 * change goes through Notify, which tells the views first and then re-evaluates each command's
 * enabled state, so the commands built in the constructor from a test and an action stay current.
 * Run commands check the grid rows before passing the run to the engine; the engine's start and
 * stop callbacks either switch the environment's mode and announce real-time on or off, or raise
 * the test start and stop events. The whole portfolio is saved and restored as one binary block
 * read through a type binder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PMAdapterInterface;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using PortfolioCommon;
using PowerLanguage;
using TradingEngine;

namespace PortfolioManagerAdapter
{
    /// <summary>
    /// The portfolio: strategies with their symbol grids and signals, the portfolio properties and
    /// the data range settings, kept in memory; every change is told through the environment. Runs,
    /// reports and the symbol dictionary go to the trading engine.
    /// </summary>
    public class PortfolioManager : IPortfolioManager, IDefaultSymbolInfo, IResolutionPlugins, IPortfolioCommands, IDisposable
    {
        readonly IEnvironment environment;
        internal readonly Engine Engine = new Engine();
        readonly StrategyList strategies;
        readonly PortfolioProperties properties = new PortfolioProperties();
        readonly SymbolsProperties dataRange = new SymbolsProperties();
        readonly Dictionary<CommandID, PortfolioCommand> commands = new Dictionary<CommandID, PortfolioCommand>();
        Instrument defaults;

        /// <summary>False until the licence server accepts the user, which it never does here; only tests set it.</summary>
        public bool IsAutorized { get; internal set; }

        public PortfolioManager(IEnvironment environment)
        {
            this.environment = environment;
            strategies = new StrategyList(this);
            // Runs are started through Run but reported back through these callbacks, which are
            // where the mode changes.
            Engine.Started += OnRunStarted;
            Engine.Stopped += OnRunStopped;
            // The incompatible flag from Attributes depends on the data range type, so the views
            // are told the break-on-session table changed.
            environment.EventsGenerators.GetGenerator(EventsID.DataRangeTypeChangedEvent).Changes += _ => Notify(ChangesCategory.BreakOnSessionMTableChanged, null);
            AddCommand(CommandID.BackTest, CanRun, () => Run(RunKind.BackTest));
            AddCommand(CommandID.Optimize, CanRun, () => Run(RunKind.Optimization));
            AddCommand(CommandID.RTBackTest, CanRun, () => Run(RunKind.RealTime));
            AddCommand(CommandID.AutoTrade, CanRun, () => Run(RunKind.AutoTrading));
            AddCommand(CommandID.FinishRT, () => Engine.Running != null, Engine.Stop);
            // Closing runs it after FinishRT has already stopped the run, so it is always on.
            AddCommand(CommandID.CloseRT, () => true, Engine.Stop);
            AddCommand(CommandID.StopAT, () => Engine.Running == RunKind.AutoTrading, Engine.Stop);
            // A report command is enabled once the engine holds a report of its kind; the classic
            // optimisation report shows the same report as the optimisation one.
            AddReportCommand(CommandID.ShowPerformanceReport, ReportKind.Performance);
            AddReportCommand(CommandID.ShowOptimizationReport, ReportKind.Optimization);
            AddReportCommand(CommandID.ShowClassicOptimizationReport, ReportKind.Optimization);
            AddReportCommand(CommandID.ShowWFOOptimizationReport, ReportKind.WFO);
            // Reset comes last, after every command exists, so its notifications refresh all of
            // them.
            Reset();
        }

        internal IEnvironment Environment { get { return environment; } }

        internal bool IsRealTime { get { return Engine.Running != null; } }

        /// <summary>Tells the views of a change, then the commands whose state may follow it.</summary>
        internal void Notify(ChangesCategory category, object data)
        {
            environment.ChangesNotifier.Notify(category, data);
            // Refreshing after the handlers lets each command's enabled state reflect whatever
            // they changed.
            RefreshCommands();
        }

        void RefreshCommands()
        {
            foreach (var command in commands.Values)
                command.Refresh();
        }

        internal void NotifyGrid(int strategy, GridRange range, ChangeType type)
        {
            // Each grid change is sent under two categories with the same object, and each send
            // refreshes the commands.
            var changing = new GridRangeOwnedChanging(strategy, range, type);
            Notify(ChangesCategory.GridChanged, changing);
            Notify(ChangesCategory.PortfolioStrategyGridValues, changing);
        }

        #region IPortfolioManager

        public IPortfolioStrategies Strategies { get { return strategies; } }
        public IPortfolioProperties PortfolioProperties { get { return properties; } }
        public ISymbolsProperties SymbolsCommonSettings { get { return dataRange; } }
        public IDefaultSymbolInfo DefaultSymbolInfo { get { return this; } }
        public IPortfolioCommands Commands { get { return this; } }
        public IResolutionPlugins ResolutionPlugins { get { return this; } }
        public Instrument Defaults { get { return defaults; } }

        public IPortfolioAT ATRT
        {
            // A new wrapper on every read, and null outside real-time and auto-trading runs, so
            // callers must test for null.
            get { return Engine.Running == RunKind.RealTime || Engine.Running == RunKind.AutoTrading ? new PortfolioAT(this) : null; }
        }

        public DataServerMode ServerMode
        {
            // The two server mode enums are cast by number, so their members must stay in matching
            // order.
            get { return (DataServerMode)Engine.ServerMode; }
            set { Engine.ServerMode = (TradingEngine.ServerMode)value; }
        }

        public IEnumerable<string> DataFeeds { get { return Engine.DataFeeds; } }
        public IEnumerable<string> Exchanges { get { return Engine.Exchanges; } }
        public IEnumerable<string> Sessions { get { return Engine.Sessions; } }

        public IEnumerable<Instrument> Symbols
        {
            // Evaluated lazily: each enumeration reads the engine's symbols again.
            get { return Engine.Symbols.Select(r => FromRecord(defaults, r)); }
        }

        public void Reset()
        {
            // The engine must list at least one broker, as the default strategy takes the first.
            strategies.Load(new[] { new PortfolioStrategy("Strategy 1", Engine.Brokers[0]) });
            // With no saved default currency the portfolio starts with CurrencySetting.None.
            properties.CopyFrom(new PortfolioProperties { Currency = { Value = PrefCurrency.DefaultIsEmpty ? CurrencySetting.None : PrefCurrency.Default } });
            dataRange.CopyFrom(new SymbolsProperties());
            // New defaults: the engine's default feed and session, daily bars of size 1, breaking
            // on sessions.
            defaults = new Instrument("")
            {
                DataFeed = Engine.DefaultFeed,
                Resolution = new Resolution(EResolution.Day, 1),
                SessionName = Engine.DefaultSession,
                BreakOnSession = true
            };
            Notify(ChangesCategory.StrategiesCollectionChanged, null);
            Notify(ChangesCategory.eChangeDefaultSymbol, null);
        }

        internal byte[] Serialize()
        {
            var data = new PortfolioData { Strategies = strategies.Cast<PortfolioStrategy>().ToList(), Properties = properties, DataRange = dataRange, Defaults = defaults };
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, data);
                return stream.ToArray();
            }
        }

        public void Deserialize(byte[] bytes)
        {
            PortfolioData data;
            using (var stream = new MemoryStream(bytes))
                data = (PortfolioData)new BinaryFormatter { Binder = new PortfolioBinder() }.Deserialize(stream);
            // Data with no strategies still loads one default strategy, as Reset does.
            strategies.Load(data.Strategies.Count > 0 ? data.Strategies : new List<PortfolioStrategy> { new PortfolioStrategy("Strategy 1", Engine.Brokers[0]) });
            properties.CopyFrom(data.Properties);
            dataRange.CopyFrom(data.DataRange);
            // Defaults are taken as saved, so data saved with null defaults leaves null here.
            defaults = data.Defaults;
            Notify(ChangesCategory.StrategiesCollectionChanged, null);
            Notify(ChangesCategory.eChangeDefaultSymbol, null);
        }

        public void UpdateDefaultSymbolInfo(Instrument symbol)
        {
            defaults = symbol;
            Notify(ChangesCategory.eChangeDefaultSymbol, symbol);
        }

        static Instrument FromRecord(Instrument symbol, SymbolRecord record)
        {
            // Name, feed, exchange and category are overwritten from the record; the session is
            // kept unless it is empty.
            symbol.Name = record.Name;
            symbol.DataFeed = record.DataFeed;
            symbol.Exchange = record.Exchange;
            symbol.Category = (ESymbolCategory)record.Category;
            if (string.IsNullOrEmpty(symbol.SessionName))
                symbol.SessionName = record.Session;
            return symbol;
        }

        public bool FindAnyPartialSymbol(ESymbolAttributeType attribute, ref Instrument symbol)
        {
            var record = Engine.FindSymbol(symbol.Name, symbol.DataFeed);
            if (record == null)
                return false;
            symbol = FromRecord(symbol, record);
            return true;
        }

        public bool GetOrAddSymbol(string name, string dataFeed, ref Instrument symbol)
        {
            // The name reads as "symbol;exchange;category" with the last two optional; e.g.
            // "ABC;XYZ" uses exchange XYZ and keeps the symbol's category. A blank first part
            // returns false and leaves symbol unchanged.
            var parts = (name ?? "").Split(';');
            if (string.IsNullOrWhiteSpace(parts[0]))
                return false;
            var category = parts.Length > 2 ? ResourceUtils.ToSymbolCategory(parts[2]) : symbol.Category;
            // The dictionary is searched first and a record added only when missing, so an
            // existing record keeps its own exchange and category.
            var record = Engine.FindSymbol(parts[0], dataFeed) ?? Engine.AddSymbol(parts[0], dataFeed, parts.Length > 1 ? parts[1] : symbol.Exchange, (int)category);
            symbol = FromRecord(symbol, record);
            return true;
        }

        public void Check_session_type(ref Instrument symbol)
        {
            if (string.IsNullOrEmpty(symbol.SessionName))
                symbol.SessionName = Engine.DefaultSession;
        }

        public void Show_format_symbol_dialog(Instrument symbol, ESelectSymbolStartPage page)
        {
            Engine.ShowFormatSymbolDialog(symbol.ToString());
        }

        public bool BTCacheExist(ref DateTime time)
        {
            // time is written only when a cache exists; on false it keeps the caller's value.
            if (Engine.CacheTime == null)
                return false;
            time = Engine.CacheTime.Value;
            return true;
        }

        public void ClearBTCache() { Engine.ClearCache(); }

        /// <summary>Valid: empty, or in the symbol dictionary. Incompatible: a bars-back range on bars that do not break on sessions.</summary>
        internal SymbolAttributes Attributes(Instrument symbol)
        {
            // A bars-back range is the Last interval type measured in bars.
            bool barsBack = dataRange.IntervalType == IntervalType.Last && dataRange.BackInterval.BT == SBackInterval.BackType.Bars;
            // The third flag is passed as false in every case.
            return new SymbolAttributes(symbol.Empty || Engine.FindSymbol(symbol.Name, symbol.DataFeed) != null,
                !symbol.Empty && barsBack && !symbol.BreakOnSession, false);
        }

        #endregion

        #region Resolution plug-ins

        public ChartTypeInfo[] ChartTypes
        {
            // PluginInfo repeats the chart type's name.
            get { return Engine.ChartTypes.Select(t => new ChartTypeInfo { Id = t.Id, Name = t.Name, Guid = t.Guid, PluginInfo = t.Name }).ToArray(); }
        }

        /// <summary>Only plug-ins have native parameters, and none is installed.</summary>
        public string GetNativeFormatParameters(object parameters) { return string.Empty; }

        #endregion

        #region Runs and commands

        /// <summary>
        /// Throws KeyNotFoundException for an id not registered in the constructor.
        /// </summary>
        public ICommand GetCommand(CommandID id) { return commands[id]; }

        void AddCommand(CommandID id, Func<bool> canDo, Action action)
        {
            // Registering an id twice throws ArgumentException.
            commands.Add(id, new PortfolioCommand(canDo, action));
        }

        void AddReportCommand(CommandID id, ReportKind kind)
        {
            AddCommand(id, () => Engine.Reports.ContainsKey(kind), () => Engine.ShowReport(kind));
        }

        /// <summary>
        /// Evaluated lazily, so each use sees the current Enabled flags.
        /// </summary>
        IEnumerable<PortfolioStrategy> EnabledStrategies { get { return strategies.Where(s => s.Enabled).Cast<PortfolioStrategy>(); } }

        /// <summary>A run needs the sign-in, no real-time run on, and a tradeable symbol in an enabled strategy.</summary>
        bool CanRun()
        {
            // Column 0 of a symbol row is the tradeable symbol; one non-empty one in any enabled
            // strategy is enough.
            return IsAutorized && Engine.Running == null && EnabledStrategies.Any(s => s.SymbolRows.Any(r => !r[0].Empty));
        }

        /// <summary>
        /// Rows with informational symbols but no tradeable one are erroneous: they are reported
        /// (ErroneousRowsChanged) and the run is refused. A clean check clears the report.
        /// </summary>
        internal bool CheckRows()
        {
            var rows = new List<GridRangeOwned>();
            for (int i = 0; i < strategies.Count; i++)
            {
                var strategy = (PortfolioStrategy)strategies[i];
                if (!strategy.Enabled)
                    continue;
                var symbolRows = strategy.SymbolRows;
                // A row is erroneous when column 0 is empty but another column holds a symbol; the
                // marked range spans the whole row, columns 0 to SymbolsGrid.Columns - 1. Disabled
                // strategies are skipped, but i still counts them, so the index is the strategy's
                // position.
                for (int r = 0; r < symbolRows.Count; r++)
                    if (symbolRows[r][0].Empty && symbolRows[r].Any(s => !s.Empty))
                        rows.Add(new GridRangeOwned(i, new GridRange(new GridRC(r, 0), new GridRC(r, SymbolsGrid.Columns - 1))));
            }
            // null rather than an empty list tells the views there is nothing to mark.
            Notify(ChangesCategory.ErroneousRowsChanged, rows.Count == 0 ? null : rows);
            return rows.Count == 0;
        }

        void Run(RunKind kind)
        {
            if (!CheckRows())
                return;
            // The cache preference is read at each run, so a change takes effect on the next one.
            Engine.UseCache = RegistryUtils.IsUseBTSymbolCache();
            // Instruments are rows with a tradeable symbol; e.g. two enabled strategies with 3 and
            // 2 such rows give "BackTest: 2 strategies, 5 instruments, ..." as the description.
            var symbols = EnabledStrategies.SelectMany(s => s.SymbolRows).Count(r => !r[0].Empty);
            Engine.Run(kind, string.Format("{0}: {1} strategies, {2} instruments, {3}", kind, EnabledStrategies.Count(), symbols, dataRange.IntervalType));
        }

        /// <summary>
        /// Anything but RealTime maps to auto-trading mode; OnRunStarted returns before calling
        /// this for back-tests and optimisations.
        /// </summary>
        static Mode ModeOf(RunKind kind) { return kind == RunKind.RealTime ? Mode.eModeRT : Mode.eModeAT; }

        void OnRunStarted(RunKind kind)
        {
            if (kind == RunKind.BackTest || kind == RunKind.Optimization)
            {
                // Back-tests and optimisations leave the mode as it is and only raise StartTest.
                environment.EventsGenerators.GetGenerator(EventsID.StartTest).Generate(kind);
                return;
            }
            var mode = ModeOf(kind);
            // Setting CurrentMode raises SetCurrentMode before the three notifications below.
            environment.CurrentMode = mode;
            Notify(ChangesCategory.eModeChanged, mode);
            Notify(ChangesCategory.SwitchRTModeOn, mode);
            Notify(ChangesCategory.CategorySwitchRTModeOn, mode);
        }

        void OnRunStopped(RunKind kind)
        {
            if (kind == RunKind.BackTest || kind == RunKind.Optimization)
            {
                environment.EventsGenerators.GetGenerator(EventsID.StopTest).Generate(kind);
                // Generate does not go through Notify, so the commands are refreshed here to bring
                // the run and report commands up to date.
                RefreshCommands();
                return;
            }
            // Ending a real-time or auto-trading run returns to back-test mode.
            environment.CurrentMode = Mode.eModeBackTest;
            Notify(ChangesCategory.eModeToDefault, null);
            Notify(ChangesCategory.SwitchRTModeOff, null);
            Notify(ChangesCategory.CategorySwitchRTModeOff, null);
        }

        #endregion

        public void Dispose()
        {
            Engine.Stop();
        }

        /// <summary>
        /// The saved shape of a portfolio; renaming or retyping these fields changes what
        /// BinaryFormatter writes and can keep saved data from loading.
        /// </summary>
        [Serializable]
        class PortfolioData
        {
            public List<PortfolioStrategy> Strategies;
            public PortfolioProperties Properties;
            public SymbolsProperties DataRange;
            public Instrument Defaults;
        }

        /// <summary>Reads back only the portfolio's own types, the platform's and the framework's.</summary>
        sealed class PortfolioBinder : SerializationBinder
        {
            /// <summary>
            /// Allowed assemblies: this one, the one defining Resolution, and the core library that
            /// defines object.
            /// </summary>
            static readonly System.Reflection.Assembly[] allowed = { typeof(PortfolioManager).Assembly, typeof(Resolution).Assembly, typeof(object).Assembly };

            static bool Allowed(Type type)
            {
                // Arrays are judged by element type, generic types by their own assembly and every
                // type argument; e.g. List<int> passes because both come from the core library.
                if (type.IsArray)
                    return Allowed(type.GetElementType());
                return allowed.Contains(type.Assembly) && type.GetGenericArguments().All(Allowed);
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // An assembly-qualified name that cannot be resolved gives null and is refused
                // just like a type outside the allowed assemblies.
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !Allowed(type))
                    throw new SerializationException(typeName);
                return type;
            }
        }
    }
}
