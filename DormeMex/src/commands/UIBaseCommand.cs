using System;
using System.Collections.Generic;
using System.Linq;
using DormeMex.Common;
using PMAdapterInterface;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;

namespace DormeMex.commands
{
    /// <summary>
    /// Sent with WorkspaceLoadedEvent once a workspace is created or loaded; IsLoaded true means it
    /// holds no unsaved change.
    /// </summary>
    public class WSPEventInfo
    {
        public WSPEventInfo(bool isLoaded)
        {
            IsLoaded = isLoaded;
        }

        public bool IsLoaded { get; private set; }
    }

    /// <summary>
    /// What every command works on: the environment with its selection, the portfolio, the main
    /// window's services and the factory that made it.
    /// </summary>
    class UICommandContext
    {
        public UICommandContext(IUIEnvironment _uiEnvironment, UICommandsFactory _factory)
        {
            UIEnvironment = _uiEnvironment;
            Environment = (PortfolioCommon.Environment)_uiEnvironment.Environment;
            UICommandFactory = _factory;
        }

        public IUIEnvironment UIEnvironment { get; private set; }
        public PortfolioCommon.Environment Environment { get; private set; }
        public IPortfolioManager PortfolioManager { get { return Environment.PortfolioManager; } }
        public IWorkspaceManager WorkspaceManager { get { return UIEnvironment.WorkspaceManager; } }
        public UICommandsFactory UICommandFactory { get; private set; }
    }

    /// <summary>
    /// A menu, toolbar or hot key command. The enabled state is kept in m_enabled and worked out
    /// anew (UpdateStateEnabled) when the selection changes, when a category given to
    /// AddChangeCategory is notified, on GetIsEnabled(true) and on the factory's Refresh; Changed
    /// is raised when it flips. Commands that take no command id throw NotImplementedException
    /// from DoCmdID, and the menus then call Do.
    /// </summary>
    abstract class UIBaseCommand : ICommand
    {
        protected readonly UICommandID id;
        protected bool m_enabled;
        protected readonly IEnvironment m_environment;

        public event Action<object> Changed;

        protected UIBaseCommand(UICommandID _id, UICommandContext _context)
        {
            id = _id;
            UICmdContext = _context;
            m_environment = _context.Environment;
            AddChangeCategory(ChangesCategory.SelectionCurrentStrategyChanged);
        }

        public UICommandID ID { get { return id; } }
        protected UICommandContext UICmdContext { get; private set; }
        protected IUIEnvironment UIEnvironment { get { return UICmdContext.UIEnvironment; } }
        protected PortfolioCommon.Environment Env { get { return UICmdContext.Environment; } }
        protected IPortfolioManager PM { get { return UICmdContext.PortfolioManager; } }

        protected void AddChangeCategory(ChangesCategory _category)
        {
            m_environment.ChangesNotifier.Subscribe(_category, data => Refresh());
        }

        internal void Refresh()
        {
            bool was = m_enabled;
            m_enabled = UpdateStateEnabled();
            if (was != m_enabled)
                Changed?.Invoke(this);
        }

        protected virtual bool UpdateStateEnabled()
        {
            return m_enabled;
        }

        public bool GetIsEnabled()
        {
            return m_enabled;
        }

        public bool GetIsEnabled(bool update)
        {
            if (update)
                m_enabled = UpdateStateEnabled();
            return m_enabled;
        }

        public virtual void Do()
        {
            throw new NotImplementedException(string.Format("Command \"{0}\" not implemented", id));
        }

        public virtual void Do(object _data)
        {
            Do();
        }

        public virtual void DoCmdID(int cmdID)
        {
            throw new NotImplementedException(string.Format("Command \"{0}\" takes no command id", id));
        }

        public virtual void DoCmdID(int cmdID, object _data)
        {
            Do(_data);
        }
    }

    /// <summary>
    /// Disabled until the licence server accepts the user (IPortfolioManager.IsAutorized).
    /// </summary>
    abstract class DisabledForNotAutorizedCommand : UIBaseCommand
    {
        protected DisabledForNotAutorizedCommand(UICommandID _id, UICommandContext _context) : base(_id, _context) { }

        protected override bool UpdateStateEnabled()
        {
            return PM.IsAutorized;
        }
    }

    /// <summary>
    /// Portfolio edits: disabled without the sign-in and during a real-time or auto-trading run.
    /// </summary>
    abstract class DisabledForATRTModeCommand : DisabledForNotAutorizedCommand
    {
        protected DisabledForATRTModeCommand(UICommandID _id, UICommandContext _context) : base(_id, _context) { }

        protected override bool UpdateStateEnabled()
        {
            return base.UpdateStateEnabled() && !m_environment.IsCurrentModeATorRT;
        }
    }

    /// <summary>
    /// Base of the strategy, instrument and signal commands: the environment's selection read as
    /// portfolio cells, and the copies the copy commands leave in the factory's clipboard.
    /// </summary>
    abstract class PortfolioEditCommand : DisabledForATRTModeCommand
    {
        protected PortfolioEditCommand(UICommandID _id, UICommandContext _context) : base(_id, _context)
        {
            AddChangeCategory(ChangesCategory.CurrentSymbols);
            AddChangeCategory(ChangesCategory.StrategiesCollectionChanged);
            AddChangeCategory(ChangesCategory.GridChanged);
            AddChangeCategory(ChangesCategory.SignalsCollectionChanged);
        }

        /// <summary>Copy commands only read, so they stay on during a run.</summary>
        protected abstract bool IsCopy { get; }

        protected override bool UpdateStateEnabled()
        {
            return (IsCopy ? PM.IsAutorized : base.UpdateStateEnabled()) && CanDo();
        }

        protected abstract bool CanDo();

        /// <summary>A command that is not enabled does nothing.</summary>
        public sealed override void Do()
        {
            Do(null);
        }

        /// <summary>data: the tree node a context menu was opened on, or a file path.</summary>
        public sealed override void Do(object _data)
        {
            if (GetIsEnabled(true))
                Run(_data);
        }

        protected abstract void Run(object _data);

        protected object Clipboard
        {
            get { return UICmdContext.UICommandFactory.Clipboard; }
            set
            {
                UICmdContext.UICommandFactory.Clipboard = value;
                UICmdContext.UICommandFactory.Refresh();
            }
        }

        protected IPortfolioStrategies Strategies { get { return PM.Strategies; } }

        /// <summary>Selected ranges clipped to their grids (a To.Row of -1 runs to the last row).</summary>
        protected IEnumerable<GridRangeOwned> SelectedRanges
        {
            get
            {
                foreach (var r in Env.CurrentSymbols)
                {
                    if (r.ID < 0 || r.ID >= Strategies.Count)
                        continue;
                    var grid = Strategies[r.ID].Grid;
                    int toRow = r.Range.IsSemiOpen ? grid.RowCount - 1 : Math.Min(r.Range.To.Row, grid.RowCount - 1);
                    int toCol = r.Range.To.Column < 0 ? grid.ColumnCount - 1 : Math.Min(r.Range.To.Column, grid.ColumnCount - 1);
                    if (r.Range.From.Row <= toRow)
                        yield return new GridRangeOwned(r.ID, new GridRange(r.Range.From, new GridRC(toRow, toCol)));
                }
            }
        }

        protected IEnumerable<GridRangeOwned> SelectedCells
        {
            get
            {
                return SelectedRanges.SelectMany(r =>
                    from row in Enumerable.Range(r.Range.From.Row, r.Range.To.Row - r.Range.From.Row + 1)
                    from col in Enumerable.Range(r.Range.From.Column, r.Range.To.Column - r.Range.From.Column + 1)
                    select Cell(r.ID, row, col));
            }
        }

        /// <summary>Rows of the selection that hold a tradeable instrument, by strategy.</summary>
        protected IEnumerable<IGrouping<int, int>> SelectedTrRows
        {
            get
            {
                return SelectedRanges.SelectMany(r => Enumerable.Range(r.Range.From.Row, r.Range.To.Row - r.Range.From.Row + 1)
                        .Where(row => !Symbol(Cell(r.ID, row, 0)).Empty).Select(row => new { r.ID, row }))
                    .Distinct().GroupBy(c => c.ID, c => c.row);
            }
        }

        protected static GridRangeOwned Cell(int strategy, int row, int column)
        {
            var rc = new GridRC(row, column);
            return new GridRangeOwned(strategy, new GridRange(rc, rc));
        }

        protected Instrument Symbol(GridRangeOwned cell)
        {
            return Strategies[cell.ID].Grid.Symbols[cell.Range.From];
        }

        protected void SetSymbol(GridRangeOwned cell, Instrument value)
        {
            Strategies[cell.ID].Grid.Symbols[cell.Range.From] = value;
        }
    }

    /// <summary>A signal as the copy commands keep it.</summary>
    class SignalCopy
    {
        public string Name;
        public bool Enabled;
        public KeyValuePair<string, string>[] Inputs;

        public SignalCopy(ISignal s)
        {
            Name = s.Name;
            Enabled = s.Enabled;
            Inputs = Enumerable.Range(0, (int)s.InputsCount).Select(i => new KeyValuePair<string, string>(s.InputName((uint)i), s.InputValue((uint)i))).ToArray();
        }

        public static void AddTo(IPortfolioStrategy strategy, IEnumerable<SignalCopy> signals)
        {
            foreach (var s in signals)
                strategy.Signals.Add(s.Name, s.Inputs).Enabled = s.Enabled;
        }
    }

    /// <summary>Instrument rows as the copy commands keep them: each row as wide as the grid.</summary>
    static class SymbolRows
    {
        public static Instrument[][] Copy(ISymbolsGrid grid, IEnumerable<int> rows)
        {
            return rows.Select(r => Enumerable.Range(0, grid.ColumnCount).Select(c => grid.Symbols[r, c]).ToArray()).ToArray();
        }

        /// <summary>The rows that hold an instrument, the last (always empty) one left out.</summary>
        public static Instrument[][] CopyAll(ISymbolsGrid grid)
        {
            return Copy(grid, Enumerable.Range(0, grid.RowCount - 1));
        }

        /// <summary>Inserts the rows before row at; at the empty last row they are appended.</summary>
        public static void Insert(ISymbolsGrid grid, int at, Instrument[][] rows)
        {
            foreach (var row in rows)
            {
                if (at < grid.RowCount - 1)
                    grid.InsertSymbolRow(at);
                for (int c = 0; c < Math.Min(row.Length, grid.ColumnCount); c++)
                    if (!row[c].Empty)
                        grid.Symbols[at, c] = row[c];
                at++;
            }
        }
    }

    /// <summary>A strategy as CopyStrategy keeps it: its settings, instrument rows and signals.</summary>
    class StrategyCopy
    {
        readonly string name, broker;
        readonly bool enabled;
        readonly Instrument[][] rows;
        readonly SignalCopy[] signals;

        public StrategyCopy(IPortfolioStrategy s)
        {
            name = s.Name;
            broker = s.Properties.Broker;
            enabled = s.Enabled;
            rows = SymbolRows.CopyAll(s.Grid);
            signals = s.Signals.Select(x => new SignalCopy(x)).ToArray();
        }

        /// <summary>Inserts the copy as strategy at; a taken name gets a number.</summary>
        public void InsertInto(IPortfolioStrategies strategies, int at)
        {
            var s = strategies.InsertStrategy(at, name);
            s.Enabled = enabled;
            s.Properties.Broker = broker;
            SymbolRows.Insert(s.Grid, 0, rows);
            SignalCopy.AddTo(s, signals);
        }
    }
}

namespace MCCommand
{
    using DormeMex.Common;
    using DormeMex.commands;

    /// <summary>
    /// A front-end id bound to the portfolio manager's command of the same number (runs and
    /// reports): its state, its Changed and its action are the wrapped command's.
    /// </summary>
    class UIBaseWrapCommand : UIBaseCommand
    {
        readonly ICommand wrapped;

        public UIBaseWrapCommand(UICommandID _id, UICommandContext _context) : base(_id, _context)
        {
            wrapped = _context.PortfolioManager.Commands.GetCommand((CommandID)(int)_id);
            wrapped.Changed += data => Refresh();
        }

        protected override bool UpdateStateEnabled()
        {
            return wrapped.GetIsEnabled(true);
        }

        /// <summary>
        /// A run takes what the windows hold: Verify puts it into the portfolio first, and a wrong
        /// value stops the run with its message, as Save does. Real-time and auto trading need a
        /// data range that reaches now (DataRangeWindow.CanStartRT).
        /// </summary>
        bool CanRun()
        {
            if (id != UICommandID.BackTest && id != UICommandID.Optimize && id != UICommandID.RTBackTest && id != UICommandID.AutoTrade)
                return true;
            try
            {
                UIEnvironment.Verify();
            }
            catch (VerifyingException exc)
            {
                ProductPathInfo.ProductPathInfo.MessageBox(exc.Message);
                return false;
            }
            if (id == UICommandID.BackTest || id == UICommandID.Optimize || UIEnvironment.DataRangeWindow.CanStartRT)
                return true;
            // The text is its heading, then after '|' the advice.
            string text = id == UICommandID.RTBackTest ? DormeMex.Properties.Resources.RTNotPossibleOnHistoricalData : DormeMex.Properties.Resources.ATNotPossibleOnHistoricalData;
            ProductPathInfo.ProductPathInfo.MessageBox(text.Replace("|", System.Environment.NewLine));
            return false;
        }

        public override void Do()
        {
            if (CanRun())
                wrapped.Do();
        }

        public override void Do(object _data)
        {
            if (CanRun())
                wrapped.Do(_data);
        }

        public override void DoCmdID(int cmdID)
        {
            if (CanRun())
                wrapped.DoCmdID(cmdID);
        }
    }
}
