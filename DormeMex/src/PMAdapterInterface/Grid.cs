using System;

namespace PMAdapterInterface
{
    /// <summary>A cell of a strategy's symbol grid.</summary>
    [Serializable]
    public struct GridRC
    {
        public int Row;
        public int Column;

        public GridRC(int row, int column)
        {
            Row = row;
            Column = column;
        }
    }

    /// <summary>Cells From..To inclusive; a To.Row of -1 runs to the last row.</summary>
    [Serializable]
    public struct GridRange
    {
        public GridRC From { get; private set; }
        public GridRC To { get; private set; }

        public GridRange(GridRC from, GridRC to) : this()
        {
            From = from;
            To = to;
        }

        public static GridRange Full { get { return new GridRange(new GridRC(0, 0), new GridRC(-1, -1)); } }
        public static GridRange Start { get { return new GridRange(new GridRC(0, 0), new GridRC(0, 0)); } }

        public bool IsSemiOpen { get { return To.Row == -1; } }
        public int RowsCount { get { return IsSemiOpen ? int.MaxValue : To.Row - From.Row + 1; } }
        public bool IsSingleCell { get { return !IsSemiOpen && From.Row == To.Row && From.Column == To.Column; } }
    }

    /// <summary>A range of the symbol grid of strategy ID.</summary>
    [Serializable]
    public struct GridRangeOwned
    {
        public int ID { get; private set; }
        public GridRange Range { get; private set; }

        public GridRangeOwned(int id, GridRange range) : this()
        {
            ID = id;
            Range = range;
        }
    }

    /// <summary>Signal Id of strategy StrategyID.</summary>
    [Serializable]
    public struct SignalIdOwned
    {
        public int StrategyID { get; private set; }
        public int Id { get; private set; }

        public SignalIdOwned(int strategyID, int id) : this()
        {
            StrategyID = strategyID;
            Id = id;
        }
    }

    public class Pair<T>
    {
        public T First { get; set; }
        public T Second { get; set; }
    }

    /// <summary>Tags of grid cells that hold no symbol.</summary>
    public enum CellType { Header }

    /// <summary>The strategy whose details and orders are shown; changes as the selection does.</summary>
    public sealed class CurrentStrategyContext
    {
        public class StrategyCtx
        {
            public int id;
            public string SerializedSymbol;
            public string Profile;
            public string StrategySignals;
            public string StrategyOrderList;
        }

        public static readonly CurrentStrategyContext Instance = new CurrentStrategyContext();

        public event Action<StrategyCtx> EChanged;

        public StrategyCtx Current { get; private set; }

        public void Set(StrategyCtx ctx)
        {
            Current = ctx;
            EChanged?.Invoke(ctx);
        }
    }
}
