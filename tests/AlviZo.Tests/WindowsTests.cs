/*
 * Drives the windows of a freshly built workspace while the main form stays unshown. Each test
 * makes a workspace through NewWorkspace, opens one window, sets its controls by name and checks
 * either the portfolio manager's state or the window's text and visibility. Typed settings reach
 * the portfolio properties only through the form's Verify, which throws VerifyingException with
 * the rule's message and leaves the old values on bad input. Closing a window through its pane's
 * CloseActiveContent leaves it hidden. Tests run one at a time because of the assembly attribute.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BugSlayerClientNET;
using DormeMex;
using DormeMex.Common;
using DormeMex.Persist;
using DormeMex.windows;
using DormeMex.windows.PortfolioSettings;
using PMAdapterInterface.commands;
using PortfolioCommon.dialogs.controls;
using PortfolioManagerAdapter;
using Xunit;

// The windows share the registry and the one Windows Forms message loop of the test run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlviZo.Tests
{
    /// <summary>
    /// The windows a new workspace builds, taken behind the sign-in check: the main form is made
    /// but never shown, so its sign-in never runs.
    /// </summary>
    public class WindowsTests
    {
        /// <summary>
        /// The caller owns the returned form and disposes it, which every test does with using.
        /// </summary>
        static MainForm NewWorkspace()
        {
            var form = new MainForm();
            form.CreateWorkspaceImpl(IDSGeneratorNet.nextCmdID(), WspCreateType.New, null);
            return form;
        }

        /// <summary>
        /// The search covers all descendants. Single throws on zero or several matches, so a
        /// renamed or duplicated control fails the test here, and the cast throws if the control
        /// has another type.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void PortfolioSettingsWindowSavesCapitalAndCurrencyIntoThePortfolio()
        {
            using (var form = NewWorkspace())
            {
                var window = form.PortfolioSettingsWindow;
                window.Show();
                // A new portfolio starts with a capital of 100000.
                Assert.Equal("100000", Find<TextBox>(window, "initialCapital").Text);

                Find<TextBox>(window, "initialCapital").Text = "250000";
                Find<ComboBox>(window, "currency").SelectedItem = "EUR";
                // Verify copies the edited fields into the portfolio properties; before it runs,
                // the properties keep their old values.
                form.Verify();

                Assert.Equal(250000, form.PortfolioManager.PortfolioProperties.InitialCapital);
                Assert.Equal("EUR", form.PortfolioManager.PortfolioProperties.Currency.Value);
                window.Pane.CloseActiveContent();
                Assert.True(window.IsHidden);
            }
        }

        [Fact]
        public void WrongValuesAreRefusedWithTheirMessageAndNotSaved()
        {
            using (var form = NewWorkspace())
            {
                var window = form.PortfolioSettingsWindow;
                var properties = form.PortfolioManager.PortfolioProperties;

                Find<TextBox>(window, "initialCapital").Text = "-5";
                // -5 lies outside the range greater than 0 and up to 1000000000000, so the whole
                // save is refused.
                var error = Assert.Throws<VerifyingException>(() => form.Verify());
                Assert.Equal("The initial capital must be greater than 0 and less than or equal to 1000000000000.", error.Message);
                Find<TextBox>(window, "initialCapital").Text = "abc";
                // Non-numeric text is refused as well, though its message is not checked.
                Assert.Throws<VerifyingException>(() => form.Verify());
                // After both refusals, the capital is still the default of 100000.
                Assert.Equal(100000, properties.InitialCapital);

                // A position may risk no more than the exposure typed beside it.
                Find<TextBox>(window, "initialCapital").Text = "100000";
                // An exposure of 20 with a position size of 30 breaks the rule that a position is
                // at most the exposure. The stored position size stays at its default of 10.
                Find<TextBox>(window, "totalPositionSize").Text = "20";
                Find<TextBox>(window, "positionSize").Text = "30";
                error = Assert.Throws<VerifyingException>(() => form.Verify());
                Assert.Equal("The max percent of risk capital per position must be greater than 0 and less than or equal to exposure = 20.", error.Message);
                Assert.Equal(10, properties.PositionSize);
            }
        }

        [Fact]
        public void TreeWindowShowsTheStrategiesAndRenamesOneInPlace()
        {
            using (var form = NewWorkspace())
            {
                var strategies = form.PortfolioManager.Strategies;
                strategies[0].Name = "Trend";
                strategies.AddStrategy("Breakout");
                var window = form.TreeWindow;
                window.Show();
                var tree = window.Tree;
                // Each node reads as the strategy name followed by its broker, and an added
                // strategy comes after the existing one.
                Assert.Equal(new[] { "Trend (Broker: Paper trader)", "Breakout (Broker: Paper trader)" }, tree.Root.Children.Select(n => n.ToString()));

                // The editor starts with the node's text; what stays of " (Broker: ...)" is no part of the name.
                tree.SelectedNode = tree.Root.Children[1];
                window.NodeTextBox.BeginEdit();
                // While editing, the in-place editor is the tree's only TextBox child.
                tree.Controls.OfType<TextBox>().Single().Text = "Momentum (Broker: Paper trader)";
                // EndEdit runs inside JobsTests.Answer with "Yes", and the text that Answer
                // returns must include the rename warning. The broker suffix is stripped, leaving
                // the name "Momentum".
                Assert.Contains(DormeMex.Properties.Resources.renameStrategyWarning, JobsTests.Answer("Yes", () => window.NodeTextBox.EndEdit(true)));
                Assert.Equal("Momentum", strategies[1].Name);
                // A name another strategy has is refused.
                tree.SelectedNode = tree.Root.Children[1];
                window.NodeTextBox.BeginEdit();
                tree.Controls.OfType<TextBox>().Single().Text = "Trend";
                // "Trend" is already the first strategy's name, so the edit is dropped and both
                // the name and the node text stay as they were.
                window.NodeTextBox.EndEdit(true);
                Assert.Equal("Momentum", strategies[1].Name);
                Assert.Equal("Momentum (Broker: Paper trader)", tree.Root.Children[1].ToString());
                window.Pane.CloseActiveContent();
                Assert.True(window.IsHidden);
            }
        }

        [Fact]
        public void RTProgressWindowListsTheRunWhileItIsOn()
        {
            using (var form = NewWorkspace())
            {
                var pm = form.PortfolioManager;
                pm.Strategies[0].Name = "Trend";
                var symbol = pm.DefaultSymbolInfo.Defaults;
                // GetOrAddSymbol fills symbol by ref from the given defaults and returns true. The
                // symbol then goes into cell 0,0 of the first strategy's grid.
                Assert.True(pm.GetOrAddSymbol("MSFT;NASDAQ;0", "Local", ref symbol));
                pm.Strategies[0].Grid.Symbols[0, 0] = symbol;
                ((PortfolioManager)pm).IsAutorized = true;

                // Running the RTBackTest command opens the progress window. Its list has one row
                // per strategy, followed by that strategy's symbols indented by four spaces, which
                // gives two rows here.
                pm.Commands.GetCommand(CommandID.RTBackTest).Do();
                var window = form.RTPorogressWindow;
                var items = Find<ListView>(window, "list").Items.Cast<ListViewItem>().ToArray();
                Assert.Equal("Real-Time Backtesting Progress", window.Text);
                Assert.False(window.IsHidden);
                Assert.Equal(2, items.Length);
                Assert.Equal("Trend", items[0].Text);
                Assert.StartsWith("    MSFT", items[1].Text);
                // The expected zero is formatted with N2 in the current culture, so the check
                // holds in any locale.
                Assert.Equal(0.0.ToString("N2"), items[0].SubItems[1].Text);

                // FinishRT ends the run and hides the progress window.
                pm.Commands.GetCommand(CommandID.FinishRT).Do();
                Assert.True(window.IsHidden);
            }
        }

        [Fact]
        public void GraphPropertiesWindowShowsTheLineStyles()
        {
            using (var form = NewWorkspace())
            {
                var lines = new PerformanceLines();
                lines[PerformanceLines.PerformanceValue.NetProfit].Color = Color.Orange;
                form.PerformanceLineStyles = lines;
                var window = form.RTGraphPropertiesWindow;
                window.Show();
                window.ExpandAllItems();

                // The form keeps the assigned instance itself, and the property grid shows that
                // same object.
                Assert.Same(lines, form.PerformanceLineStyles);
                var shown = Find<PropertyGrid>(window, "grid").SelectedObject;
                // The property is read through TypeDescriptor, so the display name comes from the
                // component model ("Net Profit" instead of "NetProfit").
                var netProfit = TypeDescriptor.GetProperties(shown)["NetProfit"];
                Assert.Equal("Net Profit", netProfit.DisplayName);
                Assert.Equal(Color.Orange, ((LineProperties)netProfit.GetValue(shown)).Color);
                window.Pane.CloseActiveContent();
                Assert.True(window.IsHidden);
            }
        }

        [Fact]
        public void LayoutIsKeptInTheRegistry()
        {
            using (var form = NewWorkspace())
            {
                // Closing the workspace writes the layout to the registry, and a new
                // PortfolioGUISettings reads it back. This is why the tests must not run in
                // parallel.
                form.CloseWorkspace(IDSGeneratorNet.nextCmdID(), false);
                var saved = new PortfolioGUISettings().GUISettings;
                // The stored rectangle carries the main form's size, and the dock layout must not
                // be empty.
                Assert.Equal(form.Size, saved.mainFormRect.Size);
                Assert.NotEmpty(saved.dockLayout);
            }
        }

        [Fact]
        public void DefaultCurrencyDialogAndAboutBoxShowTheirData()
        {
            using (var form = NewWorkspace())
            {
                var properties = form.PortfolioManager.PortfolioProperties;
                // The dialog starts from the portfolio's currency and reports the combo box's
                // choice through Currency, even after Close.
                var dialog = new DefaultCurrencyDlg(properties, form.Environment);
                dialog.Show();
                Assert.Equal(properties.Currency.Value, dialog.Currency);
                Find<ComboBox>(dialog, "currency").SelectedItem = "EUR";
                dialog.Close();
                Assert.Equal("EUR", dialog.Currency);
                // The dialog only reads the choice back; the main form saves it.
                Assert.NotEqual("EUR", properties.Currency.Value);
            }
            using (var help = new HelpForm())
            {
                help.Show();
                Assert.Contains("Version 1.0.0.0", help.Controls["text"].Text);
                Assert.Contains("This program is protected by copyright law.", help.Controls["text"].Text);
                help.Close();
            }
        }
    }
}
