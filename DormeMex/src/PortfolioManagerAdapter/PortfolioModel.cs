/*
 * Holds a portfolio in memory behind the adapter interfaces: a list of strategies, each with a
 * grid of symbols and a list of signals, plus portfolio and symbol settings, commands and a
 * snapshot used during a real-time run. An edit goes to the child object, which looks up its
 * strategy's position in the owning manager's list and reports the change through the manager's
 * Notify or NotifyGrid. A strategy with no owner has position -1 and reports nothing. Strategies,
 * grids and signals serialize as one graph without the owner link, so StrategyList sets the owner
 * whenever it loads or inserts a strategy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using PMAdapterInterface;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;

namespace PortfolioManagerAdapter
{
    /// <summary>
    /// Ordered strategies of one manager; each insertion, removal and move here is announced as
    /// StrategiesCollectionChanged with the indexes it touched.
    /// </summary>
    class StrategyList : IPortfolioStrategies
    {
        readonly PortfolioManager owner;
        readonly List<PortfolioStrategy> items = new List<PortfolioStrategy>();

        internal StrategyList(PortfolioManager owner)
        {
            this.owner = owner;
        }

        public int Count { get { return items.Count; } }
        public IPortfolioStrategy this[int index] { get { return items[index]; } }

        internal int IndexOf(PortfolioStrategy strategy) { return items.IndexOf(strategy); }

        /// <summary>
        /// Replaces the contents without sending any notification; each strategy gets its owner
        /// here because the owner link is not serialized.
        /// </summary>
        internal void Load(IEnumerable<PortfolioStrategy> strategies)
        {
            items.Clear();
            foreach (var strategy in strategies)
            {
                strategy.Owner = owner;
                items.Add(strategy);
            }
        }

        public IPortfolioStrategy AddStrategy(string name) { return InsertStrategy(items.Count, name); }

        /// <summary>
        /// The new strategy takes the engine's first broker, so the engine must offer at least one
        /// broker; the name passes through UniqueName first.
        /// </summary>
        public IPortfolioStrategy InsertStrategy(int index, string name)
        {
            return Insert(index, new PortfolioStrategy(UniqueName(name), owner.Engine.Brokers[0]));
        }

        /// <summary>
        /// The copy is a serialized round trip of the original, placed right after it. Its name is
        /// always taken by the original, so it gets a suffix: cloning "Alpha" gives "Alpha 1", and
        /// cloning "Alpha 1" gives "Alpha 1 1".
        /// </summary>
        public IPortfolioStrategy Clone(int index)
        {
            var copy = items[index].Copy();
            copy.Rename(UniqueName(copy.Name));
            return Insert(index + 1, copy);
        }

        IPortfolioStrategy Insert(int index, PortfolioStrategy strategy)
        {
            // The owner is set before the insert, so the new strategy's Index and its later
            // notifications resolve against this list.
            strategy.Owner = owner;
            items.Insert(index, strategy);
            owner.Notify(ChangesCategory.StrategiesCollectionChanged, new StrategyChangeInfo(ChangeType.Inserted, index, index));
            return strategy;
        }

        public void Remove(int[] indexes)
        {
            // Duplicate indexes are dropped and the rest are handled from highest to lowest, so
            // each removal leaves the lower indexes still pointing at the intended strategies.
            foreach (var index in indexes.Distinct().OrderByDescending(i => i))
            {
                // Remove never takes the last strategy: once one is left the loop stops and any
                // lower indexes still queued are ignored. With two strategies and indexes {0, 1},
                // only index 1 goes.
                if (items.Count == 1)
                    break;
                items.RemoveAt(index);
                owner.Notify(ChangesCategory.StrategiesCollectionChanged, new StrategyChangeInfo(ChangeType.Removed, index, index));
            }
        }

        /// <summary>
        /// to is the position in the list after the strategy has been taken out; the notification
        /// carries both positions.
        /// </summary>
        public void Move(int from, int to)
        {
            var strategy = items[from];
            items.RemoveAt(from);
            items.Insert(to, strategy);
            owner.Notify(ChangesCategory.StrategiesCollectionChanged, new StrategyChangeInfo(ChangeType.Shift, from, to));
        }

        /// <summary>The name itself when free; else the first free "name N" ("Strategy N" for no name).</summary>
        string UniqueName(string name)
        {
            // Names match with ordinal, case-sensitive string equality. With "Alpha" and "Alpha 1"
            // present, asking for "Alpha" tries "Alpha 1" and then returns "Alpha 2"; the loop
            // ends because the list is finite.
            Func<string, bool> taken = n => items.Any(s => s.Name == n);
            if (!string.IsNullOrEmpty(name) && !taken(name))
                return name;
            var stem = string.IsNullOrEmpty(name) ? "Strategy" : name;
            for (int n = 1; ; n++)
                if (!taken(stem + " " + n))
                    return stem + " " + n;
        }

        public IEnumerator<IPortfolioStrategy> GetEnumerator() { return items.Cast<IPortfolioStrategy>().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// One strategy with its name, enabled flag, broker, symbol grid and signals.
    /// </summary>
    [Serializable]
    class PortfolioStrategy : IPortfolioStrategy, IStrategyProperties
    {
        string name;
        bool enabled = true;
        string broker;
        readonly SymbolsGrid grid;
        readonly SignalList signals;
        /// <summary>
        /// Not serialized, so copies and loaded strategies start detached until StrategyList
        /// assigns an owner.
        /// </summary>
        [NonSerialized]
        PortfolioManager owner;

        public PortfolioStrategy(string name, string broker)
        {
            this.name = name;
            this.broker = broker;
            grid = new SymbolsGrid(this);
            signals = new SignalList(this);
        }

        internal PortfolioManager Owner { get { return owner; } set { owner = value; } }

        /// <summary>The strategy's position in the portfolio, -1 while it is in none.</summary>
        internal int Index { get { return owner == null ? -1 : ((StrategyList)owner.Strategies).IndexOf(this); } }

        /// <summary>
        /// Gives PortfolioAT direct access to the grid rows, including the trailing empty row.
        /// </summary>
        internal List<Instrument[]> SymbolRows { get { return grid.Rows; } }

        public ISymbolsGrid Grid { get { return grid; } }
        public ISignals Signals { get { return signals; } }
        public IStrategyProperties Properties { get { return this; } }
        /// <summary>
        /// Reads through the owner, so it throws a NullReferenceException on a detached strategy.
        /// </summary>
        public string[] Brokers { get { return owner.Engine.Brokers; } }

        public string Name
        {
            get { return name; }
            set
            {
                // Each setter returns early on an unchanged value, so repeated assignments send
                // nothing; a name change also sends StrategyNameChanged, while Enabled and Broker
                // only refresh the grid.
                if (value == name)
                    return;
                name = value;
                Changed(true);
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (value == enabled)
                    return;
                enabled = value;
                Changed(false);
            }
        }

        public string Broker
        {
            get { return broker; }
            set
            {
                if (value == broker)
                    return;
                broker = value;
                Changed(false);
            }
        }

        /// <summary>
        /// Changes the name without notifying; Clone uses it while the copy is still detached, so
        /// there is no one to notify.
        /// </summary>
        internal void Rename(string newName) { name = newName; }

        /// <summary>The grid redraws the strategy's name, the tree its whole branch.</summary>
        void Changed(bool nameChanged)
        {
            // Index searches the owner's list on every call; a detached strategy skips both
            // notifications.
            int index = Index;
            if (index < 0)
                return;
            if (nameChanged)
                owner.Notify(ChangesCategory.StrategyNameChanged, new StrategyChangeInfo(ChangeType.RefreshRange, index, index));
            owner.Notify(ChangesCategory.PortfolioStrategyGridValues, new GridRangeOwnedChanging(index, GridRange.Start, ChangeType.RefreshRange));
        }

        internal PortfolioStrategy Copy()
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                // The grid and signal list point back to this strategy, and the formatter rebuilds
                // that graph, so the copy's grid and signals refer to the copy. The owner field is
                // skipped, leaving the copy detached.
                formatter.Serialize(stream, this);
                stream.Position = 0;
                return (PortfolioStrategy)formatter.Deserialize(stream);
            }
        }
    }

    /// <summary>
    /// Symbols of one strategy in rows of fixed width, kept with exactly one empty row at the end
    /// for the editor to type into; empty rows in the middle may remain.
    /// </summary>
    [Serializable]
    class SymbolsGrid : ISymbolsGrid, ISymbolsGridStrings, ISymbolsGridSymbols, IGridCells<SymbolAttributes>
    {
        internal const int Columns = 10;

        /// <summary>
        /// Starts with the single empty row the layout requires; the list is serialized with the
        /// strategy.
        /// </summary>
        internal readonly List<Instrument[]> Rows = new List<Instrument[]> { new Instrument[Columns] };
        readonly PortfolioStrategy strategy;

        public SymbolsGrid(PortfolioStrategy strategy)
        {
            this.strategy = strategy;
        }

        public int RowCount { get { return Rows.Count; } }
        public int ColumnCount { get { return Columns; } }
        public ISymbolsGridStrings Strings { get { return this; } }
        public ISymbolsGridSymbols Symbols { get { return this; } }
        public IGridCells<SymbolAttributes> Attributes { get { return this; } }

        /// <summary>
        /// Rows past the end read as default(Instrument), the value a fresh row also holds; the
        /// column is not range-checked, so a column of 10 or more throws.
        /// </summary>
        Instrument Get(int row, int column) { return row < Rows.Count ? Rows[row][column] : default(Instrument); }

        /// <summary>
        /// A detached strategy gets fixed attributes; otherwise the manager decides them per
        /// instrument.
        /// </summary>
        SymbolAttributes GetAttributes(int row, int column)
        {
            return strategy.Owner == null ? new SymbolAttributes(true, false, false) : strategy.Owner.Attributes(Get(row, column));
        }

        string IGridCells<string>.this[GridRC rc] { get { return Get(rc.Row, rc.Column).ToString(); } }
        string IGridCells<string>.this[int row, int column] { get { return Get(row, column).ToString(); } }
        Instrument IGridCells<Instrument>.this[GridRC rc] { get { return Get(rc.Row, rc.Column); } }
        Instrument IGridCells<Instrument>.this[int row, int column] { get { return Get(row, column); } }
        SymbolAttributes IGridCells<SymbolAttributes>.this[GridRC rc] { get { return GetAttributes(rc.Row, rc.Column); } }
        SymbolAttributes IGridCells<SymbolAttributes>.this[int row, int column] { get { return GetAttributes(row, column); } }

        Instrument ISymbolsGridSymbols.this[GridRC rc]
        {
            get { return Get(rc.Row, rc.Column); }
            set { Set(rc.Row, rc.Column, value); }
        }

        Instrument ISymbolsGridSymbols.this[int row, int column]
        {
            get { return Get(row, column); }
            set { Set(row, column, value); }
        }

        void Set(int row, int column, Instrument value)
        {
            // The count before the change picks the notification. Rows are added until the index
            // exists, so writing to row 5 of a two-row grid first grows it to six rows.
            int count = Rows.Count;
            while (Rows.Count <= row)
                Rows.Add(new Instrument[Columns]);
            Rows[row][column] = value;
            Normalize();
            // An unchanged row count redraws only the one cell. Otherwise rows from the changed
            // one down are reported: with rows [A, empty], filling row 1 column 0 makes Normalize
            // append a row, 2 becomes 3, giving AddRange from row 1; clearing that cell again
            // trims back to 2, giving RemoveRange from row 1.
            if (Rows.Count == count)
                Notify(new GridRange(new GridRC(row, column), new GridRC(row, column)), ChangeType.RefreshRange);
            else
                Notify(From(Math.Min(row, Rows.Count - 1)), Rows.Count > count ? ChangeType.AddRange : ChangeType.RemoveRange);
        }

        static bool IsEmpty(Instrument[] row) { return row.All(s => s.Empty); }

        /// <summary>Exactly one empty row at the end.</summary>
        void Normalize()
        {
            // Trailing empty rows are dropped while the row before them is also empty, never below
            // one row; then an empty row is appended if the last one holds a symbol.
            while (Rows.Count > 1 && IsEmpty(Rows[Rows.Count - 1]) && IsEmpty(Rows[Rows.Count - 2]))
                Rows.RemoveAt(Rows.Count - 1);
            if (!IsEmpty(Rows[Rows.Count - 1]))
                Rows.Add(new Instrument[Columns]);
        }

        /// <summary>
        /// A range starting at the first cell of the row, used for changes that shift that row and
        /// every row below it.
        /// </summary>
        static GridRange From(int row) { return new GridRange(new GridRC(row, 0), new GridRC(-1, -1)); }

        public void InsertSymbolRow(int row)
        {
            // The index is capped at the trailing empty row, so a new row never goes past it.
            row = Math.Min(row, Rows.Count - 1);
            Rows.Insert(row, new Instrument[Columns]);
            Normalize();
            Notify(From(row), ChangeType.AddRange);
        }

        public void DeleteSymbolRow(int row)
        {
            // Negative indexes and the trailing empty row are ignored, so the grid keeps its last
            // empty row.
            if (row < 0 || row >= Rows.Count - 1)
                return;
            Rows.RemoveAt(row);
            Normalize();
            Notify(From(row), ChangeType.RemoveRange);
        }

        public void MoveSymbolRow(int from, int to)
        {
            // Neither end may be the trailing empty row, so it stays last and no Normalize is
            // needed.
            if (from >= Rows.Count - 1 || to >= Rows.Count - 1)
                return;
            var row = Rows[from];
            Rows.RemoveAt(from);
            Rows.Insert(to, row);
            Notify(From(Math.Min(from, to)), ChangeType.MoveRange);
        }

        public void ClearSymbolRows()
        {
            // Back to the single empty row; the whole grid is reported removed from row 0.
            Rows.Clear();
            Rows.Add(new Instrument[Columns]);
            Notify(From(0), ChangeType.RemoveRange);
        }

        void Notify(GridRange range, ChangeType type)
        {
            // A detached strategy's grid changes without any notification.
            int index = strategy.Index;
            if (index >= 0)
                strategy.Owner.NotifyGrid(index, range, type);
        }
    }

    /// <summary>
    /// Signals of one strategy in order; each change goes to the manager under its own category and
    /// again as UmlNameChanged.
    /// </summary>
    [Serializable]
    class SignalList : ISignals
    {
        readonly List<Signal> items = new List<Signal>();
        readonly PortfolioStrategy strategy;

        public SignalList(PortfolioStrategy strategy)
        {
            this.strategy = strategy;
        }

        internal PortfolioStrategy Strategy { get { return strategy; } }

        public int Count { get { return items.Count; } }
        public ISignal this[int index] { get { return items[index]; } }

        public ISignal Add(string name, IEnumerable<KeyValuePair<string, string>> inputs)
        {
            // Null inputs become an empty list, giving a signal with no inputs; the new signal is
            // announced at the last index.
            var signal = new Signal(this, name, inputs ?? new KeyValuePair<string, string>[0]);
            items.Add(signal);
            Changed(ChangesCategory.SignalsCollectionChanged, items.Count - 1, ChangeType.Inserted);
            return signal;
        }

        public void Remove(int index)
        {
            items.RemoveAt(index);
            Changed(ChangesCategory.SignalsCollectionChanged, index, ChangeType.Removed);
        }

        public void Move(int from, int to)
        {
            var signal = items[from];
            items.RemoveAt(from);
            items.Insert(to, signal);
            // Only the lower of the two positions is sent, with Shift.
            Changed(ChangesCategory.SignalsCollectionChanged, Math.Min(from, to), ChangeType.Shift);
        }

        internal int IndexOf(Signal signal) { return items.IndexOf(signal); }

        /// <summary>The tree redraws the strategy's signals, the grid the strategy's header (it lists them).</summary>
        internal void Changed(ChangesCategory category, int signal, ChangeType type)
        {
            int index = strategy.Index;
            if (index < 0)
                return;
            // Both notifications share one info object holding the strategy's index and the
            // signal's index.
            var info = new SignalChangeInfo(type, new SignalIdOwned(index, signal));
            strategy.Owner.Notify(category, info);
            strategy.Owner.Notify(ChangesCategory.UmlNameChanged, info);
        }

        public IEnumerator<ISignal> GetEnumerator() { return items.Cast<ISignal>().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// One signal with its inputs kept as parallel name and value lists in the given order.
    /// </summary>
    [Serializable]
    class Signal : ISignal
    {
        readonly SignalList list;
        readonly List<string> inputNames, inputValues;
        bool enabled = true;

        public Signal(SignalList list, string name, IEnumerable<KeyValuePair<string, string>> inputs)
        {
            this.list = list;
            Name = name;
            // inputs is enumerated twice, once for the names and once for the values.
            inputNames = inputs.Select(i => i.Key).ToList();
            inputValues = inputs.Select(i => i.Value).ToList();
        }

        public string Name { get; private set; }
        public uint InputsCount { get { return (uint)inputNames.Count; } }
        public string InputName(uint index) { return inputNames[(int)index]; }
        public string InputValue(uint index) { return inputValues[(int)index]; }

        /// <summary>
        /// Values may change at any time, also during a real-time run; the notification targets
        /// this signal's input list.
        /// </summary>
        public void SetInputValue(uint index, string value)
        {
            inputValues[(int)index] = value;
            list.Changed(ChangesCategory.SignalInputsListChanged, list.IndexOf(this), ChangeType.RefreshRange);
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                var owner = list.Strategy.Owner;
                // The real-time check comes before the equality check, so during a run even
                // assigning the current value throws. A signal whose strategy is detached is never
                // blocked.
                if (owner != null && owner.IsRealTime)
                    throw new InvalidOperationException("Signals cannot be switched during a real-time run.");
                if (value == enabled)
                    return;
                enabled = value;
                list.Changed(ChangesCategory.SignalsCollectionChanged, list.IndexOf(this), ChangeType.RefreshRange);
            }
        }
    }

    /// <summary>
    /// Portfolio-wide money settings with their starting values; the two loss-rule objects and the
    /// currency object stay the same for the instance's life.
    /// </summary>
    [Serializable]
    class PortfolioProperties : IPortfolioProperties
    {
        readonly CurrencySetting currency = new CurrencySetting();

        public CurrencySetting Currency { get { return currency; } }
        public double InitialCapital { get; set; } = 100000;
        public double TotalPositionSize { get; set; } = 100;
        public double PositionSize { get; set; } = 10;
        public double InterestRate { get; set; }
        public double MinAcceptRateReturn { get; set; }
        public uint RiskAversion { get; set; } = 3;
        public uint StdDevCount { get; set; } = 1;
        public PotentialLossRules MarginPerCtrct { get; } = new PotentialLossRules();
        public PotentialLossRules PotentialLossPerCtrct { get; } = new PotentialLossRules();

        /// <summary>Takes the other's values; the currency object stays, so its subscribers hear the change.</summary>
        internal void CopyFrom(PortfolioProperties other)
        {
            InitialCapital = other.InitialCapital;
            TotalPositionSize = other.TotalPositionSize;
            PositionSize = other.PositionSize;
            InterestRate = other.InterestRate;
            MinAcceptRateReturn = other.MinAcceptRateReturn;
            RiskAversion = other.RiskAversion;
            StdDevCount = other.StdDevCount;
            // The rule objects cannot be replaced, so their contents are copied instead.
            Copy(MarginPerCtrct, other.MarginPerCtrct);
            Copy(PotentialLossPerCtrct, other.PotentialLossPerCtrct);
            currency.Value = other.currency.Value;
        }

        static void Copy(PotentialLossRules to, PotentialLossRules from)
        {
            to.Mode = from.Mode;
            // Every value of the mode enum is copied, not only the active mode.
            foreach (PotentialLossRules.EPotLossPerCntrctMode mode in Enum.GetValues(typeof(PotentialLossRules.EPotLossPerCntrctMode)))
                to.SetValue(mode, from.GetValue(mode));
        }
    }

    [Serializable]
    class SymbolsProperties : ISymbolsProperties
    {
        public IntervalType IntervalType { get; set; } = IntervalType.Last;
        /// <summary>
        /// Defaults are fixed at construction from the current date: 300 bars back from today, and
        /// a date range from one year ago to today.
        /// </summary>
        public SBackInterval BackInterval { get; set; } = new SBackInterval(SBackInterval.BackType.Bars, DateTime.Today, 300);
        public SDateInterval DateInterval { get; set; } = new SDateInterval(DateTime.Today.AddYears(-1), DateTime.Today);
        public TimeZoneMode TimeZone { get; set; }
        public ReloadType ReloadIntervalType { get; set; }
        public bool AnchorBackInterval { get; set; }
        public bool AnchorDateInterval { get; set; }
        public DataServerMode ServerMode { get; set; } = DataServerMode.BT_Live;

        /// <summary>
        /// Takes all eight settings of the other object, assigning the interval values as they are.
        /// </summary>
        internal void CopyFrom(SymbolsProperties other)
        {
            IntervalType = other.IntervalType;
            BackInterval = other.BackInterval;
            DateInterval = other.DateInterval;
            TimeZone = other.TimeZone;
            ReloadIntervalType = other.ReloadIntervalType;
            AnchorBackInterval = other.AnchorBackInterval;
            AnchorDateInterval = other.AnchorDateInterval;
            ServerMode = other.ServerMode;
        }
    }

    /// <summary>
    /// A command whose enabled state comes from a callback and is cached between checks.
    /// </summary>
    class PortfolioCommand : ICommand
    {
        readonly Func<bool> canDo;
        readonly Action action;
        /// <summary>
        /// Null until the callback has been asked for the first time.
        /// </summary>
        bool? enabled;

        public PortfolioCommand(Func<bool> canDo, Action action)
        {
            this.canDo = canDo;
            this.action = action;
        }

        public event Action<object> Changed;

        /// <summary>
        /// Asks the callback only on the first call; later calls return the cached value until
        /// Refresh or GetIsEnabled(true) updates it.
        /// </summary>
        public bool GetIsEnabled() { return GetIsEnabled(enabled == null); }

        public bool GetIsEnabled(bool update)
        {
            if (update)
                enabled = canDo();
            return enabled.Value;
        }

        internal void Refresh()
        {
            var was = enabled;
            enabled = canDo();
            // Raises Changed only when the value differs; a Refresh on a command never checked
            // before always raises it, since null differs from either result.
            if (was != enabled)
                Changed?.Invoke(null);
        }

        public void Do()
        {
            // The callback is asked again right before running, so a stale cached value cannot let
            // a disabled command run.
            if (!GetIsEnabled(true))
                throw new InvalidOperationException("Command not enabled!");
            action();
        }

        /// <summary>
        /// The data and the id are ignored; both run the same action.
        /// </summary>
        public void Do(object data) { Do(); }

        public void DoCmdID(int cmdID) { Do(); }
    }

    /// <summary>
    /// A real-time run as the chart sees it: the enabled strategies, each with one instance per
    /// tradeable symbol. The engine stand-in trades nothing, so profits stay 0.
    /// </summary>
    class PortfolioAT : List<IStrategyAT>, IPortfolioAT
    {
        /// <summary>
        /// Built from the manager's state at construction; later edits to strategies do not change
        /// it.
        /// </summary>
        public PortfolioAT(PortfolioManager manager)
        {
            InitialCapital = manager.PortfolioProperties.InitialCapital;
            // Only enabled strategies take part, each with one child per grid row whose first cell
            // holds a symbol, named by that symbol; rows with symbols only in other columns, and
            // the trailing empty row, are left out.
            foreach (PortfolioStrategy strategy in manager.Strategies.Where(s => s.Enabled))
                Add(new StrategyAT(strategy.Name, strategy.SymbolRows.Where(r => !r[0].Empty).Select(r => new StrategyAT(r[0].ToString()))));
        }

        public double InitialCapital { get; private set; }
    }

    class StrategyAT : IStrategyAT
    {
        /// <summary>
        /// Children of this run entry; an entry created without instances has none.
        /// </summary>
        readonly StrategiesAT instances = new StrategiesAT();

        public StrategyAT(string name, IEnumerable<IStrategyAT> instances = null)
        {
            Name = name;
            if (instances != null)
                this.instances.AddRange(instances);
        }

        public string Name { get; private set; }
        /// <summary>
        /// Sums over the children, so a strategy's totals are those of its symbol children, and a
        /// symbol child with no children reports 0.
        /// </summary>
        public double NetProfit { get { return instances.Sum(i => i.NetProfit); } }
        public double OpenPL { get { return instances.Sum(i => i.OpenPL); } }
        public IStrategiesAT Strategies { get { return instances; } }
    }

    class StrategiesAT : List<IStrategyAT>, IStrategiesAT
    {
        public event StrategiesATChanged Changed;
    }
}
