/*
 * Configures the orders grid appearance section on top of BaseGridUISettings, using the
 * orders-grid registry object from GlobalSettings.Instance. Its 44 color entries cover general
 * columns, buy and sell actions, order states, order categories, time-in-force values, quantities,
 * prices, and broker and OCO identifiers. Fonts, expand state, loading and saving all come from
 * the base class; this class only supplies the column list.
 */
using DormeMex.Strings;
using SimplesNET;
using SimplesNET.GridUISettings;
using System.Collections.ObjectModel;

namespace DormeMex.ViewModel
{
    /// <summary>
    /// Adds no behavior beyond the fixed column list; every overridable operation comes unchanged
    /// from BaseGridUISettings.
    /// </summary>
    public class OPTOrdersUISettingsVM : BaseGridUISettings
    {
        /// <summary>
        /// Overrides the abstract property with an auto-property. It stays null until the
        /// constructor body below assigns it, including while the base constructor runs.
        /// </summary>
        public override ObservableCollection<ColumnUISettings> ColumnsUI { get; protected set; }

        /// <summary>
        /// The base constructor reads the expand state and raises change notifications before the
        /// column list below exists.
        /// </summary>
        public OPTOrdersUISettingsVM()
            : base(ResourceStr.OrdersAppearance, PowerLanguage.TradeManager.GlobalSettings.Instance.OPTOrders_Grid)
        {
            // Each key is a separate registry name: the plain Stop, Limit and Filled entries are
            // distinct from StopCategory, LimitCategory and FilledState. The indexer must return a
            // non-null entry for each key, because ColumnUISettings subscribes to it at once, so
            // labels and keys are added in pairs. A bound view shows the groups in this order,
            // such as the eleven states from SavedState to IgnoredState and the seven TIF entries.
            ColumnsUI = new ObservableCollection<ColumnUISettings>
            {
                new ColumnUISettings(ResourceStr.Generated, Settings["Generated"]),
                new ColumnUISettings(ResourceStr.FilledCanceled, Settings["FilledCanceled"]),
                new ColumnUISettings(ResourceStr.Account, Settings["Account"]),
                new ColumnUISettings(ResourceStr.Profile, Settings["Profile"]),
                new ColumnUISettings(ResourceStr.Instrument, Settings["Instrument"]),
                new ColumnUISettings(ResourceStr.Resolution, Settings["Resolution"]),
                new ColumnUISettings(ResourceStr.OrderName, Settings["OrderName"]),
                new ColumnUISettings(ResourceStr.StrategyName, Settings["StrategyName"]),
                new ColumnUISettings(ResourceStr.Workspace, Settings["Workspace"]),
                new ColumnUISettings(ResourceStr.BuyAction, Settings["BuyAction"]),
                new ColumnUISettings(ResourceStr.SellAction, Settings["SellAction"]),
                new ColumnUISettings(ResourceStr.SavedState, Settings["SavedState"]),
                new ColumnUISettings(ResourceStr.PreSubmittedState, Settings["PreSubmittedState"]),
                new ColumnUISettings(ResourceStr.SubmittedState, Settings["SubmittedState"]),
                new ColumnUISettings(ResourceStr.CancelledState, Settings["CancelledState"]),
                new ColumnUISettings(ResourceStr.FilledState, Settings["FilledState"]),
                new ColumnUISettings(ResourceStr.RejectedState, Settings["RejectedState"]),
                new ColumnUISettings(ResourceStr.SentState, Settings["SentState"]),
                new ColumnUISettings(ResourceStr.PreCancelledState, Settings["PreCancelledState"]),
                new ColumnUISettings(ResourceStr.PartiallyFilledState, Settings["PartiallyFilledState"]),
                new ColumnUISettings(ResourceStr.PreChangedState, Settings["PreChangedState"]),
                new ColumnUISettings(ResourceStr.IgnoredState, Settings["IgnoredState"]),
                new ColumnUISettings(ResourceStr.MarketCategory, Settings["MarketCategory"]),
                new ColumnUISettings(ResourceStr.StopCategory, Settings["StopCategory"]),
                new ColumnUISettings(ResourceStr.LimitCategory, Settings["LimitCategory"]),
                new ColumnUISettings(ResourceStr.StopLimitCategory, Settings["StopLimitCategory"]),
                new ColumnUISettings(ResourceStr.MarketRangeCategory, Settings["MarketRangeCategory"]),
                new ColumnUISettings(ResourceStr.UnspecifiedTIF, Settings["UnspecifiedTIF"]),
                new ColumnUISettings(ResourceStr.DAYTIF, Settings["DAYTIF"]),
                new ColumnUISettings(ResourceStr.GTCTIF, Settings["GTCTIF"]),
                new ColumnUISettings(ResourceStr.GTDTIF, Settings["GTDTIF"]),
                new ColumnUISettings(ResourceStr.IOCTIF, Settings["IOCTIF"]),
                new ColumnUISettings(ResourceStr.FOKTIF, Settings["FOKTIF"]),
                new ColumnUISettings(ResourceStr.AONTIF, Settings["AONTIF"]),
                new ColumnUISettings(ResourceStr.Quantity, Settings["Quantity"]),
                new ColumnUISettings(ResourceStr.FlatQuantityFilled, Settings["FlatQuantityFilled"]),
                new ColumnUISettings(ResourceStr.PositiveQuantityFilled, Settings["PositiveQuantityFilled"]),
                new ColumnUISettings(ResourceStr.FlatQuantityLeft, Settings["FlatQuantityLeft"]),
                new ColumnUISettings(ResourceStr.PositiveQuantityLeft, Settings["PositiveQuantityLeft"]),
                new ColumnUISettings(ResourceStr.Stop, Settings["Stop"]),
                new ColumnUISettings(ResourceStr.Limit, Settings["Limit"]),
                new ColumnUISettings(ResourceStr.Filled, Settings["Filled"]),
                new ColumnUISettings(ResourceStr.BrokerOrderID, Settings["BrokerOrderID"]),
                new ColumnUISettings(ResourceStr.OCOID, Settings["OCOID"]),
            };
        }
    }
}
