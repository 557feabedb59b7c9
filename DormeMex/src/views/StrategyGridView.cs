/*
 * Draws one strategy's symbol table into a shared SourceGrid grid as a block of rows. A header row
 * at ViewRange.First - 1 holds the strategy's icon and readable name, followed by one grid row for
 * each data row of the strategy's Grid. Draw rebuilds the requested data rows, and also builds the
 * header when the range starts at data row 0. HighlightGridRange walks the same row mapping and
 * hands each cell to a callback. ReplaceRow inserts or recreates rows on demand, so a block can be
 * drawn into a grid that does not yet have those rows.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using DevAge.Drawing;
using DevAge.Drawing.VisualElements;

using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Views;

using PowerLanguage;

using PMAdapterInterface;
using PMAdapterInterface.portfolio;

using PortfolioCommon.Properties;

using DormeMex.controllers;

namespace DormeMex.views
{
    using StringBuilder = System.Text.StringBuilder;

    class StrategyGridView
    {
        /// <summary>
        /// HighlightGridRange passes the grid row as the first argument and the column as the
        /// second.
        /// </summary>
        public delegate void CellHeighlighter(int c, int r, SymbolAttributes symbolAttribute);

        private IPortfolioStrategy strategyData;

        private readonly Grid grid;
        private readonly GridView gridView;
        private readonly SelectSymbolTextButton selectSymbolTextButton;
        private readonly HeaderController headerController;

        /// <summary>
        /// First is the grid row of the first data row, with the header one row above it; Intersect
        /// uses Second as the last row.
        /// </summary>
        public Pair<int> ViewRange { get; set; }

        /// <summary>
        /// Static, so the height measured for the first header drawn is reused by the headers of
        /// every strategy.
        /// </summary>
        private static int strategyHeaderHeight;

        private SourceGrid.Cells.Views.Cell headerView;

        public StrategyGridView(IPortfolioStrategy _strategyData, GridView _gridView, SelectSymbolTextButton _selectSymbolTextButton, HeaderController _headerController)
        {
            StrategyData = _strategyData;
            grid = _gridView.Grid;
            gridView = _gridView;
            selectSymbolTextButton=_selectSymbolTextButton;
            ViewRange = new Pair<int>();
            headerController = _headerController;

            // Needs grid assigned first, because the header view copies grid.Font.
            InitHeaderCellView();
        }


        public IPortfolioStrategy StrategyData { get { return strategyData; } set { strategyData = value; } }

        #region DRAW
        public void DrawName()
        {
            update_strategy_name(ViewRange.First - 1);
        }

        private void update_strategy_name(int row)
        {
            var strategyName = strategyData.ReadeableName();

            // SetImageAndText puts the icon and the name in the cell; Value is then set to the
            // name as well.
            PortfolioCommon._SourceGridExt_.SetImageAndText(grid[row, 0], ResourceImagesManager.strategy, strategyName, headerView.Font);

            grid[row, 0].Value = strategyName;

            var sb = new StringBuilder();

            // The tooltip lists one signal name per line; with no signals it is empty.
            if(StrategyData.Signals!=null){
                foreach (var signal in StrategyData.Signals)
                {
                    sb.AppendLine(signal.ReadeableName());
                }
            }

            grid[row, 0].ToolTipText = sb.ToString();
        }

		/// <param name="_range">range of data selected for DRAW</param>
        public void Draw(GridRange _range)
        {
            Trace.TraceInformation("=> Draw Start."); 

            var symbols = strategyData.Grid;

            var sz = symbols.RowCount;

            // An empty table draws nothing, not even the header.
            if (sz == 0)
                return;
            // With First = 5 and a range starting at data row 2, row becomes 5 - 1 + 2 = 6, and
            // the increment in the loop gives 7 for data row 2. So data row r lands on grid row
            // First + r.
            var row = ViewRange.First - 1;
            if (_range.From.Row == 0)
            {
                DrawHeaderRow(row);
            }

            var rc = default(GridRC);

			int symbolColCount=symbols.ColumnCount;	
            var symbols_attrs = symbols.Attributes;
			// A semi-open range runs to the last data row; otherwise To.Row is inclusive.
			var rng_row_end =_range.IsSemiOpen ? sz : (_range.To.Row + 1);

            row += _range.From.Row;

            try{
                // Layout is suspended during the bulk insert and resumed in finally, even if a
                // cell throws.
                grid.Rows.SuspendLayout();
                for (rc.Row = _range.From.Row; rc.Row <rng_row_end; ++rc.Row)
                {
				    ++row;
                    // A span of 1 makes sure a row last used for a 10-column header is recreated
                    // before data cells go in.
                    ReplaceRow(row, 1);
                    for (rc.Column = 0; rc.Column < symbolColCount; ++rc.Column)
                    {
                        var val = symbols.Strings[rc];
                        // Each cell is new, and all of them share the one symbol editor.
                        grid[row, rc.Column] = new SourceGrid.Cells.Cell(val, selectSymbolTextButton);
                        gridView.HighlightCell(row, rc.Column, symbols_attrs[rc]);
                    }

                }
            }finally{
                grid.Rows.ResumeLayout();
            }
            Trace.TraceInformation("<= Draw Finish."); 
        }

        public bool HasDataRangeIncompatibleCell()
        {
            var symbols = strategyData.Grid;

            var sz = symbols.RowCount;

            if (sz == 0)
                return false;

			var symbolColCount=symbols.ColumnCount;	
            var symbols_attrs = symbols.Attributes;

            var rc = default(GridRC);
            for (rc.Row = 0; rc.Row < sz; ++rc.Row)
            {
                for (rc.Column = 0; rc.Column < symbolColCount; ++rc.Column)
                {
                    // Returns at the first cell that is both valid and marked incompatible; an
                    // empty table gives false.
                    if(symbols_attrs[rc].IncompatibleDataRange && symbols_attrs[rc].Valid)
                        return true;
                }
            }

            return false;
        }


        public void HighlightGridRange(GridRange _range, CellHeighlighter _h)
        {
            var row = ViewRange.First - 1;

            var rc = default(GridRC);

            var colendsz = strategyData.Grid.ColumnCount;

            // Unlike Draw, To.Row is always taken as inclusive here.
            var rngRowEnd = _range.To.Row + 1;

            row += _range.From.Row;


            for (rc.Row = _range.From.Row; rc.Row < rngRowEnd; ++rc.Row)
            {
                ++row;
                for (rc.Column = 0; rc.Column < colendsz; ++rc.Column)
                {
                    // A new attributes object is built for every cell, instead of using the
                    // table's own attributes.
                    SymbolAttributes regSymbolAttr = new SymbolAttributes(true, true, true);

                    _h(row, rc.Column, regSymbolAttr);
                }
            }

        }

        private void ReplaceRow(int row, int neededColumnsSpan)
        {
            // An existing row is recreated only when its first cell spans a different number of
            // columns; an empty first cell leaves the row as it is.
            if (row < grid.Rows.Count)
            {
                var cl = grid[row, 0];
                if (cl != null && cl.ColumnSpan != neededColumnsSpan)
                {
                    grid.Rows.Remove(row);
                    grid.Rows.Insert(row, false);
                }
            }
            else
            {
                // Rows past the end must be added in order: the new row has to be exactly the next
                // index.
                Debug.Assert(row == grid.Rows.Count, "row != gridView.Rows.Count");
                grid.Rows.Insert(row, false);
            }
        }

        private void DrawHeaderRow(int row)
        {
            // The header spans 10 columns, the same width Intersect uses for the block.
            ReplaceRow(row, 10);

            var cl = new SourceGrid.Cells.ColumnHeader(this.StrategyData.Name);

            cl.View = headerView;
            cl.AutomaticSortEnabled = false;
            cl.Tag = CellType.Header;
            grid[row, 0] = cl;
            grid[row, 0].ColumnSpan = 10;
            grid[row, 0].Controller.AddController(this.headerController);

            // Overwrites the header's text with the icon, the readable name and the signal
            // tooltip.
            update_strategy_name(row);

            // Zero means no header has been measured yet; the first header is auto-sized and its
            // height kept.
            if (strategyHeaderHeight==0)
            {
                grid.Rows.AutoSizeRow(row);
                strategyHeaderHeight = grid.Rows[row].Height;
            }
            grid.Rows[row].Height = strategyHeaderHeight;

        }

        private void InitHeaderCellView()
        {
            var headerBorder = new RectangleBorder(new BorderLine(Color.FromKnownColor(KnownColor.ControlDarkDark)), new BorderLine(Color.FromKnownColor(KnownColor.ControlDarkDark)));
            var background = new DevAge.Drawing.VisualElements.ColumnHeader()
            {
                Border = headerBorder,
                BackColor = Color.FromKnownColor(KnownColor.Control),
                BackgroundColorStyle = DevAge.Drawing.BackgroundColorStyle.Linear
            };

            headerView = new SourceGrid.Cells.Views.Cell()
            {
                Font = new Font(grid.Font, FontStyle.Regular),
                Background = background,
                ForeColor = Color.Black,
                ImageAlignment =DevAge.Drawing.ContentAlignment.MiddleCenter,
                TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter
            };
        }

		public Range Intersect( Range range)
        {
            // Covers data rows First through Second and columns 0 to 10; the header row at First -
            // 1 lies outside it.
            var current_range = new Range(ViewRange.First, 0, ViewRange.Second, 10);

            return current_range.Intersect(range);
        }
        #endregion
    }
}
