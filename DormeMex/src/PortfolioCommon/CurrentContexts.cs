/*
 * Defines the selection containers the environment keeps. Each is a plain list that also carries
 * the ICurrentContext marker, so one object can serve both as the selection and as the context
 * reported as changed. The int lists hold strategy indexes; the others hold grid ranges tagged
 * with their strategy, or signal ids. The params constructors build a short selection in one call,
 * such as new CurrentStrategyContext(2) for strategy 2 alone.
 */
using System.Collections.Generic;
using PMAdapterInterface;
using PMAdapterInterface.environment;

namespace PortfolioCommon
{
    public class CurrentContext<T> : List<T>, ICurrentContext
    {
        public CurrentContext() { }

        /// <summary>
        /// The items are copied into the list, so later changes to the source sequence do not alter
        /// the selection.
        /// </summary>
        public CurrentContext(IEnumerable<T> items) : base(items) { }
    }

    public class CurrentSymbols : CurrentContext<GridRangeOwned>
    {
        public CurrentSymbols() { }

        public CurrentSymbols(IEnumerable<GridRangeOwned> items) : base(items) { }
    }

    /// <summary>Strategies whose symbol lists are selected.</summary>
    public class CurrentSymbolList : CurrentContext<int>
    {
        public CurrentSymbolList() { }

        public CurrentSymbolList(IEnumerable<int> items) : base(items) { }
    }

    public class CurrentStrategyContext : CurrentContext<int>
    {
        public CurrentStrategyContext() { }

        public CurrentStrategyContext(params int[] strategies) : base(strategies) { }
    }

    public class CurrentSymbolsContext : CurrentSymbols
    {
        public CurrentSymbolsContext() { }

        public CurrentSymbolsContext(params GridRangeOwned[] ranges) : base(ranges) { }

        public CurrentSymbolsContext(IEnumerable<GridRangeOwned> ranges) : base(ranges) { }
    }

    public class CurrentSignalsContext : CurrentContext<SignalIdOwned>
    {
        public CurrentSignalsContext() { }

        public CurrentSignalsContext(params SignalIdOwned[] signals) : base(signals) { }

        public CurrentSignalsContext(IEnumerable<SignalIdOwned> signals) : base(signals) { }
    }

    public class CurrentSymbolListContext : CurrentSymbolList
    {
        public CurrentSymbolListContext() { }

        public CurrentSymbolListContext(params int[] strategies) : base(strategies) { }
    }

    /// <summary>Strategies whose signal lists are selected.</summary>
    public class CurrentSignalListContext : CurrentContext<int>
    {
        public CurrentSignalListContext() { }

        public CurrentSignalListContext(params int[] strategies) : base(strategies) { }
    }
}
