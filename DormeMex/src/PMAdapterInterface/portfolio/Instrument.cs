/*
 * Holds one grid cell's symbol as a value type, together with the settings it is loaded with, and
 * converts it to and from the text shown in the grid. ToString writes the name and, when the
 * resolution has a nonzero size, the resolution after it. CSymbolInfoParser works the other way:
 * it writes what the typed text gives onto an existing instrument. When that instrument is empty
 * and the parser was built with useDefaults, it first starts from the manager's default symbol.
 * The extensions build display names for strategies and signals and forward enum resource names to
 * ResourceUtils.
 */
using System;
using System.Linq;
using PowerLanguage;

namespace PMAdapterInterface.portfolio
{
    /// <summary>A symbol with the settings it is loaded with; the default value is the empty cell.</summary>
    [Serializable]
    public struct Instrument
    {
        public const string RegularChartType = "Regular";

        public string Name { get; set; }
        public string DataFeed { get; set; }
        public string Exchange { get; set; }
        public ESymbolCategory Category { get; set; }
        public Resolution Resolution { get; set; }
        public string Description { get; set; }
        public string SessionName { get; set; }
        public RequestTimeZone TimeZone { get; set; }
        public RequestQuoteField QuoteField { get; set; }
        public BuildVolumeOn BVO { get; set; }
        public bool BuildDayFromMinutes { get; set; }
        public bool BreakOnSession { get; set; }
        /// <summary>0 or less: regular bars; above 0: bars of a custom resolution plug-in.</summary>
        public int ChartType { get; set; }
        public string PluginInfo { get; set; }
        public string PluginParams { get; set; }

        public Instrument(string name) : this()
        {
            Name = name;
        }

        /// <summary>
        /// Chains to this(name), so Name is set first and every member not assigned below keeps its
        /// default value.
        /// </summary>
        public Instrument(string name, string dataFeed, string exchange, ESymbolCategory category, Resolution resolution,
            string description, string sessionName, DateTime expiration, RequestTimeZone timeZone, RequestQuoteField quoteField,
            string underlying, double strike, OptionType optionType, BuildVolumeOn bvo, double pointValue, double minMove,
            double priceScale, double margin, bool buildDayFromMinutes, bool breakOnSession, int chartType,
            string pluginInfo, string pluginParams) : this(name)
        {
            DataFeed = dataFeed;
            Exchange = exchange;
            Category = category;
            Resolution = resolution;
            Description = description;
            SessionName = sessionName;
            TimeZone = timeZone;
            QuoteField = quoteField;
            BVO = bvo;
            BuildDayFromMinutes = buildDayFromMinutes;
            BreakOnSession = breakOnSession;
            ChartType = chartType;
            PluginInfo = pluginInfo;
            PluginParams = pluginParams;
        }

        /// <summary>
        /// A null or "" name both count as empty, so default(Instrument) is the empty cell.
        /// </summary>
        public bool Empty { get { return string.IsNullOrEmpty(Name); } }

        /// <summary>
        /// A plug-in name is returned only when both conditions hold; for example, ChartType 3 with
        /// an empty PluginInfo still gives "Regular".
        /// </summary>
        public string PluginName() { return ChartType <= 0 || string.IsNullOrEmpty(PluginInfo) ? RegularChartType : PluginInfo; }

        public bool check_resolutuion() { return Resolution.Size > 0; }

        /// <summary>The grid text: "name size resolution", e.g. "MSFT 5 Minute"; the parser reads it back.</summary>
        public override string ToString()
        {
            // A resolution of size 0 is left out, so such a symbol shows as its bare name.
            return Empty ? string.Empty : check_resolutuion() ? Name + " " + Resolution : Name;
        }
    }

    public class UnparsedResolutionException : Exception
    {
        public UnparsedResolutionException(string text) : base("Resolution cannot be parsed: " + text) { }
    }

    /// <summary>
    /// Reads symbol text typed into a grid cell: "name[;exchange[;category]] [size resolution]".
    /// What the text leaves out is kept from the instrument given, or from the default symbol.
    /// </summary>
    public class CSymbolInfoParser
    {
        readonly IPortfolioManager manager;
        readonly bool useDefaults;

        public CSymbolInfoParser(IPortfolioManager manager, bool useDefaults)
        {
            this.manager = manager;
            this.useDefaults = useDefaults;
        }

        public void Parse(string text, ref Instrument symbol)
        {
            // Defaults only replace an empty symbol; a filled cell keeps its own feed, session and
            // other fields, and only what the text names is overwritten.
            if (symbol.Empty && useDefaults)
                symbol = manager.DefaultSymbolInfo.Defaults;
            // A null separator array splits on any whitespace, and RemoveEmptyEntries collapses
            // runs of spaces; null or blank text yields parts of [""], so Name becomes "" while
            // the other fields stay as they were.
            var words = (text ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            var parts = words.Length == 0 ? new string[] { "" } : words[0].Split(';');
            symbol.Name = parts[0];
            if (parts.Length > 1)
                symbol.Exchange = parts[1];
            if (parts.Length > 2)
                symbol.Category = ResourceUtils.ToSymbolCategory(parts[2]);
            // With the name word alone, the existing resolution is kept unchanged.
            if (words.Length < 2)
                return;
            uint size;
            EResolution type;
            // The text must have exactly three words, a size above 0 and a resolution name matched
            // case-insensitively; "MSFT 0 Minute" or "MSFT 5" throws, and the message carries "0
            // Minute" or "5".
            if (words.Length != 3 || !uint.TryParse(words[1], out size) || size == 0 || !Enum.TryParse(words[2], true, out type))
                throw new UnparsedResolutionException(string.Join(" ", words.Skip(1)));
            symbol.Resolution = new Resolution(type, size);
        }
    }

    public static class _PortfolioExt
    {
        public static string ReadeableName(this IPortfolioStrategy strategy) { return strategy.Name; }

        /// <summary>The name with the input values, e.g. "MovAvg Cross LE (9, 18)".</summary>
        public static string ReadeableName(this ISignal signal)
        {
            if (signal.InputsCount == 0)
                return signal.Name;
            // InputsCount is a uint, so it is cast to int for Enumerable.Range; string.Join reads
            // each input value in index order.
            var values = Enumerable.Range(0, (int)signal.InputsCount).Select(i => signal.InputValue((uint)i));
            return string.Format("{0} ({1})", signal.Name, string.Join(", ", values));
        }

        public static string ToResourceName(this Enum value) { return ResourceUtils.ToResourceName(value); }

        public static string ToResourceNameOrValue(this Enum value) { return ResourceUtils.ToResourceNameOrValue(value); }
    }
}
