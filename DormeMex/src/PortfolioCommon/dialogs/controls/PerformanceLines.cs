/*
 * Describes how the real-time performance chart draws its three lines and collects their samples.
 * PerformanceLines maps each performance value to its drawing properties, with blue, green and red
 * defaults. LinesContainer keeps one value list per line plus a shared time list, so index i of
 * every line belongs to TimeLine[i]. Initialize must come before UpdateLines records anything, and
 * Clear empties the container again until the next Initialize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PMAdapterInterface.portfolio;

namespace PortfolioCommon.dialogs.controls
{
    [Serializable]
    public class LineProperties
    {
        public enum LineStyle { Solid, Dash, Dot, DashDot, DashDotDot }

        /// <summary>
        /// Defaults: visible and width 1; Color starts as Color.Empty and Style as Solid, the type
        /// defaults.
        /// </summary>
        public bool Visible { get; set; } = true;
        public Color Color { get; set; }
        public double Width { get; set; } = 1;
        public LineStyle Style { get; set; }
    }

    /// <summary>How each performance line of the real-time chart is drawn.</summary>
    [Serializable]
    public class PerformanceLines
    {
        public enum PerformanceValue { Equity, NetProfit, OpenPL }

        public readonly Dictionary<PerformanceValue, LineProperties> Lines = new Dictionary<PerformanceValue, LineProperties>
        {
            { PerformanceValue.Equity, new LineProperties { Color = Color.Blue } },
            { PerformanceValue.NetProfit, new LineProperties { Color = Color.Green } },
            { PerformanceValue.OpenPL, new LineProperties { Color = Color.Red } }
        };

        /// <summary>
        /// Throws KeyNotFoundException for a value missing from Lines.
        /// </summary>
        public LineProperties this[PerformanceValue value] { get { return Lines[value]; } }

        public static string PerformanceValue2string(PerformanceValue value)
        {
            switch (value)
            {
                case PerformanceValue.NetProfit: return "Net Profit";
                case PerformanceValue.OpenPL: return "Open P/L";
                // Equity, and any value outside the enum, reads as "Equity".
                default: return "Equity";
            }
        }
    }

    public class PerformanceLineBase
    {
        /// <summary>
        /// Filled by LinesContainer within this assembly; others read through Count and GetValue.
        /// </summary>
        internal readonly List<double> Values = new List<double>();

        public int Count { get { return Values.Count; } }

        public double GetValue(int index) { return Values[index]; }
    }

    /// <summary>
    /// The performance lines of a real-time run: each UpdateLines takes one sample of the run's
    /// strategies, at the time taken (in OLE automation days, as the chart's time axis counts).
    /// </summary>
    public class LinesContainer
    {
        readonly Dictionary<PerformanceLines.PerformanceValue, PerformanceLineBase> lines = new Dictionary<PerformanceLines.PerformanceValue, PerformanceLineBase>();
        IPortfolioManager manager;

        public PerformanceLines Style { get; set; } = new PerformanceLines();
        public List<double> TimeLine { get; } = new List<double>();
        public ICollection<KeyValuePair<PerformanceLines.PerformanceValue, PerformanceLineBase>> AllLines { get { return lines; } }
        public bool Empty { get { return lines.Count == 0; } }
        /// <summary>
        /// Times are appended in call order, so the first and last entries are the earliest and
        /// latest; both read 0 before any sample.
        /// </summary>
        public double MinTime { get { return TimeLine.Count == 0 ? 0 : TimeLine[0]; } }
        public double MaxTime { get { return TimeLine.Count == 0 ? 0 : TimeLine[TimeLine.Count - 1]; } }

        public void Initialize(IPortfolioManager manager, PerformanceLines style)
        {
            // Clearing first drops old samples and keeps the Add calls below from meeting an
            // existing key.
            Clear();
            this.manager = manager;
            Style = style ?? new PerformanceLines();
            foreach (PerformanceLines.PerformanceValue value in Enum.GetValues(typeof(PerformanceLines.PerformanceValue)))
                lines.Add(value, new PerformanceLineBase());
        }

        /// <summary>
        /// Gives -1 when the container is empty, before Initialize or after Clear.
        /// </summary>
        public int IndexOf(PerformanceLines.PerformanceValue value) { return lines.Keys.ToList().IndexOf(value); }

        public LineProperties LineStyle(PerformanceLines.PerformanceValue value) { return Style[value]; }

        public void UpdateLines()
        {
            var run = manager == null ? null : manager.ATRT;
            // Nothing is sampled without a manager-reported run or before Initialize, so the time
            // line and the lines always grow together.
            if (run == null || Empty)
                return;
            double netProfit = run.Sum(s => s.NetProfit), openPL = run.Sum(s => s.OpenPL);
            TimeLine.Add(DateTime.Now.ToOADate());
            // Equity is initial capital plus net profit plus open P/L summed over the run's
            // strategies; e.g. 100000 + 1500 + (-300) = 101200.
            lines[PerformanceLines.PerformanceValue.Equity].Values.Add(run.InitialCapital + netProfit + openPL);
            lines[PerformanceLines.PerformanceValue.NetProfit].Values.Add(netProfit);
            lines[PerformanceLines.PerformanceValue.OpenPL].Values.Add(openPL);
        }

        public void Clear()
        {
            lines.Clear();
            TimeLine.Clear();
        }
    }
}
