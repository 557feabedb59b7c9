/*
 * Handles instrument commands from the grid and tree menus. CanDo checks the selected cells,
 * tradeable rows or single instrument list for each command id, and Run edits the grids through
 * Symbol, SetSymbol, Cell and the row helpers. New rows are always inserted at RowCount - 1,
 * before the empty last row. Row deletions run from the highest row down so the remaining indexes
 * stay valid. The copy commands leave Instrument[][] rows on the Clipboard, which every paste
 * command and PasteToStrategy in the strategy commands accept. Import and export read and write
 * the single selected list as tab-separated lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PMAdapterInterface;
using PMAdapterInterface.portfolio;

namespace DormeMex.commands
{
    /// <summary>
    /// Instrument management from the grid's and the tree's menus: format, insert, remove, clear,
    /// delete rows, move, copy and paste instruments and instrument lists, import and export a
    /// list. They act on the selected cells (Environment.CurrentSymbols) or the selected
    /// instrument list (Environment.CurrentSymbolList). Column 0 holds the tradeable instrument of
    /// a row, the others its informational ones; the last row of a grid is always empty.
    /// </summary>
    sealed class SymbolCommand_UI : PortfolioEditCommand
    {
        public SymbolCommand_UI(UICommandID _id, UICommandContext _context) : base(_id, _context) { }

        protected override bool IsCopy
        {
            get
            {
                // These commands copy or export and don't change any grid.
                return id == UICommandID.CopyGridSymbolsToClipboard || id == UICommandID.CopySymbolsRow
                    || id == UICommandID.CopySymbolList || id == UICommandID.ExportInstrumentList;
            }
        }

        /// <summary>The one selected cell, or null.</summary>
        GridRangeOwned? SingleCell
        {
            get
            {
                var ranges = SelectedRanges.ToArray();
                // A single cell needs exactly one selected range, and that range must be one cell.
                return ranges.Length == 1 && ranges[0].Range.IsSingleCell ? ranges[0] : (GridRangeOwned?)null;
            }
        }

        /// <summary>The one selected instrument list (strategy index), or -1.</summary>
        int SymbolList
        {
            // Both a selection of several lists and an index past the strategy count give -1.
            get { return Env.CurrentSymbolList.Count == 1 && Env.CurrentSymbolList[0] < Strategies.Count ? Env.CurrentSymbolList[0] : -1; }
        }

        ISymbolsGrid Grid(int strategy) { return Strategies[strategy].Grid; }

        int FreeColumn(GridRangeOwned cell)
        {
            var grid = Grid(cell.ID);
            // Returns the first empty informational column (1 to ColumnCount-1) in the cell's row,
            // or -1. For example, with four columns and column 1 filled, it returns 2.
            return Enumerable.Range(1, grid.ColumnCount - 1).Where(c => grid.Symbols[cell.Range.From.Row, c].Empty).DefaultIfEmpty(-1).First();
        }

        /// <summary>The neighbour an informational instrument swaps with, or null.</summary>
        GridRangeOwned? InfNeighbour
        {
            get
            {
                var cell = SingleCell;
                // Only a filled informational cell can move.
                if (cell == null || cell.Value.Range.From.Column < 1 || Symbol(cell.Value).Empty)
                    return null;
                var rc = cell.Value.Range.From;
                // Up looks one column left and Down one column right.
                int column = rc.Column + (id == UICommandID.MoveInformationSymbolUp ? -1 : 1);
                // The neighbour must lie inside the informational columns and be filled, so an
                // instrument never swaps with an empty cell.
                if (column < 1 || column >= Grid(cell.Value.ID).ColumnCount || Symbol(Cell(cell.Value.ID, rc.Row, column)).Empty)
                    return null;
                return Cell(cell.Value.ID, rc.Row, column);
            }
        }

        /// <summary>The one selected block of rows that tradeable Up/Down moves, or null.</summary>
        GridRangeOwned? RowBlock
        {
            get
            {
                var ranges = SelectedRanges.ToArray();
                // The block may not include the empty last row.
                if (ranges.Length != 1 || ranges[0].Range.To.Row >= Grid(ranges[0].ID).RowCount - 1)
                    return null;
                var r = ranges[0].Range;
                // Up needs a row above the block. Down needs a filled row below it, which is at
                // most RowCount - 2. For example, with RowCount 6, a block over rows 3..4 can't
                // move down.
                bool can = id == UICommandID.MoveTradeableSymbolUp ? r.From.Row > 0 : r.To.Row < Grid(ranges[0].ID).RowCount - 2;
                return can ? ranges[0] : (GridRangeOwned?)null;
            }
        }

        protected override bool CanDo()
        {
            var cell = SingleCell;
            switch (id)
            {
                case UICommandID.FormatInstrumentsWithAdding:
                    return cell != null;
                case UICommandID.FormatTradeableInstrument:
                    // Formatting a tradeable instrument needs a filled cell in column 0.
                    return cell != null && cell.Value.Range.From.Column == 0 && !Symbol(cell.Value).Empty;
                case UICommandID.InsertTradeableSymbol:
                case UICommandID.ImportInstrumentList:
                    return SymbolList >= 0;
                case UICommandID.InsertInformationalSymbol:
                    // An informational instrument can be added only beside a filled tradeable
                    // instrument and only if its row has an empty column.
                    return cell != null && cell.Value.Range.From.Column == 0 && !Symbol(cell.Value).Empty && FreeColumn(cell.Value) > 0;
                case UICommandID.RemoveTradeableInstrument:
                case UICommandID.CopySymbolsRow:
                    return SelectedTrRows.Any();
                case UICommandID.DeleteRow:
                    // At least one range must start above the empty last row.
                    return SelectedRanges.Any(r => r.Range.From.Row < Grid(r.ID).RowCount - 1);
                case UICommandID.MoveTradeableSymbolUp:
                case UICommandID.MoveTradeableSymbolDown:
                    return RowBlock != null;
                case UICommandID.MoveInformationSymbolUp:
                case UICommandID.MoveInformationSymbolDown:
                    return InfNeighbour != null;
                case UICommandID.PasteGridSymbolsFromClipboard:
                    return Clipboard is Instrument[][] && SelectedRanges.Any();
                case UICommandID.PasteToTradeableSymbol:
                    return Clipboard is Instrument[][] && SelectedTrRows.Any();
                case UICommandID.CopySymbolList:
                case UICommandID.ExportInstrumentList:
                    // The list must hold at least one row besides the empty last row.
                    return SymbolList >= 0 && Grid(SymbolList).RowCount > 1;
                case UICommandID.PasteToSymbolList:
                    return Clipboard is Instrument[][] && SymbolList >= 0;
                default:
                    // FormatSymbolsWithoutAdding, ClearInstrument, CopyGridSymbolsToClipboard
                    return SelectedCells.Any(c => !Symbol(c).Empty);
            }
        }

        protected override void Run(object _data)
        {
            var cell = SingleCell;
            switch (id)
            {
                case UICommandID.FormatInstrumentsWithAdding:
                    // An empty cell opens the dialog with the default instrument settings.
                    Format(Symbol(cell.Value).Empty ? PM.DefaultSymbolInfo.Defaults : Symbol(cell.Value));
                    break;
                case UICommandID.FormatTradeableInstrument:
                    Format(Symbol(cell.Value));
                    break;
                case UICommandID.FormatSymbolsWithoutAdding:
                    // The cells to format are fixed before any dialog opens.
                    foreach (var c in SelectedCells.Where(c => !Symbol(c).Empty).ToArray())
                        Format(Symbol(c));
                    break;
                // The new instrument goes into the free cell, which is selected and typed into or
                // filled from the format dialog.
                case UICommandID.InsertTradeableSymbol:
                    SelectAndFormat(Cell(SymbolList, Grid(SymbolList).RowCount - 1, 0));
                    break;
                case UICommandID.InsertInformationalSymbol:
                    SelectAndFormat(Cell(cell.Value.ID, cell.Value.Range.From.Row, FreeColumn(cell.Value)));
                    break;
                case UICommandID.RemoveTradeableInstrument:
                    foreach (var rows in SelectedTrRows.ToArray())
                        DeleteRows(rows.Key, rows);
                    break;
                case UICommandID.DeleteRow:
                    foreach (var r in SelectedRanges.ToArray())
                        DeleteRows(r.ID, Enumerable.Range(r.Range.From.Row, r.Range.To.Row - r.Range.From.Row + 1));
                    break;
                case UICommandID.ClearInstrument:
                    foreach (var c in SelectedCells.Where(c => !Symbol(c).Empty).ToArray())
                        SetSymbol(c, new Instrument(""));
                    break;
                case UICommandID.MoveTradeableSymbolUp:
                case UICommandID.MoveTradeableSymbolDown:
                    {
                        var block = RowBlock.Value;
                        var r = block.Range;
                        int step = id == UICommandID.MoveTradeableSymbolUp ? -1 : 1;
                        // The row beside the block moves to its other end.
                        if (step < 0)
                            Grid(block.ID).MoveSymbolRow(r.From.Row - 1, r.To.Row);
                        else
                            Grid(block.ID).MoveSymbolRow(r.To.Row + 1, r.From.Row);
                        // The selection follows the block by one row. For example, moving rows
                        // 2..3 up moves row 1 to 3 and then selects 1..2.
                        Env.DataMediator.SelectSymbols(new[] { new GridRangeOwned(block.ID, new GridRange(
                            new GridRC(r.From.Row + step, r.From.Column), new GridRC(r.To.Row + step, r.To.Column))) });
                    }
                    break;
                case UICommandID.MoveInformationSymbolUp:
                case UICommandID.MoveInformationSymbolDown:
                    {
                        var other = InfNeighbour.Value;
                        var moved = Symbol(cell.Value);
                        SetSymbol(cell.Value, Symbol(other));
                        SetSymbol(other, moved);
                        // Selects the neighbour's position, which now holds the moved instrument.
                        Env.DataMediator.SelectInfSymbol(other.ID, other.Range.From.Row, other.Range.From.Column);
                    }
                    break;
                case UICommandID.CopyGridSymbolsToClipboard:
                    {
                        // Copies only the first selected range, as a rows × columns block.
                        var r = SelectedRanges.First();
                        Clipboard = Enumerable.Range(r.Range.From.Row, r.Range.To.Row - r.Range.From.Row + 1).Select(row =>
                            Enumerable.Range(r.Range.From.Column, r.Range.To.Column - r.Range.From.Column + 1).Select(c => Symbol(Cell(r.ID, row, c))).ToArray()).ToArray();
                    }
                    break;
                case UICommandID.PasteGridSymbolsFromClipboard:
                    {
                        // The copied block is laid from the first selected cell on, as far as the grid is wide.
                        var from = SelectedRanges.First();
                        var block = (Instrument[][])Clipboard;
                        for (int i = 0; i < block.Length; i++)
                            for (int j = 0; j < block[i].Length && from.Range.From.Column + j < Grid(from.ID).ColumnCount; j++)
                                SetSymbol(Cell(from.ID, from.Range.From.Row + i, from.Range.From.Column + j), block[i][j]);
                    }
                    break;
                case UICommandID.CopySymbolsRow:
                    // Copies each strategy's rows in ascending order, one strategy after another.
                    Clipboard = SelectedTrRows.SelectMany(rows => SymbolRows.Copy(Grid(rows.Key), rows.OrderBy(r => r))).ToArray();
                    break;
                case UICommandID.PasteToTradeableSymbol:
                    {
                        var rows = SelectedTrRows.First();
                        // Pasted rows go right after the highest selected row of the first
                        // strategy.
                        SymbolRows.Insert(Grid(rows.Key), rows.Max() + 1, (Instrument[][])Clipboard);
                    }
                    break;
                case UICommandID.CopySymbolList:
                    Clipboard = SymbolRows.CopyAll(Grid(SymbolList));
                    break;
                case UICommandID.PasteToSymbolList:
                    SymbolRows.Insert(Grid(SymbolList), Grid(SymbolList).RowCount - 1, (Instrument[][])Clipboard);
                    break;
                case UICommandID.ImportInstrumentList:
                    // Uses a path passed as data; otherwise the user is asked for a file.
                    Import(_data as string ?? AskPath(new OpenFileDialog()));
                    break;
                case UICommandID.ExportInstrumentList:
                    Export(_data as string ?? AskPath(new SaveFileDialog { DefaultExt = "txt" }));
                    break;
            }
        }

        void Format(Instrument symbol)
        {
            PM.Show_format_symbol_dialog(symbol, ESelectSymbolStartPage.FormatSymbolsTab);
        }

        void SelectAndFormat(GridRangeOwned cell)
        {
            Env.DataMediator.SelectSymbols(new[] { cell });
            Format(PM.DefaultSymbolInfo.Defaults);
        }

        void DeleteRows(int strategy, System.Collections.Generic.IEnumerable<int> rows)
        {
            // Deleting higher rows first keeps the lower rows at their indexes.
            foreach (var row in rows.Distinct().OrderByDescending(r => r).ToArray())
                Grid(strategy).DeleteSymbolRow(row);
        }

        static string AskPath(FileDialog dialog)
        {
            // The dialog is disposed after it closes, and a cancel returns null.
            dialog.Filter = "Instrument list (*.txt)|*.txt|All files (*.*)|*.*";
            using (dialog)
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>
        /// An instrument list file: a line per row, its instruments separated by tabs, each
        /// written as the grid shows it ("name size resolution").
        /// </summary>
        void Export(string path)
        {
            if (path == null)
                return;
            // TrimEnd removes the tabs left by trailing cells whose text is empty.
            File.WriteAllLines(path, SymbolRows.CopyAll(Grid(SymbolList)).Select(row =>
                string.Join("\t", row.Select(s => s.ToString())).TrimEnd('\t')));
        }

        /// <summary>Appends the file's rows; each instrument is read like text typed into a cell.</summary>
        void Import(string path)
        {
            if (path == null)
                return;
            // Blank lines are skipped, and each tab-separated piece becomes one cell of the row.
            var rows = File.ReadAllLines(path).Where(l => !string.IsNullOrWhiteSpace(l))
                .Select(l => l.Split('\t').Select(Parse).ToArray()).ToArray();
            SymbolRows.Insert(Grid(SymbolList), Grid(SymbolList).RowCount - 1, rows);
        }

        Instrument Parse(string text)
        {
            var symbol = new Instrument("");
            // An empty piece keeps its column as an empty cell.
            if (string.IsNullOrWhiteSpace(text))
                return symbol;
            try
            {
                new CSymbolInfoParser(PM, true).Parse(text, ref symbol);
            }
            catch (UnparsedResolutionException)
            {
                // The name is read; the default resolution stays.
            }
            // The parsed name and data feed are resolved through GetOrAddSymbol. Any parser
            // exception other than UnparsedResolutionException leaves Import before any row is
            // added.
            PM.GetOrAddSymbol(symbol.Name, symbol.DataFeed, ref symbol);
            return symbol;
        }
    }
}
