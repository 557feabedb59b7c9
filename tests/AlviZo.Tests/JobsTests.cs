using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BugSlayerClientNET;
using DormeMex;
using DormeMex.commands;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace AlviZo.Tests
{
    /// <summary>
    /// The jobs of the front end as a user runs them through its windows, views and menus, behind
    /// the sign-in check: the main form is made but never shown, and each test signs in itself.
    /// </summary>
    public class JobsTests
    {
        static MainForm SignedIn()
        {
            var form = new MainForm();
            form.CreateWorkspaceImpl(IDSGeneratorNet.nextCmdID(), WspCreateType.New, null);
            Application.DoEvents();
            ((PortfolioManagerAdapter.PortfolioManager)form.PortfolioManager).IsAutorized = true;
            form.MainController.Commands.Refresh();
            return form;
        }

        static void Load(MainForm form, string path)
        {
            form.CreateWorkspaceImpl(IDSGeneratorNet.nextCmdID(), WspCreateType.Load, path);
            Application.DoEvents();
        }

        static string TempPws() { return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pws"); }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem ? Items(((ToolStripMenuItem)i).DropDownItems) : new ToolStripItem[0]));
        }

        internal static ToolStripItem MenuItem(MainForm form, string name) { return Items(form.MainMenuStrip.Items).Single(i => i.Name == name); }

        static ToolStripItem[] RecentMenu(MainForm form)
        {
            return ((ToolStripMenuItem)MenuItem(form, "toolStripMenuRecentPortfolio")).DropDownItems.Cast<ToolStripItem>().ToArray();
        }

        static void Run(MainForm form, UICommandID id)
        {
            var command = form.MainController.Commands.GetCommand(id);
            Assert.True(command.GetIsEnabled(true), id + " enabled");
            command.Do();
        }

        /// <summary>Clicks a menu or toolbar item as a user can: only while it is on.</summary>
        static void Click(ToolStripItem item)
        {
            Assert.True(item.Enabled, item.Name + " enabled");
            item.PerformClick();
        }

        /// <summary>
        /// Runs act while a timer answers the first modal box it brings up with the named button;
        /// gives the box's title and message, or null when no box came.
        /// </summary>
        internal static string Answer(string button, Action act)
        {
            string seen = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (box == null)
                        return;
                    timer.Stop();
                    // The system box draws its text; the portfolio's own box shows it in a label.
                    var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box)
                        ?? string.Join(" ", Controls(box).OfType<Label>().Select(l => l.Text));
                    seen = box.Text + ": " + text;
                    Controls(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
                };
                timer.Start();
                act();
            }
            return seen;
        }

        static string[] Names(IPortfolioManager pm) { return pm.Strategies.Select(s => s.Name).ToArray(); }

        static Instrument Symbol(IPortfolioManager pm, string name)
        {
            var symbol = pm.DefaultSymbolInfo.Defaults;
            Assert.True(pm.GetOrAddSymbol(name, "Local", ref symbol));
            return symbol;
        }

        static string[] Column(ISymbolsGrid grid, int column) { return Enumerable.Range(0, grid.RowCount - 1).Select(r => grid.Symbols[r, column].Name ?? "").ToArray(); }

        /// <summary>Floats a dock window out of the main window, which is never shown, so that its controls take the focus.</summary>
        static void Float(DockContent window)
        {
            window.Show(window.DockPanel, DockState.Float);
            Application.DoEvents();
        }

        /// <summary>What the system does on a key, mouse or drag input: the control's own handling, then its events.</summary>
        static void Send(Control control, string handler, EventArgs args)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        /// <summary>Types text into a grid cell: the first key opens the cell's editor, the last key ends it.</summary>
        static void Type(SourceGrid.Grid grid, int row, int column, string text, Keys end = Keys.Enter)
        {
            grid.Focus();
            grid.Selection.Focus(new SourceGrid.Position(row, column), true);
            Send(grid, "OnKeyPress", new KeyPressEventArgs(text[0]));
            var box = grid.Controls.OfType<DevAge.Windows.Forms.DevAgeTextBoxButton>().Single().TextBox;
            Assert.False(box.ReadOnly);
            box.Text = text;
            Send(box, "OnKeyDown", new KeyEventArgs(end));
        }

        static IEnumerable<TreeNodeAdv> Shown(TreeNodeAdv node)
        {
            return node.Children.SelectMany(c => new[] { c }.Concat(c.IsExpanded ? Shown(c) : new TreeNodeAdv[0]));
        }

        /// <summary>A point on a node's row, past its expander: near its top, middle or bottom for before, inside or after.</summary>
        static Point At(TreeViewAdv tree, TreeNodeAdv node, NodePosition position)
        {
            // The tree's rows are its font's height and 4 pixels high.
            int height = tree.Font.Height + 4, row = Shown(tree.Root).ToList().IndexOf(node);
            return new Point(node.Level * 16 + 8, row * height + (position == NodePosition.Before ? 1
                : position == NodePosition.After ? height - 2 : height / 2));
        }

        /// <summary>
        /// Drags a node with the mouse over the given places and drops it on the last one when the tree lets it;
        /// gives the effect the tree showed at each place. The main window is never shown, so the tree has no
        /// window and DoDragDrop returns at once: the drag events the system sends come from here, and the
        /// tree's window goes again after the drop.
        /// </summary>
        static DragDropEffects[] Drag(TreeViewAdv tree, TreeNodeAdv node, params Tuple<TreeNodeAdv, NodePosition>[] over)
        {
            Assert.False(tree.IsHandleCreated);
            var start = At(tree, node, NodePosition.Inside);
            Send(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, start.X, start.Y, 0));
            Send(tree, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, start.X + 20, start.Y + 20, 0));
            var data = new DataObject(tree.SelectedNodes.ToArray());
            DragEventArgs args = null;
            var effects = over.Select(place =>
            {
                var p = tree.PointToScreen(At(tree, place.Item1, place.Item2));
                args = new DragEventArgs(data, 1, p.X, p.Y, DragDropEffects.Move, DragDropEffects.None);
                Send(tree, "OnDragOver", args);
                Assert.Same(place.Item1, tree.DropPosition.Node);
                return args.Effect;
            }).ToArray();
            if (args.Effect != DragDropEffects.None)
                Send(tree, "OnDragDrop", args);
            typeof(Control).GetMethod("DestroyHandle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, null);
            return effects;
        }

        static Tuple<TreeNodeAdv, NodePosition> Place(TreeNodeAdv node, NodePosition position)
        {
            return Tuple.Create(node, position);
        }

        [Fact]
        public void SaveToAPwsAndLoadItBack()
        {
            var path = TempPws();
            try
            {
                using (var form = SignedIn())
                {
                    var pm = form.PortfolioManager;
                    // A workspace file already there, so that Save keeps its name.
                    File.WriteAllBytes(path, form.PortfolioManagerSite.Serialize(pm));
                    Load(form, path);
                    pm.Strategies[0].Name = "Trend";
                    pm.Strategies.AddStrategy("Breakout");
                    pm.Strategies[0].Grid.Symbols[0, 0] = new Instrument("MSFT");
                    pm.Strategies[0].Grid.Symbols[0, 1] = new Instrument("SPX");
                    pm.Strategies[1].Grid.Symbols[0, 0] = new Instrument("AAPL");
                    pm.Strategies[0].Signals.Add("MovAvg LE", new[] { new KeyValuePair<string, string>("Length", "9") });
                    pm.Strategies[1].Signals.Add("Channel SE", new[] { new KeyValuePair<string, string>("Bars", "20") });
                    var range = form.DataRangeWindow;
                    Find<RadioButton>(range, "radioButtonDateRange").Checked = true;
                    Find<CheckBox>(range, "buttonAnchor2").Checked = false;
                    Find<DateTimePicker>(range, "dateTimePickerDateFrom").Value = new DateTime(2020, 1, 2);
                    Find<DateTimePicker>(range, "dateTimePickerDateTo").Value = new DateTime(2021, 3, 4);
                    var capital = Find<TextBox>(form.PortfolioSettingsWindow, "initialCapital");

                    // A wrong value is refused with its message, and the file stays as it was.
                    var before = File.ReadAllBytes(path);
                    capital.Text = "-5";
                    Assert.Contains("The initial capital must be greater than 0", Answer("OK", () => Run(form, UICommandID.SavePortfolio)));
                    Assert.Equal(before, File.ReadAllBytes(path));

                    capital.Text = "250000";
                    Assert.Null(Answer("OK", () => Run(form, UICommandID.SavePortfolio)));
                    Run(form, UICommandID.NewPortfolio);
                    Assert.Equal(new[] { "Strategy 1" }, Names(pm));

                    Load(form, path);
                    Assert.Equal(new[] { "Trend", "Breakout" }, Names(pm));
                    Assert.Equal(new[] { "MSFT", "SPX", "AAPL" }, new[] { pm.Strategies[0].Grid.Symbols[0, 0].Name, pm.Strategies[0].Grid.Symbols[0, 1].Name, pm.Strategies[1].Grid.Symbols[0, 0].Name });
                    Assert.Equal("MovAvg LE", pm.Strategies[0].Signals[0].Name);
                    Assert.Equal("9", pm.Strategies[0].Signals[0].InputValue(0));
                    Assert.Equal("Channel SE", pm.Strategies[1].Signals[0].Name);
                    Assert.Equal(IntervalType.DateRange, pm.SymbolsCommonSettings.IntervalType);
                    Assert.Equal(new DateTime(2020, 1, 2), pm.SymbolsCommonSettings.DateInterval.From.Date);
                    Assert.Equal(new DateTime(2021, 3, 4), pm.SymbolsCommonSettings.DateInterval.To.Date);
                    Assert.Equal(250000, pm.PortfolioProperties.InitialCapital);
                    // The windows show what was loaded.
                    Assert.True(Find<RadioButton>(range, "radioButtonDateRange").Checked);
                    Assert.Equal(new DateTime(2021, 3, 4), Find<DateTimePicker>(range, "dateTimePickerDateTo").Value.Date);
                    Assert.Equal("250000", capital.Text);
                    Assert.EndsWith(" - " + Path.GetFileNameWithoutExtension(path), form.Text);

                    // Saved over the longer file, a shorter portfolio leaves none of the old bytes behind.
                    pm.Strategies[1].Name = "B";
                    Run(form, UICommandID.SavePortfolio);
                    var over = File.ReadAllBytes(path);
                    File.Delete(path);
                    pm.Strategies[1].Name = "C";
                    pm.Strategies[1].Name = "B";
                    Run(form, UICommandID.SavePortfolio);
                    Assert.Equal(File.ReadAllBytes(path), over);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OpenARecentFile()
        {
            var first = TempPws();
            var second = TempPws();
            try
            {
                // The list kept in the registry starts empty.
                for (int i = 1; i <= 16; i++)
                    SimplesNET.RegHelpers.SaveRegistryString(@"AlviZo\RecentList", "File" + i, "");
                using (var form = SignedIn())
                {
                    var pm = form.PortfolioManager;
                    pm.Strategies[0].Name = "First";
                    File.WriteAllBytes(first, form.PortfolioManagerSite.Serialize(pm));
                    pm.Strategies[0].Name = "Second";
                    pm.Strategies.AddStrategy("Other");
                    File.WriteAllBytes(second, form.PortfolioManagerSite.Serialize(pm));
                    Load(form, first);
                    Load(form, second);

                    // The newest first, numbered, with Ctrl+1, Ctrl+2.
                    var recent = RecentMenu(form);
                    Assert.Equal(new[] { "1. " + second, "2. " + first }, recent.Select(i => i.Text));
                    Assert.Equal(Keys.Control | Keys.D2, ((ToolStripMenuItem)recent[1]).ShortcutKeys);
                    recent[1].PerformClick();
                    Assert.Equal(new[] { "First" }, Names(pm));
                    Assert.Equal(new[] { "1. " + first, "2. " + second }, RecentMenu(form).Select(i => i.Text));

                    // A file gone since is reported, dropped from the list, and the portfolio stays.
                    File.Delete(second);
                    Assert.Contains("The portfolio file does not exist.", Answer("OK", RecentMenu(form)[1].PerformClick));
                    Assert.Equal(new[] { "First" }, Names(pm));
                    Assert.Equal(new[] { first }, new DormeMex.Persist.RecentPortfolioList().RecentPortfolios.Values);
                }
            }
            finally
            {
                File.Delete(first);
                File.Delete(second);
            }
        }

        [Fact]
        public void DataRangeSettingsGoIntoThePortfolioAndBack()
        {
            using (var form = SignedIn())
            {
                var window = form.DataRangeWindow;
                var data = form.PortfolioManager.SymbolsCommonSettings;
                Find<TextBox>(window, "textBoxBackNumber").Text = "120";
                Find<ComboBox>(window, "comboBoxBackType").SelectedIndex = 1;
                Find<ComboBox>(window, "comboBoxTimeZone").SelectedIndex = 1;
                Find<ComboBox>(window, "comboBoxReloadInterval").SelectedIndex = 2;
                form.Verify();
                Assert.Equal(IntervalType.Last, data.IntervalType);
                Assert.Equal(SBackInterval.BackType.Days, data.BackInterval.BT);
                Assert.Equal(120, data.BackInterval.Count);
                Assert.Equal(TimeZoneMode.Exchange, data.TimeZone);
                Assert.Equal(ReloadType.OneDay, data.ReloadIntervalType);

                // Bars back on an instrument that does not break on sessions is reported.
                var symbol = Symbol(form.PortfolioManager, "MSFT");
                symbol.BreakOnSession = false;
                form.PortfolioManager.Strategies[0].Grid.Symbols[0, 0] = symbol;
                Assert.Contains("Break on Session is not valid with a bars back data range.", Answer("OK", () => Find<ComboBox>(window, "comboBoxBackType").SelectedIndex = 0));
                Assert.Equal(SBackInterval.BackType.Bars, data.BackInterval.BT);

                // A date range is kept as soon as it is chosen; an end before its start is refused.
                Find<RadioButton>(window, "radioButtonDateRange").Checked = true;
                Assert.Equal(IntervalType.DateRange, data.IntervalType);
                var range = data.DateInterval;
                Find<CheckBox>(window, "buttonAnchor2").Checked = false;
                Find<DateTimePicker>(window, "dateTimePickerDateFrom").Value = new DateTime(2021, 1, 1);
                Find<DateTimePicker>(window, "dateTimePickerDateTo").Value = new DateTime(2020, 1, 1);
                Assert.Equal(DormeMex.Properties.Resources.dataRange_FromTo, Assert.Throws<DormeMex.Common.VerifyingException>(() => form.Verify()).Message);
                Assert.Equal(range, data.DateInterval);

                // A new portfolio's settings show in the window (its changes not saved).
                Assert.Contains(DormeMex.Properties.Resources.saveRequest, Answer("No", () => Run(form, UICommandID.NewPortfolio)));
                Assert.True(Find<RadioButton>(window, "radioButtonBack").Checked);
                Assert.Equal("300", Find<TextBox>(window, "textBoxBackNumber").Text);
                Assert.Equal(0, Find<ComboBox>(window, "comboBoxTimeZone").SelectedIndex);
            }
        }

        [Fact]
        public void ManageInTheGridAndTheTreeWithTheKeys()
        {
            using (var form = SignedIn())
            {
                var pm = form.PortfolioManager;
                pm.Strategies[0].Name = "Trend";
                pm.Strategies.AddStrategy("Breakout");
                pm.Strategies[0].Signals.Add("MovAvg LE", new[] { new KeyValuePair<string, string>("Length", "9") });
                pm.Strategies[0].Signals.Add("Channel SE", null);
                Float(form.GridWindow);
                Float(form.TreeWindow);
                var grid = form.GridWindow.Grid;
                var trend = pm.Strategies[0].Grid;

                // Trend's rows start at grid row 3, under the two header rows and its own.
                Type(grid, 3, 0, "MSFT");
                Type(grid, 4, 0, "AAPL");
                Type(grid, 3, 1, "SPX");
                Assert.Equal(new[] { "MSFT", "AAPL" }, Column(trend, 0));
                Assert.Equal("SPX", trend.Symbols[0, 1].Name);
                Assert.Equal("MSFT 1 Day", grid[3, 0].DisplayText);
                // Escape leaves a mistyped cell as it was.
                Type(grid, 4, 0, "APPL", Keys.Escape);
                Assert.Equal(new[] { "MSFT", "AAPL" }, Column(trend, 0));
                // Asked about an instrument not in the list, No leaves the cell empty.
                DormeMex.Model.GlobalSettings.Instance.SymbolAdditionType = DormeMex.EnumsType.ESymbolAdditionType.Query;
                try
                {
                    Assert.Contains(DormeMex.Properties.Resources.AdditionMissingInstrumentQuestion, Answer("No", () => Type(grid, 4, 1, "IBM")));
                }
                finally
                {
                    DormeMex.Model.GlobalSettings.Instance.SymbolAdditionType = DormeMex.EnumsType.ESymbolAdditionType.Add;
                }
                Assert.Equal("", trend.Symbols[1, 1].Name ?? "");

                // Ctrl+C on a signal in the tree, Ctrl+V on another strategy's signals.
                var tree = form.TreeWindow.Tree;
                tree.Focus();
                tree.SelectedNode = tree.Root.Children[0].Children[1].Children[0];
                Send(tree, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                tree.SelectedNode = tree.Root.Children[1].Children[1];
                Send(tree, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
                Assert.Equal("MovAvg LE", pm.Strategies[1].Signals.Single().Name);
                Assert.Equal("9", pm.Strategies[1].Signals[0].InputValue(0));

                // Delete removes the selected signal, instrument or strategy; on a list it does nothing.
                tree.SelectedNode = tree.Root.Children[0].Children[1].Children[1];
                Send(tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "MovAvg LE" }, pm.Strategies[0].Signals.Select(s => s.Name));
                tree.SelectedNode = tree.Root.Children[0].Children[0].Children[1];
                Send(tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "MSFT" }, Column(trend, 0));
                // No instrument follows: the selection goes to their list.
                Assert.Same(tree.Root.Children[0].Children[0], tree.SelectedNode);
                Send(tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "MSFT" }, Column(trend, 0));
                tree.SelectedNode = tree.Root.Children[1];
                Assert.Contains(DormeMex.Properties.Resources.deleteStrategyWarning, Answer("Yes", () => Send(tree, "OnKeyDown", new KeyEventArgs(Keys.Delete))));
                Assert.Equal(new[] { "Trend" }, Names(pm));
            }
        }

        [Fact]
        public void DragAndDropInTheTreeView()
        {
            using (var form = SignedIn())
            {
                var pm = form.PortfolioManager;
                pm.Strategies[0].Name = "Trend";
                pm.Strategies.AddStrategy("Breakout");
                pm.Strategies.AddStrategy("Momentum");
                pm.Strategies[0].Signals.Add("MovAvg LE", null);
                pm.Strategies[0].Signals.Add("Channel SE", null);
                var tree = form.TreeWindow.Tree;
                var nodes = tree.Root.Children;

                // Trend over itself is refused; after Momentum it goes.
                Assert.Equal(new[] { DragDropEffects.None, DragDropEffects.Move },
                    Drag(tree, nodes[0], Place(nodes[0], NodePosition.After), Place(nodes[2], NodePosition.After)));
                Assert.Equal(new[] { "Breakout", "Momentum", "Trend" }, Names(pm));

                // A signal into another strategy.
                nodes[2].Expand();
                nodes[2].Children[1].Expand();
                Assert.Equal(new[] { DragDropEffects.Move }, Drag(tree, nodes[2].Children[1].Children[1], Place(nodes[0], NodePosition.Inside)));
                Assert.Equal(new[] { "MovAvg LE" }, pm.Strategies[2].Signals.Select(s => s.Name));
                Assert.Equal(new[] { "Channel SE" }, pm.Strategies[0].Signals.Select(s => s.Name));
            }
        }

        [Fact]
        public void ThePortfolioEditorAppliesItsRows()
        {
            using (var form = SignedIn())
            {
                var pm = form.PortfolioManager;
                pm.Strategies[0].Name = "Trend";
                pm.Strategies.AddStrategy("Breakout");
                pm.Strategies.AddStrategy("Momentum");
                // What the editor's grid does: Trend's row deleted and typed again below the others.
                var editor = new DormeMex.ViewModel.PortfolioEditorVM(form);
                var rows = editor.StrategiesEditor.Strategies;
                rows.RemoveAt(0);
                rows.Add(new DormeMex.ViewModel.StrategiesEditor.StrategyInfo { Name = "Trend", Broker = pm.Strategies[0].Properties.Broker });
                editor.CheckApply();
                Assert.Equal(new[] { "Breakout", "Momentum", "Trend" }, Names(pm));
                Assert.Equal(new[] { "Breakout", "Momentum", "Trend" }, rows.Select(r => r.Name));
            }
        }

        [Fact]
        public void CsvCopyAndPaste()
        {
            using (var form = SignedIn())
            {
                var pm = form.PortfolioManager;
                pm.Strategies[0].Name = "Trend";
                pm.Strategies.AddStrategy("Breakout");
                var grid = pm.Strategies[0].Grid;
                grid.Symbols[0, 0] = Symbol(pm, "MSFT;NASDAQ;0");
                grid.Symbols[0, 1] = Symbol(pm, "SPX;CBOE;0");
                grid.Symbols[1, 0] = Symbol(pm, "AAPL;NASDAQ;0");
                pm.Strategies[0].Signals.Add("MovAvg LE", new[] { new KeyValuePair<string, string>("Length", "9") });
                pm.Strategies[0].Signals.Add("Channel SE", new[] { new KeyValuePair<string, string>("Bars", "20"), new KeyValuePair<string, string>("Ticks", "2") });
                var tree = form.TreeWindow.Tree;
                var trend = tree.Root.Children[0];

                // The tradeable instruments selected in the tree, with their informational ones.
                tree.SelectedNode = trend.Children[0].Children[0];
                trend.Children[0].Children[1].IsSelected = true;
                Run(form, UICommandID.CopyCSVInstruments);
                var lines = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("Strategy Name\tData Source\tInstrument\tExchange\tCategory\tChart Type\tResolution Name\tResolution Size\tData Source\tInstrument", lines[0]);
                Assert.StartsWith("Trend\tLocal\tMSFT\tNASDAQ\t", lines[1]);
                Assert.Contains("\tSPX\tCBOE\t", lines[1]);
                Assert.StartsWith("Trend\tLocal\tAAPL\tNASDAQ\t", lines[2]);

                // Pasted into another strategy's list, which asks since the rows name their own.
                tree.SelectedNode = tree.Root.Children[1].Children[0];
                Assert.Contains("Contains data related to other strategies: \"Trend\"", Answer("Yes", () => Run(form, UICommandID.PasteCSV)));
                Assert.Equal(new[] { "MSFT", "AAPL" }, Column(pm.Strategies[1].Grid, 0));
                Assert.Equal(new[] { "SPX", "" }, Column(pm.Strategies[1].Grid, 1));
                Assert.Equal("NASDAQ", pm.Strategies[1].Grid.Symbols[0, 0].Exchange);

                // Pasted by strategy name: a row without its exchange is reported, the others go in.
                Clipboard.SetText(lines[0] + "\r\n" + lines[2].Replace("Trend", "Momentum") + "\r\n" + lines[2].Replace("\tNASDAQ\t", "\t\t"));
                Assert.Contains("Row: 3", Answer("OK", () => Run(form, UICommandID.PasteAllCSV)));
                Assert.Equal(new[] { "Trend", "Breakout", "Momentum" }, Names(pm));
                Assert.Equal(new[] { "AAPL" }, Column(pm.Strategies[2].Grid, 0));
                Assert.Equal(new[] { "MSFT", "AAPL" }, Column(grid, 0));
                // A stray tab at a row's end is one cell more than the header has; the row still goes in.
                Clipboard.SetText(lines[0] + "\r\n" + lines[1].Replace("Trend", "Swing") + "\t");
                Assert.Null(Answer("OK", () => Run(form, UICommandID.PasteAllCSV)));
                Assert.Equal(new[] { "MSFT" }, Column(pm.Strategies[3].Grid, 0));

                // Signals with their inputs.
                tree.SelectedNode = trend.Children[1].Children[0];
                trend.Children[1].Children[1].IsSelected = true;
                Run(form, UICommandID.CopyCSVSignals);
                Assert.Equal("Strategy Name\tSignal\tInput Name\tInput Value\tInput Name\tInput Value\r\nTrend\tMovAvg LE\tLength\t9\r\nTrend\tChannel SE\tBars\t20\tTicks\t2", Clipboard.GetText());
            }
        }

        [Fact]
        public void BacktestAndRealTimeRunWithTheirWindows()
        {
            using (var form = SignedIn())
            {
                var pm = form.PortfolioManager;
                var reports = new List<string>();
                ((PortfolioManagerAdapter.PortfolioManager)pm).Engine.ReportShown += (kind, text) => reports.Add(text);
                var tools = Find<ToolStrip>(form, "toolBar").Items;
                pm.Strategies.AddStrategy("Breakout");
                pm.Strategies[0].Grid.Symbols[0, 0] = Symbol(pm, "MSFT;NASDAQ;0");
                pm.Strategies[1].Grid.Symbols[0, 0] = Symbol(pm, "AAPL;NASDAQ;0");

                // The settings typed into the windows are checked first: a wrong one stops the run, with its message.
                var capital = Find<TextBox>(form.PortfolioSettingsWindow, "initialCapital");
                capital.Text = "";
                Assert.Contains(DormeMex.Properties.Resources.enterTheNumber, Answer("OK", () => Click(tools["toolStripBackTest"])));
                Assert.False(tools["toolStripViewBackTest"].Enabled);
                capital.Text = "75000";

                // An informational instrument without its tradeable one stops the run, with its message.
                pm.Strategies[1].Grid.Symbols[1, 1] = Symbol(pm, "SPX;CBOE;0");
                Assert.Contains("Each tradeable symbol must have a corresponding informational symbol.", Answer("OK", () => Click(tools["toolStripBackTest"])));
                Assert.False(tools["toolStripViewBackTest"].Enabled);
                pm.Strategies[1].Grid.Symbols[1, 0] = Symbol(pm, "QQQ;NASDAQ;0");
                Click(tools["toolStripBackTest"]);
                Click(tools["toolStripViewBackTest"]);
                Assert.Equal("BackTest: 2 strategies, 3 instruments, Last", reports.Single());
                Assert.Equal(75000, pm.PortfolioProperties.InitialCapital);

                // Real time needs a data range that reaches now.
                var anchor = Find<CheckBox>(form.DataRangeWindow, "buttonAnchor2");
                Find<RadioButton>(form.DataRangeWindow, "radioButtonDateRange").Checked = true;
                anchor.Checked = false;
                var refused = Answer("OK", () => Click(MenuItem(form, "RunRTBackTestingToolStripMenuItem")));
                Assert.Contains(DormeMex.Properties.Resources.RTNotPossibleOnHistoricalData.Split('|')[1], refused);
                Assert.Equal(Mode.eModeBackTest, form.Environment.CurrentMode);
                anchor.Checked = true;

                // The real-time run brings its graph windows and View menu items, and its stop button.
                Click(MenuItem(form, "RunRTBackTestingToolStripMenuItem"));
                Assert.False(form.GraphWnd.IsHidden);
                Assert.False(form.RTGraphWindow.IsHidden);
                Assert.False(form.RTGraphPropertiesWindow.IsHidden);
                Assert.True(MenuItem(form, "portfolioRTStripMenuItem").Available);
                Assert.True(MenuItem(form, "RTGraphtoolStripMenuItem").Available);
                Assert.False(MenuItem(form, "OPTtoolStripMenuItem").Available);
                Assert.False(tools["toolStripBackTest"].Enabled);
                Assert.False(MenuItem(form, "newToolStripMenuItem").Enabled);

                Click(tools["toolStripStopRT"]);
                Assert.True(form.GraphWnd.IsHidden);
                Assert.True(form.RTGraphPropertiesWindow.IsHidden);
                Assert.False(MenuItem(form, "portfolioRTStripMenuItem").Available);
                Click(tools["toolStripViewBackTest"]);
                Assert.Equal("RealTime run finished", reports.Last());
            }
        }

        [Fact]
        public void CloseAsksToSaveTheChanges()
        {
            var path = TempPws();
            try
            {
                using (var form = SignedIn())
                {
                    var pm = form.PortfolioManager;
                    File.WriteAllBytes(path, form.PortfolioManagerSite.Serialize(pm));
                    Load(form, path);
                    // A window to close that was never shown, so the sign-in of its first showing does not run.
                    Assert.NotEqual(IntPtr.Zero, form.Handle);
                    pm.Strategies[0].Grid.Symbols[0, 0] = new Instrument("MSFT");
                    pm.Strategies.AddStrategy("Breakout");

                    // Closing during a real-time run asks to stop it first; No keeps both.
                    Run(form, UICommandID.RTBackTest);
                    Assert.Contains(DormeMex.Properties.Resources.MainForm_CanClose_Do_You_want_stop_calculation_, Answer("No", () => Run(form, UICommandID.ExitApp)));
                    Assert.Equal(Mode.eModeRT, form.Environment.CurrentMode);
                    Run(form, UICommandID.FinishRT);

                    // Cancel keeps the window and its changes.
                    Assert.Contains(DormeMex.Properties.Resources.saveRequest, Answer("Cancel", () => Run(form, UICommandID.ExitApp)));
                    Assert.False(form.IsDisposed);
                    Assert.Equal(new[] { "Strategy 1", "Breakout" }, Names(pm));

                    // Yes saves, then closes.
                    Assert.Contains(DormeMex.Properties.Resources.saveRequest, Answer("Yes", () => Run(form, UICommandID.ExitApp)));
                    Assert.True(form.IsDisposed);
                }
                using (var form = SignedIn())
                {
                    Load(form, path);
                    Assert.Equal(new[] { "Strategy 1", "Breakout" }, Names(form.PortfolioManager));
                    Assert.Equal("MSFT", form.PortfolioManager.Strategies[0].Grid.Symbols[0, 0].Name);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
