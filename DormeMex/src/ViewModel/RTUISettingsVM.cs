/*
 * Defines the column settings of a grid of position, open profit, net profit, risk capital and
 * equity figures per instrument, as one list built in the constructor.
 */
using SimplesNET.GridUISettings;
using DormeMex.Strings;
using System.Collections.ObjectModel;

namespace DormeMex.ViewModel
{
    public class RTUISettingsVM : BaseGridUISettings
    {
        /// <summary>
        /// Set once, in the constructor; the column order shown is the order of this list.
        /// </summary>
        public override ObservableCollection<ColumnUISettings> ColumnsUI { get; protected set; }

        /// <summary>
        /// The name and settings arguments are passed unchanged to the base class, whose Settings
        /// indexer the column list reads.
        /// </summary>
        public RTUISettingsVM(string name, GridSettingsRegistry settings)
            : base(name, settings)
        {
            // Builds sixteen columns, each pairing a display string with the Settings entry read
            // under a fixed key. Changing a key reads a different entry, and reordering the
            // entries reorders the columns.
            ColumnsUI = new ObservableCollection<ColumnUISettings>
            {
                new ColumnUISettings(ResourceStr.Instrument, Settings["Instrument"]),
                new ColumnUISettings(ResourceStr.FlatPosition, Settings["FlatPosition"]),
                new ColumnUISettings(ResourceStr.LongPosition, Settings["LongPosition"]),
                new ColumnUISettings(ResourceStr.ShortPosition, Settings["ShortPosition"]),
                new ColumnUISettings(ResourceStr.FlatOpenPL, Settings["FlatOpenPL"]),
                new ColumnUISettings(ResourceStr.PositiveOpenPL, Settings["PositiveOpenPL"]),
                new ColumnUISettings(ResourceStr.NegativeOpenPL, Settings["NegativeOpenPL"]),
                new ColumnUISettings(ResourceStr.FlatNetProfit, Settings["FlatNetProfit"]),
                new ColumnUISettings(ResourceStr.PositiveNetProfit, Settings["PositiveNetProfit"]),
                new ColumnUISettings(ResourceStr.NegativeNetProfit, Settings["NegativeNetProfit"]),
                new ColumnUISettings(ResourceStr.FlatRiskCapital, Settings["FlatRiskCapital"]),
                new ColumnUISettings(ResourceStr.PositiveRiskCapital, Settings["PositiveRiskCapital"]),
                new ColumnUISettings(ResourceStr.FlatEquity, Settings["FlatEquity"]),
                new ColumnUISettings(ResourceStr.PositiveEquity, Settings["PositiveEquity"]),
                new ColumnUISettings(ResourceStr.NegativeEquity, Settings["NegativeEquity"]),
                new ColumnUISettings(ResourceStr.CustomText, Settings["CustomText"]),
            };
        }
    }
}
