/*
 * Drives the main window's command collection and checks which commands are enabled and what
 * running them does to the portfolio manager's strategies, instrument grids, signals, files and
 * mode. NewWorkspace creates a new workspace and processes pending messages. SignIn checks that
 * the given commands are off, marks the concrete portfolio manager as authorized and refreshes the
 * collection, so later enabled checks read the refreshed states. Selections are set through the
 * environment's DataMediator before Run, confirmation boxes are answered through JobsTests.Answer,
 * and temp files are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BugSlayerClientNET;
using DormeMex;
using DormeMex.commands;
using PMAdapterInterface;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using Xunit;

namespace AlviZo.Tests
{
    /// <summary>
    /// The commands of the menus, toolbar, hot keys and context menus, run from the factory the main
    /// window builds, behind the sign-in check: each test first finds its commands off, then signs
    /// in itself.
    /// </summary>
    public class CommandsTests
    {
        /// <summary>
        /// The caller owns the returned form; every test here disposes it in a using block, which
        /// also ends its workspace.
        /// </summary>
        static MainForm NewWorkspace()
        {
            var form = new MainForm();
            Load(form, WspCreateType.New, null);
            return form;
        }

        /// <summary>
        /// offBefore names commands that must still be disabled before authorization, so a test
        /// fails if they are on while signed out; the ViewMenu test calls no SignIn at all.
        /// </summary>
        static ICommandsCollection SignIn(MainForm form, params UICommandID[] offBefore)
        {
            bool close = false;
            // TryActivate must fail at this point, which confirms the form starts from the
            // signed-out state.
            Assert.False(form.PortfolioManagerSite.TryActivate(ref close));
            var commands = form.MainController.Commands;
            foreach (var id in offBefore)
                Assert.False(commands.GetCommand(id).GetIsEnabled(true), id + " before the sign-in");
            ((PortfolioManagerAdapter.PortfolioManager)form.PortfolioManager).IsAutorized = true;
            // The flag is set straight on the concrete PortfolioManager, so this cast throws if
            // the form holds another implementation; Refresh then re-reads the command states, and
            // the Run calls that follow assert on those refreshed states.
            commands.Refresh();
            return commands;
        }

        /// <summary>
        /// The DataMediator sets the selection that the next command acts on, for example
        /// SelectStrategyWithSymbols with strategy indexes or SelectInfSymbol with three indexes.
        /// </summary>
        static PortfolioCommon.DataMediator Select(MainForm form) { return ((PortfolioCommon.Environment)form.Environment).DataMediator; }

        /// <summary>
        /// Asserting enabled first makes a disabled command fail the test by name, instead of Do
        /// quietly changing nothing; data carries the command's argument, such as the file path for
        /// export and import.
        /// </summary>
        static void Run(ICommandsCollection commands, UICommandID id, object data = null)
        {
            var command = commands.GetCommand(id);
            Assert.True(command.GetIsEnabled(true), id + " enabled");
            command.Do(data);
        }

        /// <summary>Creates or loads a workspace as the recent menu does, then lets its posted WorkspaceLoadedEvent through.</summary>
        static void Load(MainForm form, WspCreateType type, string path)
        {
            // Each call takes a fresh id from nextCmdID, so a Load after NewWorkspace is a
            // separate create request.
            form.CreateWorkspaceImpl(IDSGeneratorNet.nextCmdID(), type, path);
            System.Windows.Forms.Application.DoEvents();
        }

        static string[] Names(IPortfolioManager pm) { return pm.Strategies.Select(s => s.Name).ToArray(); }

        /// <summary>
        /// Reads rows 0 through RowCount-2, so the last grid row is never included. For example, a
        /// grid holding BBB, AAA and AAA in column 0 has RowCount 4. Cells with a null Name read as
        /// "", so empty cells still hold their place in the array.
        /// </summary>
        static string[] Column(ISymbolsGrid grid, int column) { return Enumerable.Range(0, grid.RowCount - 1).Select(r => grid.Symbols[r, column].Name ?? "").ToArray(); }

        [Fact]
        public void StrategyManagement()
        {
            using (var form = NewWorkspace())
            {
                var commands = SignIn(form, UICommandID.AddStrategy);
                var pm = form.PortfolioManager;
                pm.Strategies[0].Name = "A";
                // New strategies are numbered from 1 regardless of the renamed first strategy,
                // which gives "A", "Strategy 1" and "Strategy 2".
                Run(commands, UICommandID.AddStrategy);
                Run(commands, UICommandID.AddStrategy);
                Assert.Equal(new[] { "A", "Strategy 1", "Strategy 2" }, Names(pm));

                // Nothing selected: delete is off and does nothing.
                Assert.False(commands.GetCommand(UICommandID.RemoveStrategy).GetIsEnabled(true));
                // Do is called directly, bypassing Run, to show that the disabled command changes
                // nothing when invoked anyway.
                commands.GetCommand(UICommandID.RemoveStrategy).Do();
                Assert.Equal(3, pm.Strategies.Count);

                // Selects index 2 ("Strategy 2"); moving it up swaps it with index 1.
                Select(form).SelectStrategyWithSymbols(new[] { 2 });
                Run(commands, UICommandID.MoveStrategyUp);
                Assert.Equal(new[] { "A", "Strategy 2", "Strategy 1" }, Names(pm));

                Run(commands, UICommandID.CloneStrategy);
                Assert.Equal(new[] { "A", "Strategy 2", "Strategy 2 1", "Strategy 1" }, Names(pm));

                // The selection followed the moved strategy to index 1, so UnCheck clears that
                // strategy and CheckInverse turns it back on. The clone at index 2 was inserted
                // after this strategy and is not touched.
                Run(commands, UICommandID.UnCheck);
                Assert.False(pm.Strategies[1].Enabled);
                Run(commands, UICommandID.CheckInverse);
                Assert.True(pm.Strategies[1].Enabled);

                pm.Strategies[0].Grid.Symbols[0, 0] = new Instrument("MSFT");
                Select(form).SelectStrategyWithSymbols(new[] { 0 });
                Run(commands, UICommandID.CopyStrategy);
                // The pasted copy is appended at index 4 under the name "A 1", and it brings its
                // grid along, including MSFT at cell 0,0.
                Run(commands, UICommandID.PasteStrategy);
                Assert.Equal("A 1", pm.Strategies[4].Name);
                Assert.Equal("MSFT", pm.Strategies[4].Grid.Symbols[0, 0].Name);

                Run(commands, UICommandID.UncheckAllStrategies);
                Assert.True(pm.Strategies.All(s => !s.Enabled));

                // Delete asks first: No keeps the strategies, Yes removes them.
                Select(form).SelectStrategyWithSymbols(new[] { 1, 2 });
                // Answer returns the text of the box it answered, so Contains checks that the
                // delete warning was shown; with "No" the count stays at 5.
                Assert.Contains(DormeMex.Properties.Resources.deleteStrategyWarning, JobsTests.Answer("No", () => Run(commands, UICommandID.RemoveStrategy)));
                Assert.Equal(5, pm.Strategies.Count);
                JobsTests.Answer("Yes", () => Run(commands, UICommandID.RemoveStrategy));
                // Indexes 1 and 2 were "Strategy 2" and "Strategy 2 1", so "Yes" leaves A,
                // Strategy 1 and A 1.
                Assert.Equal(new[] { "A", "Strategy 1", "A 1" }, Names(pm));
            }
        }

        [Fact]
        public void InstrumentManagement()
        {
            using (var form = NewWorkspace())
            {
                var commands = SignIn(form, UICommandID.ClearInstrument);
                var pm = form.PortfolioManager;
                // Adds a second strategy, "B", which later receives the imported list.
                pm.Strategies.AddStrategy("B");
                var grid = pm.Strategies[0].Grid;
                grid.Symbols[0, 0] = new Instrument("AAA");
                grid.Symbols[0, 1] = new Instrument("INF");
                grid.Symbols[1, 0] = new Instrument("BBB");

                // The first row cannot move up.
                Select(form).SelectInfSymbol(0, 0, 0);
                Assert.False(commands.GetCommand(UICommandID.MoveTradeableSymbolUp).GetIsEnabled(true));
                commands.GetCommand(UICommandID.MoveTradeableSymbolUp).Do();
                Assert.Equal(new[] { "AAA", "BBB" }, Column(grid, 0));

                // The whole row moves down, and the current symbol's range moves with it to row 1,
                // as the next assert checks.
                Run(commands, UICommandID.MoveTradeableSymbolDown);
                Assert.Equal(new[] { "BBB", "AAA" }, Column(grid, 0));
                Assert.Equal(1, ((PortfolioCommon.Environment)form.Environment).CurrentSymbols[0].Range.From.Row);

                // The copied row is AAA with INF in column 1; pasting with row 0 selected adds a
                // third AAA row, and INF ends up at cell 1,1.
                Run(commands, UICommandID.CopySymbolsRow);
                Select(form).SelectInfSymbol(0, 0, 0);
                Run(commands, UICommandID.PasteToTradeableSymbol);
                Assert.Equal(new[] { "BBB", "AAA", "AAA" }, Column(grid, 0));
                Assert.Equal("INF", grid.Symbols[1, 1].Name);

                // Trace: ClearInstrument empties column 1 of row 2. DeleteRow on row 0 then drops
                // BBB, leaving AAA with INF over AAA with an empty cell.
                Select(form).SelectInfSymbol(0, 2, 1);
                Run(commands, UICommandID.ClearInstrument);
                Select(form).SelectInfSymbol(0, 0, 0);
                Run(commands, UICommandID.DeleteRow);
                Assert.Equal(new[] { "AAA", "AAA" }, Column(grid, 0));
                Assert.Equal(new[] { "INF", "" }, Column(grid, 1));

                // The temp path is passed as Run's data. Strategy 0's list is exported and
                // imported into strategy 1, and finally deletes the file even when an assert
                // fails.
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
                try
                {
                    Select(form).SelectSymbolListWithSymbols(0);
                    Run(commands, UICommandID.ExportInstrumentList, path);
                    Select(form).SelectSymbolListWithSymbols(1);
                    Run(commands, UICommandID.ImportInstrumentList, path);
                    Assert.Equal(new[] { "AAA", "AAA" }, Column(pm.Strategies[1].Grid, 0));
                    Assert.Equal("INF", pm.Strategies[1].Grid.Symbols[0, 1].Name);
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }

        [Fact]
        public void SignalManagement()
        {
            using (var form = NewWorkspace())
            {
                var commands = SignIn(form, UICommandID.RemoveSignal);
                var pm = form.PortfolioManager;
                pm.Strategies.AddStrategy("B");
                var signals = pm.Strategies[0].Signals;
                // Each signal is added with a name and its input name/value pairs; SignalIdOwned
                // takes a strategy index and a signal index.
                signals.Add("MovAvg LE", new[] { new KeyValuePair<string, string>("Length", "9") });
                signals.Add("MovAvg SE", new[] { new KeyValuePair<string, string>("Length", "18") });

                // The first signal cannot move up.
                Select(form).SelectSignals(new[] { new SignalIdOwned(0, 0) });
                Assert.False(commands.GetCommand(UICommandID.MoveSignalUp).GetIsEnabled(true));

                // Moving signal 0 down swaps the two signals, so index 1 now holds "MovAvg LE".
                Run(commands, UICommandID.MoveSignalDown);
                Assert.Equal(new[] { "MovAvg SE", "MovAvg LE" }, signals.Select(s => s.Name).ToArray());

                Select(form).SelectSignals(new[] { new SignalIdOwned(0, 1) });
                Run(commands, UICommandID.CopySignal);
                Select(form).SelectSignalList(1);
                // The pasted signal keeps its input value "9" in strategy 1's list.
                Run(commands, UICommandID.PasteToSignalList);
                Assert.Equal("MovAvg LE", pm.Strategies[1].Signals[0].Name);
                Assert.Equal("9", pm.Strategies[1].Signals[0].InputValue(0));

                Select(form).SelectSignals(new[] { new SignalIdOwned(0, 0), new SignalIdOwned(0, 1) });
                Run(commands, UICommandID.RemoveSignal);
                Assert.Equal(0, signals.Count);
                // Once both selected signals are gone, nothing is left to remove, and the command
                // turns off.
                Assert.False(commands.GetCommand(UICommandID.RemoveSignal).GetIsEnabled(true));
            }
        }

        [Fact]
        public void DragAndDropInTheTree()
        {
            using (var form = NewWorkspace())
            {
                var commands = SignIn(form);
                var pm = form.PortfolioManager;
                pm.Strategies[0].Name = "A";
                pm.Strategies.AddStrategy("B");
                pm.Strategies.AddStrategy("C");
                var grid = pm.Strategies[0].Grid;
                grid.Symbols[0, 0] = new Instrument("AAA");
                grid.Symbols[1, 0] = new Instrument("BBB");
                pm.Strategies[1].Signals.Add("LE", null);
                pm.Strategies[1].Signals.Add("SE", null);

                // A dynamic command is built from its source context and disposed by using.
                // Dropping strategy 0 after strategy 2 moves A to the end, giving B, C, A.
                using (var drag = commands.CreateDynamicCommand(UICommandID.DragDropStrategy, new PortfolioCommon.CurrentStrategyContext(0)))
                {
                    // Not onto itself.
                    Assert.Equal(DropDirection.None, drag.GetDropDirection(new PortfolioCommon.CurrentStrategyContext(0)));
                    drag.Do(new PortfolioCommon.CurrentStrategyContext(2), DropDirection.AFTER);
                }
                Assert.Equal(new[] { "B", "C", "A" }, Names(pm));

                // After that move, A's grid (still held in grid) belongs to strategy index 2, so
                // GridRangeOwned(2, row 0) is AAA. Dropping it INSIDE strategy 1's list (now C)
                // moves AAA there and leaves BBB in A.
                var row0 = new GridRangeOwned(2, new GridRange(new GridRC(0, 0), new GridRC(0, 0)));
                using (var drag = commands.CreateDynamicCommand(UICommandID.DragDropTradeableSymbol, new PortfolioCommon.CurrentSymbolsContext(row0)))
                    drag.Do(new PortfolioCommon.CurrentSymbolListContext(1), DropDirection.INSIDE);
                Assert.Equal(new[] { "BBB" }, Column(grid, 0));
                Assert.Equal(new[] { "AAA" }, Column(pm.Strategies[1].Grid, 0));

                // The LE and SE signals were added to B, which now sits at index 0. Dragging its
                // signal 1 (SE) BEFORE signal 0 reverses them.
                using (var drag = commands.CreateDynamicCommand(UICommandID.DragDropSignal, new PortfolioCommon.CurrentSignalsContext(new SignalIdOwned(0, 1))))
                    drag.Do(new PortfolioCommon.CurrentSignalsContext(new SignalIdOwned(0, 0)), DropDirection.BEFORE);
                Assert.Equal(new[] { "SE", "LE" }, pm.Strategies[0].Signals.Select(s => s.Name).ToArray());
            }
        }

        [Fact]
        public void FileMenuSavesAndStartsANewPortfolio()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pws");
            try
            {
                using (var form = NewWorkspace())
                {
                    var commands = SignIn(form, UICommandID.NewPortfolio, UICommandID.SavePortfolioAs);
                    var pm = form.PortfolioManager;
                    pm.Strategies.AddStrategy("B");
                    // The serialized portfolio is written first, so Load has a real file, and
                    // SavePortfolio later writes back to that same path.
                    File.WriteAllBytes(path, form.PortfolioManagerSite.Serialize(pm));
                    Load(form, WspCreateType.Load, path);
                    Assert.Equal(2, pm.Strategies.Count);
                    // Nothing changed: nothing to save.
                    Assert.False(commands.GetCommand(UICommandID.SavePortfolio).GetIsEnabled(true));

                    // saved records the three names after the add; the saves that follow write
                    // those names to the file that the final Load reads.
                    Run(commands, UICommandID.AddStrategy);
                    var saved = Names(pm);
                    Run(commands, UICommandID.SavePortfolio);
                    Assert.False(commands.GetCommand(UICommandID.SavePortfolio).GetIsEnabled(true));
                    // The risk aversion of the portfolio settings is a change too.
                    var riskAversion = (System.Windows.Forms.ComboBox)form.PortfolioSettingsWindow.Controls.Find("riskAversion", true).Single();
                    // Flips the selection between indexes 0 and 1, so it changes whichever value
                    // was set.
                    riskAversion.SelectedIndex = riskAversion.SelectedIndex == 0 ? 1 : 0;
                    Assert.True(commands.GetCommand(UICommandID.SavePortfolio).GetIsEnabled());
                    Run(commands, UICommandID.SavePortfolio);

                    // NewPortfolio leaves one strategy. Loading the path again restores the saved
                    // three names, and the length assert keeps the comparison from passing on an
                    // empty array.
                    Run(commands, UICommandID.NewPortfolio);
                    Assert.Equal(1, form.PortfolioManager.Strategies.Count);

                    Load(form, WspCreateType.Load, path);
                    Assert.Equal(3, saved.Length);
                    Assert.Equal(saved, Names(form.PortfolioManager));

                    // Logout turns the signed-in commands off at once.
                    JobsTests.MenuItem(form, "toolStripMenuItemLogout").PerformClick();
                    // These are read without calling Refresh, so the logout click itself must turn
                    // the commands off.
                    Assert.False(commands.GetCommand(UICommandID.AddStrategy).GetIsEnabled());
                    Assert.False(commands.GetCommand(UICommandID.NewPortfolio).GetIsEnabled());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RunsSwitchTheModeAndFinish()
        {
            using (var form = NewWorkspace())
            {
                // BackTest stays off until at least one tradeable instrument is set in the grid.
                var commands = SignIn(form, UICommandID.BackTest);
                // No tradeable instrument yet: nothing to run.
                Assert.False(commands.GetCommand(UICommandID.BackTest).GetIsEnabled(true));
                form.PortfolioManager.Strategies[0].Grid.Symbols[0, 0] = new Instrument("AAA");
                form.PortfolioManager.Strategies[0].Grid.Symbols[1, 0] = new Instrument("BBB");

                Run(commands, UICommandID.BackTest);
                Assert.Equal(Mode.eModeBackTest, form.Environment.CurrentMode);

                // During the real-time run, editing (AddStrategy) and AutoTrade are off. FinishRT
                // returns to back-test mode and turns editing back on.
                Run(commands, UICommandID.RTBackTest);
                Assert.Equal(Mode.eModeRT, form.Environment.CurrentMode);
                Assert.False(commands.GetCommand(UICommandID.AddStrategy).GetIsEnabled());
                Assert.False(commands.GetCommand(UICommandID.AutoTrade).GetIsEnabled(true));

                Run(commands, UICommandID.FinishRT);
                Assert.Equal(Mode.eModeBackTest, form.Environment.CurrentMode);
                Assert.True(commands.GetCommand(UICommandID.AddStrategy).GetIsEnabled());
            }
        }

        [Fact]
        public void ReportsFollowTheRuns()
        {
            using (var form = NewWorkspace())
            {
                var commands = SignIn(form);
                // The handler records the kind of each report the engine shows, so the final
                // assert checks both which reports appeared and their order.
                var shown = new List<string>();
                ((PortfolioManagerAdapter.PortfolioManager)form.PortfolioManager).Engine.ReportShown += (kind, text) => shown.Add(kind.ToString());
                // No run yet: no report.
                Assert.False(commands.GetCommand(UICommandID.ShowPerformanceReport).GetIsEnabled(true));
                Assert.False(commands.GetCommand(UICommandID.ShowWFOOptimizationReport).GetIsEnabled(true));
                form.PortfolioManager.Strategies[0].Grid.Symbols[0, 0] = new Instrument("AAA");
                form.PortfolioManager.Strategies[0].Grid.Symbols[1, 0] = new Instrument("BBB");

                Run(commands, UICommandID.BackTest);
                // The View menu offers the report too.
                Assert.True(JobsTests.MenuItem(form, "viewPerformanceReportToolStripMenuItem1").Enabled);
                Run(commands, UICommandID.ShowPerformanceReport);
                // The classic and WFO optimization reports are asked for only after Optimize has
                // run, and each adds one entry after "Performance".
                Run(commands, UICommandID.Optimize);
                Run(commands, UICommandID.ShowClassicOptimizationReport);
                Run(commands, UICommandID.ShowWFOOptimizationReport);
                Assert.Equal(new[] { "Performance", "Optimization", "WFO" }, shown);
            }
        }

        [Fact]
        public void ViewMenuShowsTheWindows()
        {
            using (var form = NewWorkspace())
            {
                // This test does not sign in and reads the commands as the new workspace left
                // them.
                var commands = form.MainController.Commands;
                // The strategy details window is never made.
                Assert.False(commands.GetCommand(UICommandID.ViewStrategyDetails).GetIsEnabled(true));
                // Both windows are hidden first, so the view commands must be what shows them
                // again.
                form.TreeWindow.Hide();
                form.PortfolioSettingsWindow.Hide();
                Run(commands, UICommandID.ViewStrategyTree);
                Run(commands, UICommandID.ViewPortfolioSettings);
                Assert.False(form.TreeWindow.IsHidden);
                Assert.False(form.PortfolioSettingsWindow.IsHidden);
            }
        }
    }
}
