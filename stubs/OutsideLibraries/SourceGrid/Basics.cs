// Stand-in for SourceGrid (not served): positions, ranges, selection regions, modes and event arguments.
using System;
using System.Collections;
using System.Collections.Generic;

namespace SourceGrid
{
    public struct Position : IEquatable<Position>
    {
        public static readonly Position Empty = new Position(-1, -1);

        public Position(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public bool Equals(Position other) { return Row == other.Row && Column == other.Column; }

        public override bool Equals(object obj) { return obj is Position && Equals((Position)obj); }

        public override int GetHashCode() { return Row * 397 ^ Column; }

        public static bool operator ==(Position a, Position b) { return a.Equals(b); }

        public static bool operator !=(Position a, Position b) { return !a.Equals(b); }

        public override string ToString() { return Row + ";" + Column; }
    }

    /// <summary>A rectangle of cells; the corners are sorted, so Start is the top left one.</summary>
    public struct Range
    {
        public static readonly Range Empty = new Range { Start = Position.Empty, End = Position.Empty };

        public Range(int startRow, int startCol, int endRow, int endCol)
        {
            Start = new Position(Math.Min(startRow, endRow), Math.Min(startCol, endCol));
            End = new Position(Math.Max(startRow, endRow), Math.Max(startCol, endCol));
        }

        public Range(Position start, Position end) : this(start.Row, start.Column, end.Row, end.Column) { }

        public Position Start { get; private set; }

        public Position End { get; private set; }

        public int RowsCount { get { return IsEmpty() ? 0 : End.Row - Start.Row + 1; } }

        public int ColumnsCount { get { return IsEmpty() ? 0 : End.Column - Start.Column + 1; } }

        public bool IsEmpty() { return Start == Position.Empty; }

        public bool Contains(Position p)
        {
            return !IsEmpty() && p.Row >= Start.Row && p.Row <= End.Row && p.Column >= Start.Column && p.Column <= End.Column;
        }

        public Range Intersect(Range range)
        {
            if (IsEmpty() || range.IsEmpty()) return Empty;
            int r1 = Math.Max(Start.Row, range.Start.Row), c1 = Math.Max(Start.Column, range.Start.Column);
            int r2 = Math.Min(End.Row, range.End.Row), c2 = Math.Min(End.Column, range.End.Column);
            return r1 > r2 || c1 > c2 ? Empty : new Range(r1, c1, r2, c2);
        }
    }

    public class RangeRegion : IEnumerable<Range>
    {
        private readonly List<Range> ranges;

        public RangeRegion(IEnumerable<Range> ranges)
        {
            this.ranges = new List<Range>(ranges);
        }

        public int Count { get { return ranges.Count; } }

        public Range this[int index] { get { return ranges[index]; } }

        public IEnumerator<Range> GetEnumerator() { return ranges.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RangeRegionChangedEventArgs : EventArgs
    {
    }

    public class ColumnInfoEventArgs : EventArgs
    {
        public ColumnInfoEventArgs(Grid.GridColumn column)
        {
            Column = column;
        }

        public Grid.GridColumn Column { get; private set; }
    }

    [Flags]
    public enum EditableMode
    {
        None = 0,
        Focus = 1,
        DoubleClick = 2,
        F2Key = 4,
        AnyKey = 8
    }

    public enum CellOptimizeMode
    {
        Both, ForRows, ForColumns
    }

    public enum GridSelectionMode
    {
        Cell, Row, Column
    }

    /// <summary>A cell of a grid at a position, as the controllers and editors see it.</summary>
    public struct CellContext
    {
        public CellContext(Grid grid, Position position)
        {
            Grid = grid;
            Position = grid.OwnerPosition(position);
        }

        public Grid Grid { get; private set; }

        public Position Position { get; private set; }

        public Cells.Cell Cell { get { return Grid[Position.Row, Position.Column]; } }

        public Range CellRange { get { return Grid.CellRange(Position); } }

        public object Value { get { return Cell == null ? null : Cell.Value; } }

        public void StartEdit() { Grid.StartEdit(this); }

        public bool EndEdit(bool cancel) { return Grid.EndEdit(cancel); }
    }
}

namespace SourceGrid.Selection
{
    /// <summary>The selected ranges of a grid and its focused (active) cell.</summary>
    public class SelectionBase
    {
        private readonly Grid grid;
        private readonly List<Range> ranges = new List<Range>();

        internal SelectionBase(Grid grid)
        {
            this.grid = grid;
            ActivePosition = Position.Empty;
        }

        public event EventHandler<RangeRegionChangedEventArgs> SelectionChanged;

        public Position ActivePosition { get; private set; }

        public RangeRegion GetSelectionRegion() { return new RangeRegion(ranges); }

        public bool IsSelectedCell(Position position) { return ranges.Exists(r => r.Contains(position)); }

        /// <summary>Clears the selection; with maintainFocus the focused cell stays focused and selected.</summary>
        public void ResetSelection(bool maintainFocus)
        {
            ranges.Clear();
            if (maintainFocus && ActivePosition != Position.Empty)
                ranges.Add(new Range(ActivePosition, ActivePosition));
            else
                ActivePosition = Position.Empty;
            OnChanged();
        }

        public void SelectRange(Range range, bool select)
        {
            if (select)
                ranges.Add(range);
            else
                ranges.RemoveAll(r => range.Intersect(r).Equals(r));
            OnChanged();
        }

        public void SelectCell(Position position, bool select) { SelectRange(new Range(position, position), select); }

        /// <summary>Makes the cell the focused one, selects it and scrolls it into view.</summary>
        public bool Focus(Position position, bool resetSelection)
        {
            if (!grid.CanFocusCell(position)) return false;
            ActivePosition = grid.OwnerPosition(position);
            if (resetSelection) ranges.Clear();
            if (!IsSelectedCell(ActivePosition)) ranges.Add(grid.CellRange(ActivePosition));
            grid.EnsureVisible(ActivePosition);
            OnChanged();
            return true;
        }

        internal void SelectFromActive(Position to)
        {
            ranges.Clear();
            ranges.Add(new Range(ActivePosition, to));
            OnChanged();
        }

        private void OnChanged()
        {
            grid.Invalidate();
            SelectionChanged?.Invoke(grid, new RangeRegionChangedEventArgs());
        }
    }
}
