/*
 * Extension methods on the WPF DataGrid that give spreadsheet-like editing over rows implementing
 * IGridItemAdapter, which expose string values by column index. Cells are serialised as
 * tab-separated fields in newline-separated lines; before parsing clipboard text, CanPaste and
 * Paste turn "\r\n" into "\n" and drop trailing newlines. Columns are addressed by each grid
 * column's DisplayIndex and rows by the item's index in dGrid.Items. Edits go through SetValue,
 * and most editing methods then call OnHandleChanged once for each affected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using VisualLibrary.Controls.DataGridWPF;
using DormeMex.Interfaces;

namespace DormeMex.Helper
{
    internal static class EditorUtils
    {

        /// <summary>
        /// A null grid is ignored. An empty selection gives a default cell info, and BeginEdit is
        /// called unless the first selected cell is found and is already editing.
        /// </summary>
        public static void Edit(this DataGrid dGrid)
        {
            if (dGrid != null)
            {
                DataGridCellInfo firstCell = dGrid.SelectedCells.FirstOrDefault();
                DataGridCell gridCell = firstCell.GetCell();
                if (gridCell == null || !gridCell.IsEditing)
                {
                    dGrid.BeginEdit();
                }
            }
        }

        public static bool CanSelectedCellAny(this DataGrid dGrid)
        {
            return dGrid.SelectedCells.Any(c => c.Item is IGridItemAdapter);
        }
        /// <summary>
        /// Walks SelectedCells in their own order, starting a new line whenever a cell's row index
        /// differs from the previous one and putting a tab between cells of the same row;
        /// rowStarted is never reset because it only suppresses the first tab. Example: cells
        /// (r0,c0)=a, (r0,c1)=b, (r1,c0)=c give "a\tb\nc", with no trailing newline.
        /// </summary>
        public static string GetCsvDataWithSelectedCells(this DataGrid dGrid)
        {
            StringBuilder sb = new StringBuilder();
            if (dGrid.SelectedCells.Any(c => c.Item is IGridItemAdapter))
            {
                int row = dGrid.Items.IndexOf(dGrid.SelectedCells[0].Item);
                bool rowStarted = false;
                foreach (DataGridCellInfo cell in dGrid.SelectedCells)
                {
                    if (cell.Item is IGridItemAdapter)
                    {
                        int cellRow = dGrid.Items.IndexOf(cell.Item);
                        if (row != cellRow)
                        {
                            row = cellRow;
                            sb.Append("\n");
                        }
                        else if (rowStarted)
                        {
                            sb.Append("\t");
                        }
                        else
                        {
                            rowStarted = true;
                        }
                        sb.Append(((IGridItemAdapter)cell.Item).GetStringValue(cell.Column.DisplayIndex));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Serialises every adapter item across every grid column, in column collection order, one
        /// line per item.
        /// </summary>
        public static string GetCsvDataAll(this DataGrid dGrid)
        {
            StringBuilder sb = new StringBuilder();
            IGridItemAdapter[] gridItems = dGrid.Items.OfType<IGridItemAdapter>().ToArray();
            if (gridItems.Any())
            {
                bool valueWritten;
                foreach (IGridItemAdapter gridItem in gridItems)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("\n");
                    }
                    valueWritten = false;
                    foreach (DataGridColumn column in dGrid.Columns)
                    {
                        if (valueWritten)
                        {
                            sb.Append("\t");
                        }
                        else
                        {
                            valueWritten = true;
                        }
                        sb.Append(gridItem.GetStringValue(column.DisplayIndex));
                    }

                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Replaces the clipboard's text with the selected cells in the format built by
        /// GetCsvDataWithSelectedCells.
        /// </summary>
        public static void Copy(this DataGrid dGrid)
        {
            Clipboard.SetData(DataFormats.Text, GetCsvDataWithSelectedCells(dGrid));
        }

        /// <summary>
        /// Overwrites the collection from its first item. Every line must have the same field
        /// count, and that count must not exceed either the grid's column count or the item's
        /// CountColumns. Line i overwrites item i, or a new T is appended; fields missing from a
        /// line are set to "" up to the grid's column count. Items beyond the number of lines are
        /// then removed, so "a\tb\nc\td" applied to 5 items sets items 0 and 1 and removes items 2
        /// to 4.
        /// </summary>
        public static void ApplyCsv<T>(this DataGrid dGrid, string csvData, ObservableCollection<T> collection) 
            where T : class, IGridItemAdapter, new()
        {

            // "\r\n" is not normalised here, and a trailing "\n" adds a final line with a single
            // empty field.
            string[][] sItems = csvData.Split('\n').Select(s => s.Split('\t')).ToArray();
            if (sItems.All(arr => arr.Length == sItems[0].Length) && sItems[0].Length <= dGrid.Columns.Count)
            {
                // The first item, or a fresh T when the collection is empty, only supplies
                // CountColumns.
                T item = collection.FirstOrDefault();
                if (item == null)
                {
                    item = new T();
                }
                if (sItems[0].Length <= item.CountColumns)
                {
                    for (int i = 0; i < sItems.Length; i++)
                    {
                        T rowItem = collection.Count <= i ? null : collection[i];
                        if (rowItem == null)
                        {
                            rowItem = new T();
                            collection.Add(rowItem);
                        }
                        int countColumns = rowItem.CountColumns;
                        for (int j = 0; j < countColumns; j++)
                        {
                            if (j < sItems[i].Length)
                            {
                                rowItem.SetValue(j, sItems[i][j]);
                            }
                            else
                            {
                                if (j < dGrid.Columns.Count)
                                {
                                    rowItem.SetValue(j, "");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                    }
                    while (collection.Count > sItems.Length)
                    {
                        collection.RemoveAt(collection.Count - 1);
                    }
                }
            }
        }
        /// <summary>
        /// Pasting needs clipboard text and a selection, lines of equal field count, and room for
        /// those fields starting at the leftmost selected column. Example: leftmost column 2 with
        /// CountColumns 5 accepts 3 fields (2+3=5) but rejects 4.
        /// </summary>
        public static bool CanPaste<T>(this DataGrid dGrid)
            where T : class, IGridItemAdapter, new()
        {
            bool canPaste = Clipboard.ContainsText() && dGrid.SelectedCells.Any();
            if (canPaste)
            {
                int firstColumn = dGrid.SelectedCells.Min(c => c.Column.DisplayIndex);
                T item = dGrid.Items.OfType<T>().FirstOrDefault();
                if (item == null)
                {
                    item = new T();
                }
                // Trimming trailing newlines drops the line break that spreadsheet copies usually
                // end with, which would otherwise create a line with one empty field.
                string[][] sItems = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n').Select(s => s.Split('\t')).ToArray();
                canPaste = sItems.All(arr => arr.Length == sItems[0].Length) && ((sItems[0].Length + firstColumn) <= item.CountColumns);
            }
            return canPaste;
        }
        /// <summary>
        /// Repeats the checks in CanPaste and then pastes in one of three modes, chosen by the
        /// shape of the clipboard text.
        /// </summary>
        public static void Paste<T>(this DataGrid dGrid, ObservableCollection<T> collection) 
            where T : class, IGridItemAdapter, new()
        {
            if (Clipboard.ContainsText() && dGrid.SelectedCells.Any())
            {
                string[][] sItems = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n').Select(s => s.Split('\t')).ToArray();
                if (sItems.All(arr => arr.Length == sItems[0].Length))
                {
                    int firstColumn = dGrid.SelectedCells.Min(c => c.Column.DisplayIndex);
                    T firstItem = dGrid.Items.OfType<T>().FirstOrDefault();
                    if (firstItem == null)
                    {
                        firstItem = new T();
                    }
                    if (sItems[0].Length + firstColumn <= firstItem.CountColumns)
                    {

                        if (sItems.Length == 1)
                        {

                            // Distinct items of the selected rows; an item that is not a T is
                            // replaced by a new T appended to the collection.
                            object[] items = dGrid.SelectedCells.Select(s => s.Item).Distinct().ToArray();
                            // A single value fills every column from the leftmost to the rightmost
                            // selected column in each selected row, including columns in that
                            // range that were not selected. Example: "x" over columns 1 to 3 in
                            // two rows sets six cells.
                            if (sItems[0].Length == 1)
                            {
                                int lastColumn = dGrid.SelectedCells.Max(c => c.Column.DisplayIndex);
                                foreach (object selectedItem in items)
                                {
                                    T rowItem = selectedItem as T;

                                    if (rowItem == null)
                                    {
                                        rowItem = new T();
                                        collection.Add(rowItem);
                                    }
                                    for (int column = firstColumn; column <= lastColumn; column++)
                                    {
                                        rowItem.SetValue(column, sItems[0][0]);
                                    }
                                    rowItem.OnHandleChanged();
                                }
                            }
                            else
                            {
                                // A single line with several fields is written into each selected
                                // row, starting at the leftmost selected column.
                                foreach (object selectedItem in items)
                                {
                                    T rowItem = selectedItem as T;

                                    if (rowItem == null)
                                    {
                                        rowItem = new T();
                                        collection.Add(rowItem);
                                    }
                                    for (int column = 0; column < sItems[0].Length; column++)
                                    {
                                        rowItem.SetValue(firstColumn + column, sItems[0][column]);
                                    }
                                    rowItem.OnHandleChanged();
                                }
                            }
                        }
                        else
                        {
                            // Several lines go into consecutive collection positions, starting at
                            // the row index of the first cell in SelectedCells, and new T items
                            // are appended past the end. Example: starting at index 8 in a 9-item
                            // collection with 3 lines, item 8 is overwritten and two items are
                            // appended.
                            int index = dGrid.Items.IndexOf(dGrid.SelectedCells[0].Item);
                            for (int i = 0; i < sItems.Length; i++)
                            {
                                T rowItem = collection.Count <= index ? null : collection[index];
                                index++;
                                if (rowItem == null)
                                {
                                    rowItem = new T();
                                    collection.Add(rowItem);
                                }
                                for (int j = 0; j < sItems[i].Length; j++)
                                {
                                    rowItem.SetValue(firstColumn + j, sItems[i][j]);
                                }
                                rowItem.OnHandleChanged();

                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes each distinct selected row item from the collection; items that are not T, or
        /// not in the collection, are skipped.
        /// </summary>
        public static void Delete<T>(this DataGrid dGrid, ObservableCollection<T> collection)
            where T : class, IGridItemAdapter, new()
        {
            if (dGrid.SelectedCells.Any(c => c.Item is IGridItemAdapter))
            {
                T[] itemInfos = dGrid.SelectedCells.Select(s => s.Item).Distinct().OfType<T>().ToArray();
                foreach (T rowItem in itemInfos)
                {
                    if (collection.Contains(rowItem))
                    {
                        collection.Remove(rowItem);
                    }
                }
            }
        }

        /// <summary>
        /// Blanks every selected adapter cell first, then raises OnHandleChanged once per distinct
        /// row rather than once per cell.
        /// </summary>
        public static void ClearContents(this DataGrid dGrid)
        {
            if (dGrid.SelectedCells.Any(c => c.Item is IGridItemAdapter))
            {
                foreach (DataGridCellInfo cell in dGrid.SelectedCells)
                {
                    if (cell.Item is IGridItemAdapter)
                    {
                        ((IGridItemAdapter)cell.Item).SetValue(cell.Column.DisplayIndex, "");
                    }
                }
                foreach (IGridItemAdapter item in dGrid.SelectedCells.Select(s => s.Item).Distinct().OfType<IGridItemAdapter>().ToArray())
                {
                    item.OnHandleChanged();
                }
            }
        }

        /// <summary>
        /// Copies the selected columns' values from a source row into every selected row. With
        /// several rows selected, the source is the topmost selected row; with one row, it is the
        /// row above it, and on row 0 nothing happens. Example: rows 3 to 5 take row 3's values,
        /// while a lone row 4 takes row 3's.
        /// </summary>
        public static void Fill<T>(this DataGrid dGrid, ObservableCollection<T> collection) where T : class , IGridItemAdapter, new()
        {
            if (dGrid.SelectedCells.Any(c => c.Item is IGridItemAdapter))
            {
                // Row indexes are sorted before Distinct, so rows[0] is the topmost selected row.
                int[] rows = (from s in dGrid.SelectedCells select dGrid.Items.IndexOf(s.Item) into o orderby o select o).Distinct().ToArray<int>();
                int rowIndexStart = rows.Length > 1 ? rows[0] : rows[0] - 1;
                if (rowIndexStart < 0)
                {
                    return;
                }
                int[] cols = (from s in dGrid.SelectedCells select s.Column.DisplayIndex into o orderby o select o).Distinct().ToArray<int>();

                foreach(int iRow in rows)
                {
                    // An index past Items, or an item that is not a T, gets a new T appended to
                    // the collection in its place.
                    T rowItem = dGrid.Items.Count <= iRow ? null : dGrid.Items[iRow] as T;
                    if (rowItem == null)
                    {
                        rowItem = new T();
                        collection.Add(rowItem);
                    }

                    foreach(int iCol in cols)
                    {
                        // Reading the source row on every pass is safe because a source row that
                        // is itself selected is written with its own values.
                        string strValue = ((IGridItemAdapter)dGrid.Items[rowIndexStart]).GetStringValue(iCol);
                        rowItem.SetValue(iCol, strValue);
                    }
                    rowItem.OnHandleChanged();
                }
            }

        }


    }
}
