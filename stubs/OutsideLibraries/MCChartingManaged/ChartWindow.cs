// Stand-in for the platform's chart renderer MCChartingManaged (a host that cannot be had here): a plain
// panel that names the strategy context it was given to chart, so the strategy details window can run.
using System.Windows.Forms;

namespace MCChartingManaged
{
    public class ChartWindow : UserControl
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private readonly object chartEvents = new object();

        public ChartWindow()
        {
            Controls.Add(label);
        }

        /// <summary>The object through which the chart reports its events.</summary>
        public object GetChartEvents() { return chartEvents; }

        public void SetContext(string serializedSymbol, string profile, string strategySignals, string strategyOrderList)
        {
            label.Text = string.Format("{0}\n{1}\n{2}\n{3}", serializedSymbol, profile, strategySignals, strategyOrderList).Trim();
        }

        public void DestroyExplicit()
        {
            label.Text = string.Empty;
        }
    }
}
