/*
 * Configures the logs grid appearance section, with color entries for the Information, Warning and
 * Error keys of the logs-grid registry object.
 */
using DormeMex.Strings;
using SimplesNET;
using SimplesNET.GridUISettings;
using System.Collections.ObjectModel;

namespace DormeMex.ViewModel
{
    public class OPTLogsUISettingsVM : BaseGridUISettings
    {
        public override ObservableCollection<ColumnUISettings> ColumnsUI { get; protected set; }

        public OPTLogsUISettingsVM()
            : base(ResourceStr.LogsAppearance, PowerLanguage.TradeManager.GlobalSettings.Instance.OPTLogs_Grid)
        {
            // The base constructor has already set Settings, so the indexer can be used here.
            ColumnsUI = new ObservableCollection<ColumnUISettings>
            {
                new ColumnUISettings(ResourceStr.Information, Settings["Information"]),
                new ColumnUISettings(ResourceStr.Warning, Settings["Warning"]),
                new ColumnUISettings(ResourceStr.Error, Settings["Error"]),
            };
        }
    }
}
