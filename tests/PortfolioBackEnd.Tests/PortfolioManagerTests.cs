/*
 * Exercises the portfolio manager through the same environment wiring the application uses. Each
 * test builds a TestEnvironment whose constructor asks a PortfolioManagerSite for the manager, and
 * the manager is reset before use. The tests drive the manager only through strategies, grids,
 * signals, commands and properties, and observe the results through notifier subscriptions and
 * assertions. They cover a serialize/deserialize round trip into a second site, the refused
 * sign-in, the size rules for grids and the strategy list, run commands around real-time mode, and
 * parsing of typed symbol text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PMAdapterInterface;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using PortfolioManagerAdapter;
using Xunit;

namespace PortfolioBackEnd.Tests
{
    /// <summary>The application's environment without its main window: the manager comes from the creator, as MainForm passes it.</summary>
    class TestEnvironment : PortfolioCommon.Environment
    {
        /// <summary>
        /// The creator receives the environment itself, so the manager is built while this
        /// constructor runs and can reach the environment during creation.
        /// </summary>
        public TestEnvironment(Func<IEnvironment, IPortfolioManager> portfolioManagerCreator)
        {
            PortfolioManager = portfolioManagerCreator(this);
        }

        /// <summary>
        /// There is no main window in tests, so the handle is zero and chart events are null.
        /// </summary>
        public override IntPtr MainHwnd { get { return IntPtr.Zero; } }
        public override object ChartEvnts { get { return null; } }
    }

    public class PortfolioManagerTests
    {
        /// <summary>
        /// This site both creates the manager and later serializes it, so the round-trip test must
        /// call Serialize on this same instance.
        /// </summary>
        readonly PortfolioManagerSite site = new PortfolioManagerSite();
        readonly TestEnvironment env;
        readonly IPortfolioManager pm;

        public PortfolioManagerTests()
        {
            env = new TestEnvironment(e => site.Create(e));
            pm = env.PortfolioManager;
            // xUnit builds a new class instance per test, so each test starts from a reset
            // manager; the tests then rely on a strategy existing at index 0.
            pm.Reset();
        }

        /// <summary>
        /// Starts from the manager's default instrument and lets GetOrAddSymbol fill it from the
        /// command text with data feed "Local"; the test fails if the symbol cannot be resolved.
        /// </summary>
        Instrument Symbol(string command)
        {
            var symbol = pm.DefaultSymbolInfo.Defaults;
            Assert.True(pm.GetOrAddSymbol(command, "Local", ref symbol));
            return symbol;
        }

        [Fact]
        public void PortfolioSurvivesSerializeAndDeserializeIntoANewManager()
        {
            var notified = new List<object>();
            // Of the changes below, only AddStrategy is expected to notify this category,
            // reporting an insert at index 1, after the default strategy.
            env.DataMediator.Subscribe(ChangesCategory.StrategiesCollectionChanged, notified.Add);

            var first = pm.Strategies[0];
            first.Name = "Trend";
            first.Grid.Symbols[0, 0] = Symbol("MSFT;NASDAQ;0");
            first.Grid.Symbols[0, 1] = Symbol("QQQ;NASDAQ;0");
            var signal = first.Signals.Add("MovAvg Cross LE", new Dictionary<string, string> { { "Price", "Close" }, { "Length", "9" } });
            // Input index 1 is "Length", so the signal ends with Close and 18, which gives the
            // readable name checked after deserializing.
            signal.SetInputValue(1, "18");
            var second = pm.Strategies.AddStrategy("Breakout");
            second.Grid.Symbols[0, 0] = Symbol("ES;CME;1");
            second.Enabled = false;
            pm.PortfolioProperties.InitialCapital = 250000;
            pm.PortfolioProperties.Currency.Value = "EUR";

            var added = Assert.IsType<StrategyChangeInfo>(Assert.Single(notified));
            Assert.Equal(ChangeType.Inserted, added.ChangeType);
            Assert.Equal(1, added.First);

            // The bytes are loaded into a manager from a second, separate site, so the bytes are
            // the only thing shared between writer and reader.
            var bytes = site.Serialize(pm);
            var site2 = new PortfolioManagerSite();
            var pm2 = new TestEnvironment(e => site2.Create(e)).PortfolioManager;
            pm2.Deserialize(bytes);

            Assert.Equal(new[] { "Trend", "Breakout" }, pm2.Strategies.Select(s => s.Name));
            Assert.Equal(new[] { true, false }, pm2.Strategies.Select(s => s.Enabled));
            // One filled row plus the empty last row the grid keeps gives two rows.
            Assert.Equal(2, pm2.Strategies[0].Grid.RowCount);
            // The grid's text form shows name and resolution, not the exchange; the exchange is
            // checked on the symbol itself.
            Assert.Equal("MSFT 1 Day", pm2.Strategies[0].Grid.Strings[0, 0]);
            Assert.Equal("NASDAQ", pm2.Strategies[0].Grid.Symbols[0, 1].Exchange);
            Assert.Equal("ES", pm2.Strategies[1].Grid.Symbols[0, 0].Name);
            Assert.Equal("MovAvg Cross LE (Close, 18)", pm2.Strategies[0].Signals.Single().ReadeableName());
            Assert.Equal("Length", pm2.Strategies[0].Signals[0].InputName(1));
            Assert.Equal(250000, pm2.PortfolioProperties.InitialCapital);
            Assert.Equal("EUR", pm2.PortfolioProperties.Currency.Value);
        }

        [Fact]
        public void SignInIsRefusedAndRunsStayOffBehindIt()
        {
            // The flag starts true so the assert shows that TryActivate cleared it.
            bool closeRequested = true;
            Assert.False(site.TryActivate(ref closeRequested));
            Assert.False(closeRequested);
            Assert.False(pm.IsAutorized);
            pm.Strategies[0].Grid.Symbols[0, 0] = Symbol("MSFT");
            // Without authorization, a filled grid still leaves back test disabled, and calling Do
            // throws.
            Assert.False(pm.Commands.GetCommand(CommandID.BackTest).GetIsEnabled(true));
            Assert.Throws<InvalidOperationException>(() => pm.Commands.GetCommand(CommandID.BackTest).Do());
        }

        [Fact]
        public void GridKeepsOneEmptyLastRowAndPortfolioKeepsOneStrategy()
        {
            var grid = pm.Strategies[0].Grid;
            // Setting row 3 gives 5 rows: rows 0 to 3 plus an empty last row. Deleting that empty
            // row 4 keeps 5, and clearing row 3 leaves no filled rows, shrinking the grid to 1.
            grid.Symbols[3, 0] = Symbol("MSFT");
            Assert.Equal(5, grid.RowCount);
            grid.DeleteSymbolRow(4);
            Assert.Equal(5, grid.RowCount);
            grid.Symbols[3, 0] = default(Instrument);
            Assert.Equal(1, grid.RowCount);

            // An empty name becomes "Strategy 2"; removing both indices still leaves one strategy.
            pm.Strategies.AddStrategy("");
            Assert.Equal("Strategy 2", pm.Strategies[1].Name);
            pm.Strategies.Remove(new[] { 0, 1 });
            Assert.Equal(1, pm.Strategies.Count);
        }

        [Fact]
        public void RunsRefuseErroneousRowsAndRealTimeSwitchesTheMode()
        {
            ((PortfolioManager)pm).IsAutorized = true;
            // Authorization is set directly on the concrete manager, so run commands are not
            // blocked by sign-in.
            var errors = new List<object>();
            var modes = new List<object>();
            env.ChangesNotifier.Subscribe(ChangesCategory.ErroneousRowsChanged, errors.Add);
            env.ChangesNotifier.Subscribe(ChangesCategory.SwitchRTModeOn, modes.Add);
            env.ChangesNotifier.Subscribe(ChangesCategory.eModeToDefault, modes.Add);
            bool runSeenByViews = false;
            // Records whether ATRT is already set when views hear of the mode change.
            env.ChangesNotifier.Subscribe(ChangesCategory.eModeChanged, _ => runSeenByViews = pm.ATRT != null);
            var grid = pm.Strategies[0].Grid;
            grid.Symbols[0, 0] = Symbol("MSFT");
            // Row 1 has a symbol only in column 1, leaving column 0 empty; the back test reports
            // this row as erroneous.
            grid.Symbols[1, 1] = Symbol("QQQ");

            pm.Commands.GetCommand(CommandID.BackTest).Do();
            // The notification carries a list with one range, starting at row 1; no performance
            // report is enabled, so no run result exists.
            var row = Assert.Single((IList<GridRangeOwned>)errors.Single());
            Assert.Equal(1, row.Range.From.Row);
            Assert.False(pm.Commands.GetCommand(CommandID.ShowPerformanceReport).GetIsEnabled(true));

            // Removing the erroneous row lets the real-time run start.
            grid.DeleteSymbolRow(1);
            pm.Commands.GetCommand(CommandID.RTBackTest).Do();
            Assert.Equal(Mode.eModeRT, env.CurrentMode);
            Assert.Equal(Mode.eModeRT, modes.Single());
            Assert.True(runSeenByViews);
            // While real-time runs, back test is disabled and disabling a newly added signal
            // throws.
            Assert.False(pm.Commands.GetCommand(CommandID.BackTest).GetIsEnabled(true));
            var signal = pm.Strategies[0].Signals.Add("Stop", null);
            Assert.Throws<InvalidOperationException>(() => signal.Enabled = false);

            // Finishing returns to back-test mode; the second mode notification is the switch back
            // to default, and the report becomes available.
            pm.Commands.GetCommand(CommandID.FinishRT).DoCmdID(1);
            Assert.Equal(Mode.eModeBackTest, env.CurrentMode);
            Assert.Equal(2, modes.Count);
            Assert.True(pm.Commands.GetCommand(CommandID.ShowPerformanceReport).GetIsEnabled(true));
        }

        [Fact]
        public void TypedSymbolTextParsesBackAndAWrongResolutionIsRefused()
        {
            var symbol = default(Instrument);
            // Text after the symbol is read as a resolution: "5 minute" prints as "5 Minute", with
            // category Future and data feed "Local".
            new CSymbolInfoParser(pm, true).Parse("ES;CME;1 5 minute", ref symbol);
            Assert.Equal("ES 5 Minute", symbol.ToString());
            Assert.Equal(PowerLanguage.ESymbolCategory.Future, symbol.Category);
            Assert.Equal("Local", symbol.DataFeed);
            // An unreadable resolution throws, and the symbol's name is still "ES" afterwards.
            Assert.Throws<UnparsedResolutionException>(() => new CSymbolInfoParser(pm, true).Parse("ES five minutes", ref symbol));
            Assert.Equal("ES", symbol.Name);
        }
    }
}
