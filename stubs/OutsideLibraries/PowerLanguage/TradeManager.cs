// Stands in for the platform's PowerLanguage.TradeManager: the look of its grids, and the order source whose filters the
// strategy orders page sets.
using System;
using SimplesNET.GridUISettings;

namespace PowerLanguage.TradeManager
{
    /// <summary>How the trade manager's grids look, kept in the registry.</summary>
    public class GlobalSettings
    {
        public static readonly GlobalSettings Instance = new GlobalSettings();

        public readonly GridSettingsRegistry OPTOrders_Grid = new GridSettingsRegistry("TradeManager\\Orders");
        public readonly GridSettingsRegistry OPTLogs_Grid = new GridSettingsRegistry("TradeManager\\Logs");
        public readonly GridSettingsRegistry OPTPosition_Grid = new GridSettingsRegistry("TradeManager\\Positions");
        public readonly GridSettingsRegistry OPTAccount_Grid = new GridSettingsRegistry("TradeManager\\Accounts");

        GlobalSettings() { }
    }

    public class TradeManager : IDisposable
    {
        public Orders Orders { get; private set; }

        public TradeManager(bool connect, bool readOnly)
        {
            Orders = new Orders();
        }

        public void Dispose()
        {
        }
    }

    public class Orders
    {
        public readonly StrategyIDFilter StrategyIDFltr = new StrategyIDFilter();
        public readonly IntervalFilter IntervalFltr = new IntervalFilter();
    }

    public class StrategyIDFilter
    {
        /// <summary>When true an empty filter falls back to all strategies.</summary>
        public bool ResetEmptyFilter2Default { get; set; } = true;
        public int? CurrentValue { get; set; }
    }

    public class IntervalFilter
    {
        public DateTime From { get; set; } = DateTime.MinValue;
        public DateTime To { get; set; } = DateTime.MaxValue;
    }
}
