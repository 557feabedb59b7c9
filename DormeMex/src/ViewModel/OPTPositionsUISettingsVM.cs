/*
 * Configures the positions grid appearance section with thirteen color entries over the
 * positions-grid registry object. These include flat, long and short position colors and flat,
 * positive and negative quantity and open P/L colors.
 */
using DormeMex.Strings;
using SimplesNET;
using SimplesNET.GridUISettings;
using System.Collections.ObjectModel;

namespace DormeMex.ViewModel
{
    public class OPTPositionsUISettingsVM : BaseGridUISettings
    {
        public override ObservableCollection<ColumnUISettings> ColumnsUI { get; protected set; }

        public OPTPositionsUISettingsVM()
            : base(ResourceStr.PositionsAppearance, PowerLanguage.TradeManager.GlobalSettings.Instance.OPTPosition_Grid)
        {
            // Labels and keys are paired one to one. Profile, Account, Instrument and the open P/L
            // keys use the same strings as the accounts and orders sections, but each section
            // looks them up in its own registry object, so their colors stay separate.
            ColumnsUI = new ObservableCollection<ColumnUISettings>
            {
                new ColumnUISettings(ResourceStr.Profile, Settings["Profile"]),
                new ColumnUISettings(ResourceStr.Account, Settings["Account"]),
                new ColumnUISettings(ResourceStr.Instrument, Settings["Instrument"]),
                new ColumnUISettings(ResourceStr.FlatPosition, Settings["FlatPosition"]),
                new ColumnUISettings(ResourceStr.LongPosition, Settings["LongPosition"]),
                new ColumnUISettings(ResourceStr.ShortPosition, Settings["ShortPosition"]),
                new ColumnUISettings(ResourceStr.FlatQuantity, Settings["FlatQuantity"]),
                new ColumnUISettings(ResourceStr.PositiveQuantity, Settings["PositiveQuantity"]),
                new ColumnUISettings(ResourceStr.NegativeQuantity, Settings["NegativeQuantity"]),
                new ColumnUISettings(ResourceStr.AveragePrice, Settings["AveragePrice"]),
                new ColumnUISettings(ResourceStr.FlatOpenPL, Settings["FlatOpenPL"]),
                new ColumnUISettings(ResourceStr.PositiveOpenPL, Settings["PositiveOpenPL"]),
                new ColumnUISettings(ResourceStr.NegativeOpenPL, Settings["NegativeOpenPL"]),
            };
        }
    }
}
