/*
 * Shows a live table of the portfolio manager's current real-time or auto-trading run. StartRT
 * fills the list with one row per strategy followed by indented rows for its instances, each row's
 * Tag holding the object it shows, then starts a one-second timer. Each tick rewrites the net
 * profit and open P/L columns from the Tags. StopRT halts the timer without clearing the rows.
 */
using System.Drawing;
using System.Windows.Forms;
using DormeMex.Strings;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using PortfolioCommon.dialogs.controls;

namespace DormeMex.windows
{
    /// <summary>
    /// Progress of a real-time or auto-trading run: each strategy of the run, then its instances
    /// (one per tradeable instrument), with net profit and open P/L refreshed every second.
    /// </summary>
    public class RTProgressWindow : DockContentSpec
    {
        readonly MainForm mainForm;
        readonly ListView list = new ListView { Name = "list", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread and may touch the list directly.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 1000 };

        public RTProgressWindow(MainForm _mainForm)
        {
            mainForm = _mainForm;
            SuspendLayout();
            Font = Program.GlobalFont;
            list.Columns.Add(ResourceStr.StrategyName, 200);
            list.Columns.Add(PerformanceLines.PerformanceValue2string(PerformanceLines.PerformanceValue.NetProfit), 100, HorizontalAlignment.Right);
            list.Columns.Add(PerformanceLines.PerformanceValue2string(PerformanceLines.PerformanceValue.OpenPL), 100, HorizontalAlignment.Right);
            Controls.Add(list);
            Controls.SetChildIndex(list, 0);
            Name = "RTProgressWindow";
            TabText = Text = ResourceStr.RTProgressMenu;
            ResumeLayout(false);

            timer.Tick += (s, e) => UpdateValues();
            InitGlobalHotKeys(mainForm);
            Icon = Icon.FromHandle(Properties.ResourceImagesManager.Tab_PortfolioRTTrading.GetHicon());
        }

        /// <summary>Lists the run the portfolio manager has now; mode names the window.</summary>
        public void StartRT(Mode mode)
        {
            TabText = Text = mode == Mode.eModeAT ? ResourceStr.ATProgressMenu : ResourceStr.RTProgressMenu;
            list.Items.Clear();
            var run = mainForm.PortfolioManager.ATRT;
            if (run != null)
                foreach (var strategy in run)
                {
                    // Instance rows are indented by four spaces under their strategy; the empty
                    // cells are filled by UpdateValues.
                    list.Items.Add(new ListViewItem(new[] { strategy.Name, "", "" }) { Tag = strategy });
                    foreach (var instance in strategy.Strategies)
                        list.Items.Add(new ListViewItem(new[] { "    " + instance.Name, "", "" }) { Tag = instance });
                }
            // Filling values now avoids a one-second wait with empty columns; with a null run the
            // list stays empty and the timer ticks over nothing.
            UpdateValues();
            timer.Start();
        }

        /// <summary>Stops refreshing; the last values stay until the next run.</summary>
        public void StopRT()
        {
            timer.Stop();
        }

        void UpdateValues()
        {
            foreach (ListViewItem item in list.Items)
            {
                // Every row's Tag, strategy or instance alike, is cast to IStrategyAT.
                var strategy = (IStrategyAT)item.Tag;
                // N2 gives two decimals with the current culture's separators, e.g. 1234.5 shows
                // as 1,234.50 under en-US.
                item.SubItems[1].Text = strategy.NetProfit.ToString("N2");
                item.SubItems[2].Text = strategy.OpenPL.ToString("N2");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
                MainForm.ResetObject(ref hotkeysMenuUpdatable);
            }
            base.Dispose(disposing);
        }
    }
}
