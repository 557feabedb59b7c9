/*
 * Configures the appearance section for the accounts grid. It passes its title and the
 * accounts-grid registry object to BaseGridUISettings, then lists ten color entries, one per
 * registry column key.
 */
using DormeMex.Strings;
using SimplesNET;
using SimplesNET.GridUISettings;
using System.Collections.ObjectModel;

namespace DormeMex.ViewModel
{
    public class OPTAccountsUISettingsVM : BaseGridUISettings
    {
        public override ObservableCollection<ColumnUISettings> ColumnsUI { get; protected set; }

        public OPTAccountsUISettingsVM()
            : base(ResourceStr.AccountsAppearance, PowerLanguage.TradeManager.GlobalSettings.Instance.OPTAccount_Grid)
        {
            // Each entry pairs a localized label with a registry entry looked up by string key.
            // The indexer must return a non-null entry for every key, since ColumnUISettings
            // subscribes to it in its constructor. A bound list shows the entries in this order.
            ColumnsUI = new ObservableCollection<ColumnUISettings>
            {
                new ColumnUISettings(ResourceStr.Profile, Settings["Profile"]),
                new ColumnUISettings(ResourceStr.Account, Settings["Account"]),
                new ColumnUISettings(ResourceStr.FlatBalance, Settings["FlatBalance"]),
                new ColumnUISettings(ResourceStr.PositiveBalance, Settings["PositiveBalance"]),
                new ColumnUISettings(ResourceStr.FlatEquity, Settings["FlatEquity"]),
                new ColumnUISettings(ResourceStr.PositiveEquity, Settings["PositiveEquity"]),
                new ColumnUISettings(ResourceStr.NegativeEquity, Settings["NegativeEquity"]),
                new ColumnUISettings(ResourceStr.FlatOpenPL, Settings["FlatOpenPL"]),
                new ColumnUISettings(ResourceStr.PositiveOpenPL, Settings["PositiveOpenPL"]),
                new ColumnUISettings(ResourceStr.NegativeOpenPL, Settings["NegativeOpenPL"]),
            };
        }
    }
}
