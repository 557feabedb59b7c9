/*
 * Declares the data-range settings (interval kind, back or date interval, time zone, reload) and
 * the portfolio's money settings. PotentialLossRules stores an absolute and a relative amount side
 * by side, and Mode chooses which one applies. CurrencySetting holds a currency code and raises
 * Changed only when the code actually changes. It resolves the code's sign through a table built
 * once, on first use, from the machine's specific cultures.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PMAdapterInterface.portfolio
{
    public enum IntervalType { Last, DateRange }

    public enum TimeZoneMode { Local, Exchange }

    public enum ReloadType { Disable, AllData, OneDay, TwoDays, ThreeDays, OneWeek, TwoWeeks, OneMonth }

    /// <summary>Count bars or days back from From.</summary>
    [Serializable]
    public struct SBackInterval
    {
        public enum BackType { Bars, Days }

        public BackType BT { get; private set; }
        public DateTime From { get; private set; }
        public int Count { get; private set; }

        public SBackInterval(BackType bt, DateTime from, int count) : this()
        {
            BT = bt;
            From = from;
            Count = count;
        }
    }

    [Serializable]
    public struct SDateInterval
    {
        public DateTime From { get; private set; }
        public DateTime To { get; private set; }

        public SDateInterval(DateTime from, DateTime to) : this()
        {
            From = from;
            To = to;
        }
    }

    /// <summary>The data range settings.</summary>
    public interface ISymbolsProperties
    {
        IntervalType IntervalType { get; set; }
        SBackInterval BackInterval { get; set; }
        SDateInterval DateInterval { get; set; }
        TimeZoneMode TimeZone { get; set; }
        ReloadType ReloadIntervalType { get; set; }
        bool AnchorBackInterval { get; set; }
        bool AnchorDateInterval { get; set; }
        DataServerMode ServerMode { get; set; }
    }

    public interface IPortfolioProperties
    {
        CurrencySetting Currency { get; }
        double InitialCapital { get; set; }
        /// <summary>Exposure: percent of capital all positions may risk.</summary>
        double TotalPositionSize { get; set; }
        /// <summary>Percent of capital one position may risk.</summary>
        double PositionSize { get; set; }
        double InterestRate { get; set; }
        double MinAcceptRateReturn { get; set; }
        uint RiskAversion { get; set; }
        uint StdDevCount { get; set; }
        PotentialLossRules MarginPerCtrct { get; }
        PotentialLossRules PotentialLossPerCtrct { get; }
    }

    /// <summary>A per-contract amount, given absolute or relative (percent); Mode says which applies.</summary>
    [Serializable]
    public class PotentialLossRules
    {
        public enum EPotLossPerCntrctMode { E_POT_LOSS_PER_CNTRCT_ABS, E_POT_LOSS_PER_CNTRCT_REL }

        /// <summary>
        /// One slot per mode, indexed by the enum value (ABS 0, REL 1), so switching Mode keeps the
        /// other amount for a later switch back.
        /// </summary>
        readonly double[] values = new double[2];

        public EPotLossPerCntrctMode Mode { get; set; }

        /// <summary>
        /// The mode is used directly as an array index; any value other than the two defined ones
        /// throws IndexOutOfRangeException.
        /// </summary>
        public double GetValue(EPotLossPerCntrctMode mode) { return values[(int)mode]; }

        public void SetValue(EPotLossPerCntrctMode mode, double value) { values[(int)mode] = value; }
    }

    /// <summary>The portfolio's currency: an ISO code, or "None".</summary>
    [Serializable]
    public class CurrencySetting
    {
        public const string None = "None";

        /// <summary>
        /// Static, so it is shared by every instance and is never part of a serialized
        /// CurrencySetting.
        /// </summary>
        static Dictionary<string, string> signs;

        /// <summary>ISO code to sign, from the machine's cultures.</summary>
        static Dictionary<string, string> Signs
        {
            get
            {
                if (signs == null)
                {
                    // "None" maps to an empty sign, so ValueSign shows nothing when no currency is
                    // chosen.
                    var map = new Dictionary<string, string> { { None, "" } };
                    foreach (var culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                    {
                        // A culture whose name gives no region throws ArgumentException; that
                        // culture is skipped and the scan goes on.
                        try
                        {
                            var region = new RegionInfo(culture.Name);
                            // Many regions share one currency code, so the first culture
                            // enumerated decides that code's sign and later ones are ignored.
                            if (!map.ContainsKey(region.ISOCurrencySymbol))
                                map.Add(region.ISOCurrencySymbol, region.CurrencySymbol);
                        }
                        catch (ArgumentException) { }
                    }
                    // The field is assigned only once the map is complete, so later reads reuse it
                    // without rebuilding.
                    signs = map;
                }
                return signs;
            }
        }

        /// <summary>
        /// Keeps subscribers out of the serialized object graph; after deserialization the event
        /// starts with no handlers.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Changed;

        string value = None;

        public string Value
        {
            get { return value; }
            set
            {
                // Assigning an equal string does nothing, so handlers run only on a real change.
                if (value == this.value)
                    return;
                this.value = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public string ValueSign
        {
            get
            {
                string sign;
                // A null value is looked up as None and gives ""; a code missing from the table is
                // returned as it is, so "XYZ" shows as "XYZ".
                return Signs.TryGetValue(value ?? None, out sign) ? sign : value;
            }
        }

        /// <summary>
        /// ToArray returns a copy of the codes, None included, so callers cannot reach the shared
        /// table.
        /// </summary>
        public IEnumerable<string> Items { get { return Signs.Keys.ToArray(); } }
    }
}
