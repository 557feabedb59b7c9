/*
 * Handles drags in the strategy tree for one command id. GetDropDirection works out which of
 * BEFORE, AFTER and INSIDE the hovered target allows for the dragged source, and Do acts only when
 * the requested direction is among them. Tradeable rows and signals are moved by copying them
 * first, removing the originals from the highest index down, and then inserting the copies. The
 * insert index is corrected for originals that were removed ahead of it. Each case casts the
 * source to the context type its drag uses, so the id and the source context have to match.
 */
using System.Collections.Generic;
using System.Linq;
using PMAdapterInterface;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using PortfolioCommon;
using CurrentStrategyContext = PortfolioCommon.CurrentStrategyContext;

namespace DormeMex.commands
{
    /// <summary>
    /// A drag in the strategy tree. The dragged selection (source) moves before or after a node
    /// of its own kind, or inside a node that holds its kind: strategies among strategies,
    /// tradeable instruments among instruments or into an instrument list or strategy,
    /// informational instruments within their row or into another row, signals among signals or
    /// into a signal list or strategy, and whole instrument or signal lists into another strategy.
    /// </summary>
    sealed class DragDropCommand : IDynamicCommand
    {
        readonly UICommandID id;
        readonly UICommandContext context;
        /// <summary>
        /// The dragged selection. Each case casts it to CurrentStrategyContext,
        /// CurrentSymbolsContext, CurrentSignalsContext or List&lt;int&gt;, depending on the id.
        /// </summary>
        readonly ICurrentContext source;

        public DragDropCommand(UICommandID _id, UICommandContext _context, ICurrentContext _source)
        {
            id = _id;
            context = _context;
            source = _source;
        }

        IPortfolioStrategies Strategies { get { return context.PortfolioManager.Strategies; } }

        /// <summary>The strategy a target holds things in: a strategy, an instrument list or a signal list.</summary>
        static int Holder(ICurrentContext target)
        {
            // Only a target read as a list of ints with exactly one entry has a holder. Any other
            // target, or a target holding several entries, gives -1.
            var list = target as List<int>;
            return list != null && list.Count == 1 ? list[0] : -1;
        }

        /// <summary>
        /// Returns the single range of a symbols context that holds exactly one range. Any other
        /// target gives null, which the drops use to tell a cell target from a strategy or list
        /// target.
        /// </summary>
        static GridRangeOwned? CellOf(ICurrentContext target)
        {
            var cells = target as CurrentSymbolsContext;
            return cells != null && cells.Count == 1 ? cells[0] : (GridRangeOwned?)null;
        }

        /// <summary>
        /// Casts the source directly, so it is valid only for the tradeable and informational
        /// instrument drags.
        /// </summary>
        IEnumerable<GridRangeOwned> SourceCells { get { return (CurrentSymbolsContext)source; } }

        /// <summary>The dragged tradeable rows, by strategy and row, in order.</summary>
        List<KeyValuePair<int, int>> SourceRows
        {
            get
            {
                // Each range is expanded into one (strategy, row) pair per row from From to To
                // inclusive. For example, ranges over rows 3..4 of strategy 2 and row 4 of
                // strategy 2 give (2,3) and (2,4), with the duplicate dropped.
                return SourceCells.SelectMany(r => Enumerable.Range(r.Range.From.Row, r.Range.To.Row - r.Range.From.Row + 1)
                    .Select(row => new KeyValuePair<int, int>(r.ID, row))).Distinct().OrderBy(p => p.Key).ThenBy(p => p.Value).ToList();
            }
        }

        public DropDirection GetDropDirection(ICurrentContext target)
        {
            // No drop is offered while the portfolio manager isn't authorized, while
            // IsCurrentModeATorRT holds, or when there is no target.
            if (!context.PortfolioManager.IsAutorized || context.Environment.IsCurrentModeATorRT || target == null)
                return DropDirection.None;
            var cell = CellOf(target);
            int holder = Holder(target);
            switch (id)
            {
                case UICommandID.DragDropStrategy:
                    // A strategy can go before or after any strategy except itself.
                    return target is CurrentStrategyContext && holder != ((CurrentStrategyContext)source)[0]
                        ? DropDirection.BEFORE | DropDirection.AFTER : DropDirection.None;
                case UICommandID.DragDropTradeableSymbol:
                    if (target is CurrentStrategyContext || target is CurrentSymbolListContext)
                        return DropDirection.INSIDE;
                    // A single tradeable cell (column 0) accepts the drop unless its row is one of
                    // the dragged rows. Dropping a block onto one of its own rows is therefore
                    // refused.
                    return cell != null && cell.Value.Range.From.Column == 0
                        && !SourceRows.Contains(new KeyValuePair<int, int>(cell.Value.ID, cell.Value.Range.From.Row))
                        ? DropDirection.BEFORE | DropDirection.AFTER : DropDirection.None;
                case UICommandID.DragDropInformationSymbol:
                    {
                        if (cell == null)
                            return DropDirection.None;
                        // Only the first dragged cell is looked at, so one informational
                        // instrument moves per drop.
                        var from = SourceCells.First();
                        var to = cell.Value;
                        // Dropping onto a tradeable cell moves the instrument INSIDE that row,
                        // which is refused for the dragged cell's own row.
                        if (to.Range.From.Column == 0)
                            return to.ID != from.ID || to.Range.From.Row != from.Range.From.Row ? DropDirection.INSIDE : DropDirection.None;
                        // Dropping onto another informational cell reorders within the same row
                        // only, and never onto the dragged cell itself.
                        return to.ID == from.ID && to.Range.From.Row == from.Range.From.Row && to.Range.From.Column != from.Range.From.Column
                            ? DropDirection.BEFORE | DropDirection.AFTER : DropDirection.None;
                    }
                case UICommandID.DragDropSignal:
                    if (target is CurrentStrategyContext || target is CurrentSignalListContext)
                        return DropDirection.INSIDE;
                    var signals = target as CurrentSignalsContext;
                    // A single target signal qualifies only if it isn't among the dragged signals.
                    return signals != null && signals.Count == 1 && !((CurrentSignalsContext)source).Contains(signals[0])
                        ? DropDirection.BEFORE | DropDirection.AFTER : DropDirection.None;
                case UICommandID.DragDropSymbolList:
                case UICommandID.DragDropSignalList:
                    // holder >= 0 requires a single target, and a list can't be dropped onto its
                    // own strategy.
                    return (target is CurrentStrategyContext || target is CurrentSymbolListContext || target is CurrentSignalListContext)
                        && holder >= 0 && holder != ((List<int>)source)[0] ? DropDirection.INSIDE : DropDirection.None;
            }
            return DropDirection.None;
        }

        public void Do(ICurrentContext target, DropDirection direction)
        {
            // Rechecking here makes a direction that isn't offered, or a drop no longer allowed,
            // do nothing.
            if ((GetDropDirection(target) & direction) == DropDirection.None)
                return;
            var cell = CellOf(target);
            switch (id)
            {
                case UICommandID.DragDropStrategy:
                    {
                        int from = ((CurrentStrategyContext)source)[0];
                        // For example, dragging strategy 1 AFTER strategy 3 gives to = 4 and
                        // Move(1, 3), while dragging 3 BEFORE 1 gives Move(3, 1).
                        int to = Holder(target) + (direction == DropDirection.AFTER ? 1 : 0);
                        Strategies.Move(from, from < to ? to - 1 : to);
                    }
                    break;
                case UICommandID.DragDropTradeableSymbol:
                    {
                        var rows = SourceRows;
                        // Copies are taken before any deletion, while the (strategy, row) pairs
                        // still point at the dragged rows.
                        var copies = rows.Select(p => SymbolRows.Copy(Strategies[p.Key].Grid, new[] { p.Value })[0]).ToArray();
                        // Deleting from the last pair back keeps the lower rows of the same
                        // strategy at their indexes.
                        foreach (var p in rows.AsEnumerable().Reverse())
                            Strategies[p.Key].Grid.DeleteSymbolRow(p.Value);
                        int strategy, at;
                        if (cell == null)
                        {
                            strategy = Holder(target);
                            // A drop on a strategy or an instrument list inserts before the grid's
                            // last row.
                            at = Strategies[strategy].Grid.RowCount - 1;
                        }
                        else
                        {
                            strategy = cell.Value.ID;
                            // Rows taken out above the target move it up.
                            at = cell.Value.Range.From.Row - rows.Count(p => p.Key == strategy && p.Value < cell.Value.Range.From.Row)
                                + (direction == DropDirection.AFTER ? 1 : 0);
                        }
                        SymbolRows.Insert(Strategies[strategy].Grid, at, copies);
                    }
                    break;
                case UICommandID.DragDropInformationSymbol:
                    {
                        var from = SourceCells.First();
                        var grid = Strategies[from.ID].Grid;
                        var to = cell.Value;
                        if (direction == DropDirection.INSIDE)
                        {
                            var target_grid = Strategies[to.ID].Grid;
                            // Searches for the first empty informational column of the target row,
                            // or -1 if the row is full.
                            int free = Enumerable.Range(1, target_grid.ColumnCount - 1).Where(c => target_grid.Symbols[to.Range.From.Row, c].Empty).DefaultIfEmpty(-1).First();
                            // A full row leaves both grids unchanged.
                            if (free < 0)
                                return;
                            target_grid.Symbols[to.Range.From.Row, free] = grid.Symbols[from.Range.From];
                            // The source cell is emptied after its instrument has been written to
                            // the target row.
                            grid.Symbols[from.Range.From] = new Instrument("");
                            break;
                        }
                        // Reorders the row's informational instruments.
                        int row = from.Range.From.Row;
                        var infos = Enumerable.Range(1, grid.ColumnCount - 1).Select(c => grid.Symbols[row, c]).ToList();
                        var moved = infos[from.Range.From.Column - 1];
                        infos.RemoveAt(from.Range.From.Column - 1);
                        // For example, dropping column 1 AFTER column 3 turns [A,B,C] into [B,C]
                        // and then inserts A at 3-1-1+1 = 2, giving [B,C,A].
                        int index = to.Range.From.Column - 1 - (to.Range.From.Column > from.Range.From.Column ? 1 : 0) + (direction == DropDirection.AFTER ? 1 : 0);
                        infos.Insert(index, moved);
                        // Writes every informational column back, so the shifted neighbours land
                        // in their new columns.
                        for (int c = 1; c < grid.ColumnCount; c++)
                            grid.Symbols[row, c] = infos[c - 1];
                    }
                    break;
                case UICommandID.DragDropSignal:
                    {
                        // Sorting by strategy and index lets the reverse removal below delete
                        // higher indexes first.
                        var moved = ((CurrentSignalsContext)source).Distinct().OrderBy(s => s.StrategyID).ThenBy(s => s.Id).ToList();
                        var copies = moved.Select(s => new SignalCopy(Strategies[s.StrategyID].Signals[s.Id])).ToArray();
                        // Removing from the back keeps the indexes of the signals still to be
                        // removed valid.
                        foreach (var s in moved.AsEnumerable().Reverse())
                            Strategies[s.StrategyID].Signals.Remove(s.Id);
                        var signals = target as CurrentSignalsContext;
                        if (signals == null)
                        {
                            // Dropping on a strategy or a signal list adds the copies through
                            // SignalCopy.AddTo.
                            SignalCopy.AddTo(Strategies[Holder(target)], copies);
                            break;
                        }
                        var at = signals[0];
                        // For example, dropping signals 0 and 1 AFTER signal 4 of the same
                        // strategy gives 4 - 2 + 1 = 3.
                        int index = at.Id - moved.Count(s => s.StrategyID == at.StrategyID && s.Id < at.Id) + (direction == DropDirection.AFTER ? 1 : 0);
                        var list = Strategies[at.StrategyID].Signals;
                        SignalCopy.AddTo(Strategies[at.StrategyID], copies);
                        // The loop takes the copies as the last copies.Length signals and moves
                        // them, in order, to index, index+1, and so on.
                        for (int k = 0; k < copies.Length; k++)
                            list.Move(list.Count - copies.Length + k, index + k);
                    }
                    break;
                case UICommandID.DragDropSymbolList:
                    {
                        var from = Strategies[((List<int>)source)[0]].Grid;
                        var to = Strategies[Holder(target)].Grid;
                        // All source rows go before the target's last row, and the source grid is
                        // cleared only after they have been copied.
                        SymbolRows.Insert(to, to.RowCount - 1, SymbolRows.CopyAll(from));
                        from.ClearSymbolRows();
                    }
                    break;
                case UICommandID.DragDropSignalList:
                    {
                        var from = Strategies[((List<int>)source)[0]];
                        SignalCopy.AddTo(Strategies[Holder(target)], from.Signals.Select(s => new SignalCopy(s)).ToArray());
                        // Removes from the last signal down until the source strategy has none.
                        for (int i = from.Signals.Count - 1; i >= 0; i--)
                            from.Signals.Remove(i);
                    }
                    break;
            }
        }

        public void Dispose()
        {
        }
    }
}
