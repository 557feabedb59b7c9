namespace PMAdapterInterface.portfolio
{
    /// <summary>The grid names and the tree names of one change are the same value.</summary>
    public enum ChangeType
    {
        AddRange,
        Inserted = AddRange,
        RemoveRange,
        Removed = RemoveRange,
        MoveRange,
        Shift = MoveRange,
        RefreshRange
    }

    /// <summary>Strategy First inserted, removed or renamed; or moved from First to Second.</summary>
    public class StrategyChangeInfo
    {
        public ChangeType ChangeType { get; private set; }
        public int First { get; private set; }
        public int Second { get; private set; }
        public int LowerMoveBound { get { return System.Math.Min(First, Second); } }

        public StrategyChangeInfo(ChangeType type, int first, int second)
        {
            ChangeType = type;
            First = first;
            Second = second;
        }
    }

    public class SignalChangeInfo
    {
        public ChangeType ChangeType { get; private set; }
        public SignalIdOwned First { get; private set; }
        public int StrategyId { get { return First.StrategyID; } }

        public SignalChangeInfo(ChangeType type, SignalIdOwned first)
        {
            ChangeType = type;
            First = first;
        }
    }

    /// <summary>Cells of strategy StrategyId that changed; rows added or removed from First.Range on.</summary>
    public class GridRangeOwnedChanging
    {
        public GridRangeOwned First { get; private set; }
        public ChangeType ChangeType { get; private set; }
        public int StrategyId { get { return First.ID; } }

        public GridRangeOwnedChanging(int strategyId, GridRange range, ChangeType type)
        {
            First = new GridRangeOwned(strategyId, range);
            ChangeType = type;
        }
    }
}
