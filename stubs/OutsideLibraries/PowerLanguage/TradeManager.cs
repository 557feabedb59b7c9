// Stands in for the platform's PowerLanguage.TradeManager: the order source whose filters the
// strategy orders page sets.
using System;

namespace PowerLanguage.TradeManager
{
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
