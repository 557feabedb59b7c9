// Stands in for the platform's PowerLanguage library: the symbol enums, Resolution, ResourceUtils and
// SerializeUtils that the portfolio front end and back end call.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace PowerLanguage
{
    public enum ESymbolCategory { Stock, Future, Forex, Index, Option, Fund, Bond }

    public enum EResolution { Tick, Second, Minute, Hour, Day, Week, Month, Year }

    public enum RequestQuoteField { Default, Last, Bid, Ask }

    public enum BuildVolumeOn { DefaultBVO, AtClose, TickCount, TradeVolume }

    public enum RequestTimeZone { DataProvider, Local, Exchange }

    public enum OptionType { MLOptionTypeCall, MLOptionTypePut }

    [Serializable]
    public struct Resolution
    {
        public EResolution Type { get; set; }
        public uint Size { get; set; }

        public Resolution(EResolution type, uint size) : this() { Type = type; Size = size; }

        public override string ToString() { return Size + " " + Type; }
    }

    /// <summary>Display names of the platform enums and their reverse lookups.</summary>
    public static class ResourceUtils
    {
        public static ESymbolCategory[] ActualCategories { get { return All<ESymbolCategory>(); } }
        public static EResolution[] ActualResolutions { get { return All<EResolution>(); } }
        public static RequestQuoteField[] AllRequestQuoteFields { get { return All<RequestQuoteField>(); } }
        public static BuildVolumeOn[] AllBuildVolumeOns { get { return All<BuildVolumeOn>(); } }

        static T[] All<T>() { return Enum.GetValues(typeof(T)).Cast<T>().ToArray(); }

        public static string ToResourceName(Enum value) { return value.ToString(); }

        /// <summary>The name of a defined value, else its number.</summary>
        public static string ToResourceNameOrValue(Enum value)
        {
            return Enum.IsDefined(value.GetType(), value) ? ToResourceName(value) : Convert.ToInt64(value).ToString();
        }

        /// <summary>Accepts a name (any case) or a number; anything else gives the first value.</summary>
        public static T Parse<T>(string text) where T : struct
        {
            T value;
            return Enum.TryParse((text ?? "").Trim(), true, out value) ? value : default(T);
        }

        public static ESymbolCategory ToSymbolCategory(string text) { return Parse<ESymbolCategory>(text); }
        public static EResolution ToResolution(string text) { return Parse<EResolution>(text); }
        public static RequestQuoteField ToRequestQuoteField(string text) { return Parse<RequestQuoteField>(text); }
        public static BuildVolumeOn ToBuildVolumeOn(string text) { return Parse<BuildVolumeOn>(text); }

        /// <summary>The category as written in a symbol command line ("name;exchange;category").</summary>
        public static string ToCommandLine(ESymbolCategory category) { return ((int)category).ToString(); }
    }

    public static class StringEx
    {
    }

    /// <summary>Objects kept as base64 text of their binary serialization.</summary>
    public static class SerializeUtils
    {
        public static string Save(object data)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, data);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static object Load(string data)
        {
            using (var stream = new MemoryStream(Convert.FromBase64String(data)))
                return new BinaryFormatter().Deserialize(stream);
        }
    }
}
