/*
 * Reads and writes portfolio preferences in the current user's registry. RegistryUtils does the
 * raw reads and writes under the Portfolio key plus an XML round trip for whole objects, and the
 * default currency and back-test cache flag are built on it. The rest are small types for display
 * and layout: an enum-to-text mapping for combo boxes, column width records, and the two grid
 * settings stores of the real-time views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using SimplesNET.GridUISettings;

namespace PortfolioCommon
{
    /// <summary>Portfolio settings kept in the registry under the product's Portfolio key.</summary>
    public static class RegistryUtils
    {
        static string KeyPath { get { return ProductPathInfo.ProductPathInfo.ProductRegistry + "\\Portfolio"; } }

        internal static object GetValue(string name)
        {
            // OpenSubKey returns null when the key does not exist yet, so a read before anything
            // was saved gives null rather than throwing.
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
                return key == null ? null : key.GetValue(name);
        }

        internal static void SetValue(string name, object value)
        {
            // CreateSubKey opens the key or creates it with any missing parents, so the first save
            // works on a fresh profile.
            using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
                key.SetValue(name, value);
        }

        /// <summary>The value saved under name as XML, or def when there is none.</summary>
        public static T LoadParam<T>(string name, T def)
        {
            var xml = GetValue(name) as string;
            // A missing value, a value that is not a string and an empty string all give def; a
            // string that is not XML for T makes Deserialize throw.
            if (string.IsNullOrEmpty(xml))
                return def;
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        public static void SaveParam(string name, object value)
        {
            using (var writer = new StringWriter())
            {
                // The serializer is built from the object's runtime type, so LoadParam must be
                // called with a T that can read that XML back; a null value throws here.
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                SetValue(name, writer.ToString());
            }
        }

        /// <summary>
        /// Only an int value counts: missing or of another type reads as false, any nonzero int as
        /// true.
        /// </summary>
        public static bool IsUseBTSymbolCache() { return 0 != (GetValue("UseBTSymbolCache") as int? ?? 0); }

        public static void SetUseBTSymbolCache(bool use) { SetValue("UseBTSymbolCache", use ? 1 : 0); }
    }

    /// <summary>The currency new portfolios start with.</summary>
    public static class PrefCurrency
    {
        public static string Default { get { return RegistryUtils.GetValue("DefaultCurrency") as string; } }

        public static bool DefaultIsEmpty { get { return string.IsNullOrEmpty(Default); } }

        /// <summary>
        /// A null currency is saved as an empty string, which DefaultIsEmpty then reports as no
        /// default.
        /// </summary>
        public static void SaveAsDefault(string currency) { RegistryUtils.SetValue("DefaultCurrency", currency ?? ""); }
    }

    /// <summary>The values of enum T, in order, with a display text each; fills combo boxes.</summary>
    public class EnumStringinized<T> where T : struct
    {
        readonly string[] names;
        /// <summary>
        /// Values come in Enum.GetValues order, so the names must be given in that same order;
        /// combo box index i maps to values[i].
        /// </summary>
        readonly T[] values = (T[])Enum.GetValues(typeof(T));

        public EnumStringinized(string[] names)
        {
            this.names = names;
        }

        /// <summary>
        /// Gives -1 for a value not found in the enum.
        /// </summary>
        public int GetIndex(T value) { return Array.IndexOf(values, value); }

        public T GetValueByIndex(int index) { return values[index]; }

        /// <summary>
        /// Lets the object be passed where an object[] is expected, such as a combo box's item
        /// list, yielding the display names.
        /// </summary>
        public static implicit operator object[](EnumStringinized<T> items) { return items.names; }
    }

    /// <summary>A column's width, and its share of the grid's width.</summary>
    public class ColWidth
    {
        public bool IsFixed { get; set; }
        public int Width { get; set; }
        public double Pcnt { get; set; }
    }

    public class ColSettings
    {
        public List<ColWidth> Cols { get; set; }

        public ColSettings() { }

        public ColSettings(List<ColWidth> cols) { Cols = cols; }
    }

    /// <summary>How the real-time grids look, kept in the registry.</summary>
    public class GlobalSettings
    {
        public static readonly GlobalSettings Instance = new GlobalSettings();

        public readonly GridSettingsRegistry RTPerfomance_Grid = new GridSettingsRegistry("AlviZo\\RTPerformance");
        public readonly GridSettingsRegistry RTAutoTrading_Grid = new GridSettingsRegistry("AlviZo\\RTAutoTrading");

        GlobalSettings() { }
    }
}
