/*
 * Shows every portfolio strategy's symbol grid as one stacked SourceGrid table under two fixed
 * header rows, and keeps it in step with the shared environment. RefreshStrategiesViews lays out
 * each strategy's block of rows and records where each block starts, FillStrategiesViews then
 * draws the blocks, and the handlers subscribed on the data mediator rerun that pair when
 * strategies, grid content or data ranges change. Selection flows both ways: user selections are
 * marked dirty and, on mouse or key up or after an edit, converted into strategy-relative ranges
 * for the mediator, while mediator selections are mapped back onto view rows. Column widths are
 * kept as fractions of the client width, saved to the registry when the grid loses focus and
 * reapplied on resize.
 */
using System;
using System.Collections.Generic;
using DevAge.ComponentModel;
using DevAge.Drawing;
using DevAge.Drawing.VisualElements;
using DormeMex.controllers;
using DormeMex.Strings;
using PMAdapterInterface;
using PMAdapterInterface.portfolio;
using environment = PMAdapterInterface.environment;
using PortfolioCommon.dialogs;
using PowerLanguage;
using PortfolioCommon;
using ProductPathInfo;
using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Views;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DormeMex.Common;
using SourceGrid.Selection;
using DormeMex.Controls;

namespace DormeMex.views
{
    public class GridView : BaseView, IDisposable
    {
		/// <summary>
		/// Blue foreground marks a valid symbol; HighlightErrorRowCell compares a cell's foreground
		/// with this exact color to decide which error view to use.
		/// </summary>
		readonly System.Drawing.Color normalForeColor = System.Drawing.Color.Blue;
		readonly System.Drawing.Color missingSymbolForeColor = System.Drawing.Color.Red;
		readonly System.Drawing.Color errorRowColor = System.Drawing.Color.Pink;
        /// <summary>
        /// Shared cell views, built once in InitCellViews and assigned by reference to many cells,
        /// so changing one restyles every cell that uses it. The Even and Odd pairs alternate by
        /// row parity, and only the Odd members get a gradient background.
        /// </summary>
        readonly SourceGrid.Cells.Views.Cell normalSymbolViewEven = new SourceGrid.Cells.Views.Cell();
        readonly SourceGrid.Cells.Views.Cell normalSymbolViewOdd = new SourceGrid.Cells.Views.Cell();
        readonly SourceGrid.Cells.Views.Cell incompatibleDataRangeSymbolViewEven = new SourceGrid.Cells.Views.Cell();
        readonly SourceGrid.Cells.Views.Cell incompatibleDataRangeSymbolViewOdd = new SourceGrid.Cells.Views.Cell();
        readonly SourceGrid.Cells.Views.Cell errorRowSymbolView = new SourceGrid.Cells.Views.Cell();
        readonly SourceGrid.Cells.Views.Cell missingSymbolViewEven = new SourceGrid.Cells.Views.Cell();
        readonly SourceGrid.Cells.Views.Cell missingSymbolViewOdd = new SourceGrid.Cells.Views.Cell();
        readonly SourceGrid.Cells.Views.Cell errorRowAndMisssingSymbolView = new SourceGrid.Cells.Views.Cell();
		readonly GridPortfolio grid;
        SourceGrid.Cells.Views.Cell headerView;
        /// <summary>
        /// One view per strategy, in the same order as portfolioManager.Strategies, so a strategy's
        /// index doubles as its index here.
        /// </summary>
        readonly List<StrategyGridView> strategiesViews;
        /// <summary>
        /// First view row of each strategy, plus one trailing sentinel entry two rows past the last
        /// block; GetStrategyByPosition searches it, so it always has one more entry than
        /// strategiesViews.
        /// </summary>
        readonly List<int> strategiesViewsIndex;
    	/// <summary>
    	/// One tradeable-symbol column plus nine informational columns, matching the header cell
    	/// that spans nine columns in FillMainHeader.
    	/// </summary>
    	public const int ColumnsCount = 10;
        readonly CellsController cellsController;
        readonly HeaderController headersController;
        readonly MainHeaderController mainHeaderController;
        SelectSymbolTextButton selectSymbolTextButton;
        /// <summary>
        /// Set by user-driven selection changes and cleared once the selection has been published,
        /// so CommitSelectionChangeImpl does nothing when the selection has not changed since the
        /// last commit.
        /// </summary>
        bool wasSelectionChange = false;
        /// <summary>
        /// True between OnSelectSymbolTextButton and the next OnCellEditEnded, so a value set
        /// through the button is not also applied as a manual edit.
        /// </summary>
        private bool editingByButton;
        /// <summary>
        /// Rows painted with the error view, remembered so a later null notification can repaint
        /// them with normal highlighting.
        /// </summary>
        IList<GridRangeOwned> prevErroneousRows;
        /// <summary>
        /// Raised while TuneSizes sets widths itself, so the width-changed handler does not
        /// overwrite the stored fractions with programmatic widths.
        /// </summary>
        private bool lock_ColumnWidthChanged = false;
        /// <summary>
        /// Saved column layout, one entry per column with its fraction of the grid width; null
        /// means nothing is stored and sizes are computed automatically.
        /// </summary>
        private List<ColWidth> m_col_widths;

        /// <summary>
        /// The order of steps matters: cell views exist before any drawing, the two main header
        /// rows are inserted before strategy rows so the strategy layout starting at row 3 sits
        /// below them, the layout is computed before it is drawn, and saved widths are loaded
        /// before TuneSizes applies them.
        /// </summary>
        public GridView(MainForm _mainForm, GridPortfolio _grid ):base( _mainForm )
        {
            grid = _grid;
            grid.ColumnsCount = ColumnsCount;
            strategiesViews = new List<StrategyGridView>();
            strategiesViewsIndex = new List<int>();
			grid.BorderStyle = BorderStyle.FixedSingle;
            
            InitCellViews();
            AdditioanalInitCommands();
        	cellsController = new CellsController( mainForm.Environment, mainForm.MainController.Commands, this );
			grid.Controller.AddController(cellsController);
            headersController = new HeaderController( mainForm.Environment, mainForm.MainController.Commands, this);

			grid.Selection.SelectionChanged += OnSelectionChangeUIForSubscribe<RangeRegionChangedEventArgs>;
        	grid.MouseUp += grid_MouseUp;
        	grid.KeyUp += grid_KeyUp;
            grid.SizeChanged += GridOnSizeChanged;
            grid.Columns.ColumnWidthChanged += ColumnsOnColumnWidthChanged;

            mainHeaderController = new MainHeaderController( this );
            FillMainHeader();
        	// Strategy 0 with the full range as a RefreshRange; because the range is semi-open,
        	// FillStrategiesViews redraws every strategy.
        	var changed = new GridRangeOwnedChanging(0, GridRange.Full, ChangeType.RefreshRange);
            
            RefreshStrategiesViews();
        	FillStrategiesViews(changed);
            m_col_widths = LoadColWidths();
        	TuneSizes();

            grid.LostFocus += GridOnLostFocus;

			enviroment.DataMediator.Subscribe(environment.ChangesCategory.CurrentSymbols, OnSelectionChangeHandlerForSubscribe);
			enviroment.DataMediator.Subscribe(environment.ChangesCategory.GridChanged, GridContentChangeHandler);
			enviroment.DataMediator.Subscribe(environment.ChangesCategory.StrategiesCollectionChanged, StrategiesCollectionChangeHandler);
			enviroment.DataMediator.Subscribe(environment.ChangesCategory.ErroneousRowsChanged, GridErroneousRowsHandler);
            enviroment.DataMediator.Subscribe(environment.ChangesCategory.StrategyNameChanged, StrategyNameChangedHandler);
            enviroment.DataMediator.Subscribe(environment.ChangesCategory.UmlNameChanged, StrategyNameChangedHandler);
            enviroment.DataMediator.Subscribe(environment.ChangesCategory.BreakOnSessionMTableChanged, DataRangeTypeChangeHandler);

    		mainForm.Verifying += OnVerifying;

            // Runs after the subscriptions so the initial selection goes through the mediator like
            // any other selection.
            InitSelection();
        }

        /// <summary>
        /// Repeats the constructor's layout, drawing, sizing and initial selection steps without
        /// recreating headers, controllers or subscriptions.
        /// </summary>
        public void Reload()
        {
            var changed = new GridRangeOwnedChanging(0, GridRange.Full, ChangeType.RefreshRange);

            RefreshStrategiesViews();
            FillStrategiesViews(changed);
            m_col_widths = LoadColWidths();
            TuneSizes();

            InitSelection();
        }

        /// <summary>
        /// Width fractions are written to the registry only here, not on every resize.
        /// </summary>
        void GridOnLostFocus(object sender, EventArgs eventArgs)
        {
            SaveColWidths();
        }

        /// <summary>
        /// Only user resizes reach the recalculation; widths set by TuneSizes are ignored through
        /// the lock flag.
        /// </summary>
        private void ColumnsOnColumnWidthChanged(object sender, ColumnInfoEventArgs columnInfoEventArgs) {
            if(lock_ColumnWidthChanged)
                return;

            m_col_widths = CalcColsWidths();
        }

        internal int GetGridWidth() {
            return grid.Columns.Sum( c => c.Width );
        }

        /// <summary>
        /// Records each column's share of the total width. For example, widths 100 and 300 give
        /// fractions 0.25 and 0.75.
        /// </summary>
        private List<ColWidth> CalcColsWidths() {
            int cntCols = grid.Columns.Count;
            var colWidths = new List<ColWidth>();
            int gridWidth = GetGridWidth();
            for ( int iCol = 0; iCol < cntCols; iCol++ ) {
                double pcnt = (double)grid.Columns[iCol].Width / gridWidth;
                colWidths.Add( new ColWidth() { IsFixed = false, Width = grid.Columns[iCol].Width, Pcnt = pcnt } );
            }

            return colWidths;
        }

        void GridOnSizeChanged(object sender, EventArgs eventArgs)
        {
            TuneSizes();
        }

    	/// <summary>
    	/// Detaches the cells controller, selection handler, mediator subscriptions and verifying
    	/// handler that the constructor attached, then disposes the grid.
    	/// </summary>
    	public void Dispose()
		{
			grid.Controller.RemoveController(cellsController);
			grid.Selection.SelectionChanged -= OnSelectionChangeUIForSubscribe<RangeRegionChangedEventArgs>;

			enviroment.DataMediator.UnSubscribe(environment.ChangesCategory.CurrentSymbols, OnSelectionChangeHandlerForSubscribe);
			enviroment.DataMediator.UnSubscribe(environment.ChangesCategory.GridChanged, GridContentChangeHandler);
			enviroment.DataMediator.UnSubscribe(environment.ChangesCategory.StrategiesCollectionChanged, StrategiesCollectionChangeHandler);
			enviroment.DataMediator.UnSubscribe(environment.ChangesCategory.ErroneousRowsChanged, GridErroneousRowsHandler);
            enviroment.DataMediator.UnSubscribe(environment.ChangesCategory.StrategyNameChanged, StrategyNameChangedHandler);
            enviroment.DataMediator.UnSubscribe(environment.ChangesCategory.UmlNameChanged, StrategyNameChangedHandler);
            enviroment.DataMediator.UnSubscribe(environment.ChangesCategory.BreakOnSessionMTableChanged, DataRangeTypeChangeHandler);
            mainForm.Verifying -= OnVerifying;
			grid.Dispose();
		}

        /// <summary>
        /// Hands this view to the hotkey and navigation commands so they can call its public
        /// methods, and gives the grid the same command set.
        /// </summary>
        private void AdditioanalInitCommands()
        {
            ( mainController.Commands.GetCommand(commands.UICommandID.GridSelectAllStrategySymbols) as commands.GridSelectAllStrategySymbolsCommand ).GridView = this;
            ( mainController.Commands.GetCommand(commands.UICommandID.GoToFirstStrategyRow) as commands.GoToFirstStrategyRowCommand ).GridView = this;
            ( mainController.Commands.GetCommand(commands.UICommandID.GoToEndStrategyRow) as commands.GoToEndStrategyRowCommand ).GridView = this;
            ( mainController.Commands.GetCommand(commands.UICommandID.CopyByHotkey) as commands.CopyByHotkeyCommand ).GridView = this;
            ( mainController.Commands.GetCommand(commands.UICommandID.PasteByHotkey) as commands.PasteByHotkeyCommand ).GridView = this;
            grid.Commands = mainController.Commands;
        }

    	/// <summary>
    	/// Selection changes are collected while keys or the mouse are held and published once on
    	/// release.
    	/// </summary>
    	void grid_KeyUp( object sender, KeyEventArgs e )
    	{
    		CommitSelectionChange();
    	}

    	void grid_MouseUp( object sender, MouseEventArgs e )
    	{
    		CommitSelectionChange();
    	}

        /// <summary>
        /// Selects row 0, column 0 of strategy 0 in strategy-relative coordinates.
        /// </summary>
        protected void InitSelection()
        {
            List<GridRangeOwned> list = new List<GridRangeOwned>();
            GridRange gr = new GridRange(new GridRC(0, 0), new GridRC(0, 0));
            list.Add(new GridRangeOwned(0, gr));

            enviroment.DataMediator.SelectSymbols(list);
        }

        /// <summary>
        /// Converts the grid selection, given in view rows, into ranges relative to each strategy.
        /// A range spanning several strategies is split: each strategy's part is found by
        /// intersecting with its block, then its first view row is subtracted. Example: with
        /// strategy 1 starting at view row 8, view rows 9 to 10 become rows 1 to 2 of strategy 1.
        /// </summary>
        protected override void CommitSelectionChangeImpl()
        {
            if (!wasSelectionChange)
                return;

            RangeRegion selection = grid.Selection.GetSelectionRegion();
            List<GridRangeOwned> rows = new List<GridRangeOwned>();
            foreach (Range range in selection)
            {
                int startStrategyNum = GetStrategyByPosition(range.Start.Row);
                // A negative result means the row lies past the sentinel row; the method then
                // returns without publishing and wasSelectionChange stays set.
                if (startStrategyNum < 0)
                    return;
                int finishStrategyNum = GetStrategyByPosition(range.End.Row);
                for (int strNum = startStrategyNum; strNum <= finishStrategyNum; strNum++)
                {
                    Range r = strategiesViews[strNum].Intersect(range);
                    // Ranges that only touch the gap row between two blocks intersect nothing and
                    // are skipped.
                    if (r.IsEmpty())
                        continue;
                    int firstRow = strategiesViews[strNum].ViewRange.First;
                    var gr = new GridRange(new GridRC(r.Start.Row - firstRow, r.Start.Column),
                                        new GridRC(r.End.Row - firstRow, r.End.Column));
                    rows.Add(new GridRangeOwned(strNum, gr));
                }
            }
            enviroment.DataMediator.SelectSymbols(rows);
			wasSelectionChange = false;
        }

		public GridPortfolio Grid { get { return grid; } }
    	private void OnVerifying()
    	{
    	}
		/// <summary>
		/// Returns the tag stored on the cell; header cells carry CellType.Header.
		/// </summary>
		public object SymbolCellType(Position pos)
        {
            return grid[pos.Row, pos.Column].Tag;
        }

        /// <summary>
        /// Accepts either change type: a signal change names the strategy by StrategyId, a strategy
        /// change by First. Any other data leaves id at -1 and nothing is redrawn.
        /// </summary>
        private void StrategyNameChangedHandler(object data)
        {
            int id = -1;
            var siChange = data as SignalChangeInfo;
            if (siChange != null)
                id = siChange.StrategyId;
            var stChange = data as StrategyChangeInfo;
            if (stChange != null)
                id = stChange.First;
            if (id > -1)
                strategiesViews[id].DrawName();
        }

		/// <summary>
		/// A null notification clears error highlighting: the remembered rows are repainted with
		/// HighlightCell and the memory is dropped. Otherwise the rows are stored, painted with the
		/// error views, the first one is focused in column 0, and the grid window and a message are
		/// shown.
		/// </summary>
		private void GridErroneousRowsHandler(object data)
		{
			if(data == null)
			{
                if (prevErroneousRows != null && prevErroneousRows.Count != 0) {
                    foreach(GridRangeOwned owner in this.prevErroneousRows) {
                        strategiesViews[owner.ID].HighlightGridRange(owner.Range, HighlightCell);
                    }
                }
				grid.Invalidate();
				this.prevErroneousRows = null;
				return;
			}
			
			IList<GridRangeOwned> owners = (IList<GridRangeOwned>)data;
			this.prevErroneousRows = owners;
			
			foreach(GridRangeOwned owner in owners)
			{
				strategiesViews[owner.ID].HighlightGridRange(owner.Range, HighlightErrorRowCell);
			}

			// The view row is the strategy's first row plus the relative row; for example,
			// relative row 2 of a strategy starting at row 8 is view row 10.
			SetActivePos(new Position(strategiesViewsIndex[owners[0].ID] + owners[0].Range.From.Row, 0));
			grid.Invalidate();

			mainForm.GridWindow.Show();
            ProductPathInfo.ProductPathInfo.MessageBox("Each tradeable symbol must have a corresponding informational symbol.");
		}

        /// <summary>
        /// Redraws the whole grid, then shows the message at most once however many strategies hold
        /// data-range incompatible cells.
        /// </summary>
        private void DataRangeTypeChangeHandler(object data)
        {
			grid.Selection.ResetSelection(true);
        	var changed = new GridRangeOwnedChanging(0, GridRange.Full, ChangeType.RefreshRange);
            UpdateRange(changed);
        	for (int i = 0; i < strategiesViews.Count; ++i)
            {
                var vg = strategiesViews[i];
                if (vg.HasDataRangeIncompatibleCell())
                {
                    ProductPathInfo.ProductPathInfo.MessageBox(ResourceStr.InvalidBreakOnSessionBBQuery, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
                }
            }
        }

		/// <summary>
		/// Null means a full refresh with the selection cleared. Adds and removes rebuild the
		/// layout and redraw from the affected strategy onward, since later blocks shift; a move
		/// redraws from the lower bound of the moved span; a plain refresh is ignored.
		/// </summary>
		void StrategiesCollectionChangeHandler(object data)
		{
			if (data == null)
			{
                grid.Selection.ResetSelection(true);
                var changed = new GridRangeOwnedChanging(0, GridRange.Full, ChangeType.RefreshRange);
                UpdateRange(changed);
                return;
			}
			
			StrategyChangeInfo info = (StrategyChangeInfo)data;
			switch (info.ChangeType)
			{
				case ChangeType.AddRange:
                    RefreshStrategiesViews();
					UpdateRange(new GridRangeOwnedChanging(info.First, GridRange.Full, ChangeType.AddRange));
					break;
				case ChangeType.RemoveRange:
                    RefreshStrategiesViews();
					UpdateRange(new GridRangeOwnedChanging(info.First, GridRange.Full, ChangeType.RemoveRange));
					break;
				case ChangeType.MoveRange:
					UpdateRange(new GridRangeOwnedChanging(info.LowerMoveBound, GridRange.Full, ChangeType.MoveRange));
					break;
				case ChangeType.RefreshRange:
					return;
			}
		}

		/// <summary>
		/// Only a structural change or a semi-open range clears the selection, as rows may shift;
		/// redrawing a closed range in place keeps it.
		/// </summary>
		private void GridContentChangeHandler(object data)
        {
        	var changes = (GridRangeOwnedChanging)data;
        	if (changes.First.Range.IsSemiOpen || changes.ChangeType != ChangeType.RefreshRange)
                grid.Selection.ResetSelection(true);
            UpdateRange(changes);
        }

		/// <summary>
		/// Rebuilds the row layout before drawing so the block positions match the current strategy
		/// counts and row counts.
		/// </summary>
		private void UpdateRange(GridRangeOwnedChanging _changed)
		{
			RefreshStrategiesViews();
			FillStrategiesViews( _changed );
		}

		/// <summary>
		/// Mirrors the environment's selection into the grid. When the current symbol list is not
		/// empty only its first strategy is selected, from GridRange.Start; otherwise each current
		/// symbol range is selected. The previous active cell is kept if it is still selected, else
		/// the first selected cell gets focus, and the grid scrolls to the first range.
		/// </summary>
		protected override void OnSelectionChangeHandler( object data )
		{
            CurrentSymbols selection = new CurrentSymbols(mainForm.Environment.CurrentSymbols);
			List<GridRangeOwned> rows = new List<GridRangeOwned>();
            CurrentSymbolList symbolList = new CurrentSymbolList( mainForm.Environment.CurrentSymbolList );
            if (symbolList.Count != 0)
                rows.Add(new GridRangeOwned(symbolList[0], GridRange.Start));
			else
                for (int i = 0; i < selection.Count; i++)
                    rows.Add(new GridRangeOwned(selection[i].ID, selection[i].Range));
            Position prevActivePos = grid.Selection.ActivePosition;
			// Clears the old selection before adding the mediator's ranges; with no ranges the
			// grid is left with nothing selected.
			grid.Selection.ResetSelection(false);
			
			if (rows.Count == 0)
				return;
			
			for (int i = 0; i < rows.Count; i++)
			{
				Range r = DataRangeToViewRange(rows[i].Range, strategiesViewsIndex[rows[i].ID]);
				grid.Selection.SelectRange(r,true);
			}
			
			// Focus is set only while the grid has the keyboard focus and no active cell remains
			// after the reset.
			if( grid.Focused && grid.Selection.ActivePosition == Position.Empty)
			{
				if (grid.Selection.IsSelectedCell(prevActivePos) )
					grid.Selection.Focus( prevActivePos , false);
				else
					grid.Selection.Focus(DataRangeToViewRange(rows[0].Range, strategiesViewsIndex[rows[0].ID]).Start, false);
			}
			
			Range rr = DataRangeToViewRange(rows[0].Range, strategiesViewsIndex[rows[0].ID]);
            AdjustScrollPosition(rr.Start);
		}
    	
		/// <summary>
		/// Shifts a strategy-relative range down by the strategy's first view row. A To row of -1
		/// marks an open end and is kept as -1. Example: rows 1 to 3 of a strategy starting at row
		/// 8 become view rows 9 to 11, columns unchanged.
		/// </summary>
		private static Range DataRangeToViewRange(GridRange srcRange, int strategyStartRow)
        {
        	GridRange viewRange;
        	if (srcRange.To.Row == -1)
        		viewRange = new GridRange(new GridRC(srcRange.From.Row + strategyStartRow, srcRange.From.Column), new GridRC(-1, srcRange.To.Column));
        	else
        		viewRange = new GridRange(new GridRC(srcRange.From.Row + strategyStartRow, srcRange.From.Column),	new GridRC(srcRange.To.Row + strategyStartRow, srcRange.To.Column));
            return new Range(viewRange.From.Row, viewRange.From.Column, viewRange.To.Row, viewRange.To.Column);
        }

        /// <summary>
        /// Returns early when the cell is already visible; otherwise only the vertical scroll bar
        /// moves. maximum is the highest value the bar can reach; for example, Maximum 49 and
        /// LargeChange 20 give 30, and with 50 rows, row 40 gives a value of 40 - 20 = 20, clamped
        /// at 0 from below.
        /// </summary>
        private void AdjustScrollPosition(Position pos)
        {
            List<int> visibleRows = grid.GetVisibleRows(false);
            List<int> visibleColumns = grid.GetVisibleColumns(true);
            if (visibleRows.IndexOf(pos.Row) >= 0 && visibleColumns.IndexOf(pos.Column) >= 0)
                return;
            int maximum = grid.VScrollBar.Maximum - (grid.VScrollBar.LargeChange - 1);
            int newVal = pos.Row - (grid.RowsCount - maximum);
            if (newVal < 0)
                newVal = 0;
            grid.VScrollBar.Value = newVal;
        }

			protected override void OnSelectionChangeUI( object sender, EventArgs e )
        {
			Selection_SelectionChangedImpl((RangeRegionChangedEventArgs)e);	
        }

        /// <summary>
        /// While the mediator has selections locked, changes are neither repainted nor marked for
        /// commit, so selections made through the mediator are not sent back to it.
        /// </summary>
        private void Selection_SelectionChangedImpl(RangeRegionChangedEventArgs e)
        {
			if (enviroment.DataMediator.AreSelectionsLocked)
                return;
                
			grid.Invalidate();
			wasSelectionChange = true;
        }

		/// <summary>
		/// When an edit is in progress but the grid does not have focus, the incoming value is
		/// replaced by the cell's current value, so the change is discarded.
		/// </summary>
		public void OnValueChanging(CellContext sender, ValueEventArgs e, bool _isEditingNow)
        {
			if (!grid.Focused & _isEditingNow)
				e.Value = sender.Value;
        }
		#region filling views

        /// <summary>
        /// Rebuilds the views and the row index from the strategy list. Each block starts two rows
        /// after the previous block ends, leaving one row outside every ViewRange. Example: with
        /// row counts 4 and 2, strategy 0 spans rows 3 to 6 and strategy 1 rows 8 to 9, and the
        /// index becomes 3, 8, 11 including the sentinel. A new shared button object is also
        /// created for all views.
        /// </summary>
        public void RefreshStrategiesViews()
        {
            selectSymbolTextButton = new SelectSymbolTextButton(this);
            int startRow = 1;
            strategiesViews.Clear();
            strategiesViewsIndex.Clear();
            for(int i = 0; i < portfolioManager.Strategies.Count; i ++)
            {
                startRow += 2;
                IPortfolioStrategy str = portfolioManager.Strategies[i];
                StrategyGridView v = new StrategyGridView(str, this, selectSymbolTextButton, headersController);
                v.ViewRange.First = startRow;
                v.ViewRange.Second = startRow + str.Grid.RowCount - 1;
                StrategyGridView gv = v;
                strategiesViews.Add(gv);
                strategiesViewsIndex.Add((gv.ViewRange.First));
                startRow = gv.ViewRange.Second;
            }
            strategiesViewsIndex.Add(startRow + 2);
            grid.Invalidate();
        }

        /// <summary>
        /// Finds the first start row greater than pos and steps back one. With the index 3, 8, 11,
        /// row 5 gives 0 and row 9 gives 1; rows above the first block give 0; rows at or past the
        /// sentinel find nothing, FindIndex gives -1, and the result is -2.
        /// </summary>
        public int GetStrategyByPosition(int pos)
        {
            int id = strategiesViewsIndex.FindIndex(val => val > pos);
            return id == 0 ? 0 : id - 1;
        }

        /// <summary>
        /// Layout is suspended during drawing and always resumed in the finally block. Structural
        /// changes and semi-open ranges redraw the named strategy and every later one in full; a
        /// closed refresh redraws only that range. Rows past the last block are then removed.
        /// </summary>
        public void FillStrategiesViews(GridRangeOwnedChanging _owned)
        {
            try
            {
                grid.SuspendLayout();

                if (_owned.First.Range.IsSemiOpen || _owned.ChangeType != ChangeType.RefreshRange)
                {
                    // The change is widened to the full range of its strategy, since rows below a
                    // structural change move.
                    GridRangeOwnedChanging owned = new GridRangeOwnedChanging(_owned.StrategyId, GridRange.Full, ChangeType.RefreshRange);
                    int strategyStartId = owned.StrategyId;
                    if (owned.StrategyId < strategiesViews.Count)
                    {
                        strategiesViews[strategyStartId].Draw(owned.First.Range);
                        ++strategyStartId;
                        GridRange refreshRange = GridRange.Full;
                        for (; strategyStartId < strategiesViews.Count; ++strategyStartId)
                            strategiesViews[strategyStartId].Draw(refreshRange);
                    }
                }
                else if (_owned.StrategyId < strategiesViews.Count)
                    strategiesViews[_owned.StrategyId].Draw(_owned.First.Range);
                // With no strategies, only the fixed header rows are kept.
                int lastRowNum = strategiesViews.Count > 0 ? strategiesViews[strategiesViews.Count - 1].ViewRange.Second : grid.FixedRows - 1;
                if(lastRowNum < grid.RowsCount - 1)
                    grid.Rows.RemoveRange(lastRowNum + 1, grid.RowsCount - lastRowNum - 1);
            }
            finally
            {
                grid.ResumeLayout();
            }
        }

    	/// <summary>
    	/// Adds two header rows. The first holds the tradeable caption in column 0 and the
    	/// informational caption spanning columns 1 to 9; the second numbers every column from
    	/// data1 to data10, with a different image on column 0. Both rows are fixed.
    	/// </summary>
    	private void FillMainHeader()
        {
            InitHeaderCellView();

            int headerRow = grid.RowsCount;
            grid.Rows.Insert(headerRow, false);

            grid[headerRow, 0] = CreateHeader(Properties.Resources.tradeableSymbol);
            grid[headerRow, 1] = CreateHeader(Properties.Resources.informationalSymbol);
            grid[headerRow, 1].ColumnSpan = 9;
            grid.FixedRows = 2;

            headerRow = grid.RowsCount;
            grid.Rows.Insert(headerRow, false);
            SourceGrid.Grid.GridRow row = grid.Rows[headerRow];
            int tmpHeight = row.Height;
            // The second header row is made one pixel taller than the default.
            ++tmpHeight;
            row.Height = tmpHeight;

            grid[headerRow, 0] = CreateHeader(Properties.Resources.data + "1", PortfolioCommon.Properties.ResourceImagesManager.symbol);
            for (int co = 1; co < ColumnsCount; co++)
            {
                grid[headerRow, co] = CreateHeader(Properties.Resources.data + (co + 1), Properties.ResourceImagesManager.symbolother);
            }
        }

        void SetMinColumnWidth() {
		    grid.MinimumWidth = 50;
        }

        /// <summary>
        /// Sums every row's height, letting CalcGridClientWidth tell whether the rows overflow the
        /// grid even before the scroll bar shows.
        /// </summary>
        private int CalcHeight() {
            int height = 0;
            int cnt = grid.Rows.Count;
            for ( int i = 0; i < cnt; i++ ) {
                height += grid.Rows[i].Height;
            }

            return height;
        }

        /// <summary>
        /// The flag is reset in finally, so an exception cannot leave user resizes ignored. Saved
        /// fractions are used only when there is one per current column; otherwise sizes are
        /// computed automatically.
        /// </summary>
        public void TuneSizes() {
            try {
                lock_ColumnWidthChanged = true;
                if ( m_col_widths == null || m_col_widths.Count != grid.Columns.Count) {
                    AutoTuneSizes();
                    return;
                }

                ApplyColSizes();
            } finally {
                lock_ColumnWidthChanged = false;
            }
        }

        /// <summary>
        /// Turns saved fractions into pixels; the last column takes the remainder, so truncation
        /// leaves no gap. Example: width 1000 and three fractions of 0.333 give 333, 333 and 334.
        /// </summary>
        private void ApplyColSizes() {
            SourceGrid.Grid.GridColumns cols = grid.Columns;
            SetMinColumnWidth();
            int gridWidth = CalcGridClientWidth();
            int cntCols = m_col_widths.Count;
            int currWidth = 0;
            for ( int iCol = 0; iCol < cntCols; iCol++ ) {
                int newWidth = (int)( m_col_widths[iCol].Pcnt * gridWidth );
                if(iCol == cntCols - 1 )
                    newWidth = gridWidth - currWidth;

                cols.SetWidth( iCol, newWidth );
                currWidth += newWidth;
            }
        }

        private string GetColsRegName() {
            return "InstrumentListCols";
        }

        /// <summary>
        /// Any failure while reading the registry is swallowed and yields null, which makes
        /// TuneSizes fall back to automatic sizing.
        /// </summary>
        private List<ColWidth> LoadColWidths() {
           
                try {
                    var colSettings = RegistryUtils.LoadParam<ColSettings>( GetColsRegName(), null );
                    return colSettings != null? colSettings.Cols : null;
                } catch ( Exception ) { }
            
           
            return null;
        }

        private void SaveColWidths() {
            
                // Nothing is saved while no layout has been computed or loaded.
                if ( m_col_widths != null && m_col_widths.Count > 0 ) {
                    RegistryUtils.SaveParam( GetColsRegName(), new ColSettings( m_col_widths ) );
                }
            
          
        }

        /// <summary>
        /// Subtracts the two border pixels and, when the scroll bar shows or the rows are taller
        /// than the grid, its width too.
        /// </summary>
        private int CalcGridClientWidth() {
            int gridWidth = grid.Width - 2; // minus border1 - border2
            if ( grid.VScrollBar.Visible || CalcHeight() > grid.Height)
                gridWidth -= grid.VScrollBar.Width;

            return gridWidth;
        }

        /// <summary>
        /// Column 0 keeps its auto-sized width and the rest share what is left, with the last
        /// column absorbing the rounding. Example: client width 1000, ten columns, column 0 at 120:
        /// stdWidth is (1000 - 2 - 120) / 9 = 97, columns 1 to 8 take 776, and the last gets 1000 -
        /// 896 = 104.
        /// </summary>
        void AutoTuneSizes()
        {
            SourceGrid.Grid.GridColumns cols = grid.Columns;
            SetMinColumnWidth();
            int colCount = cols.Count;
            if (colCount == 0) return;
            cols.AutoSizeView();
            int sumWidth = cols.GetWidth(0);
            var width = CalcGridClientWidth();
            int stdWidth = (width - 2 - sumWidth) / (colCount - 1);
            for (int i = 1; i < colCount; i++)
            {
                int newWidth = stdWidth;
                if (i == colCount - 1)
                    newWidth = width - sumWidth;
                cols.SetWidth(i, newWidth);
                sumWidth += newWidth;
            }
        }

        /// <summary>
        /// Header cells cannot be selected, can be dragged to resize their column, and pass their
        /// events to the main header controller.
        /// </summary>
        public SourceGrid.Cells.Cell CreateHeader(string str)
        {
            SourceGrid.Cells.Cell cell = new SourceGrid.Cells.Cell(str) { Tag = CellType.Header };
            cell.View = headerView;
            cell.AddController(SourceGrid.Cells.Controllers.Unselectable.Default);
            cell.AddController(SourceGrid.Cells.Controllers.Resizable.ResizeWidth);
            cell.AddController(mainHeaderController);
            return cell;
        }

        public SourceGrid.Cells.Cell CreateHeader(string str, Image _img)
        {
            SourceGrid.Cells.Cell cell = new SourceGrid.Cells.Cell(str) { Tag = CellType.Header };
            cell.View = headerView;
            cell.AddController(SourceGrid.Cells.Controllers.Unselectable.Default);
            cell.AddController(SourceGrid.Cells.Controllers.Resizable.ResizeWidth);
            cell.AddController(mainHeaderController);
            _SourceGridExt_.SetImageAndText(cell, _img, str, headerView.Font);
            return cell;
        }

        /// <summary>
        /// The view is picked by validity, then by data-range compatibility, with Even or Odd
        /// chosen by the parity of c. Valid incompatible cells and invalid cells both get the red
        /// foreground; valid compatible ones get blue.
        /// </summary>
        public void HighlightCell(int c, int r, SymbolAttributes symbolAttribute)
        {

            if (symbolAttribute.Valid)
            {
                if (symbolAttribute.IncompatibleDataRange)
                    grid[c, r].View = c % 2 == 0 ? incompatibleDataRangeSymbolViewEven : incompatibleDataRangeSymbolViewOdd;
                else
                    grid[c, r].View = c % 2 == 0 ? normalSymbolViewEven : normalSymbolViewOdd;
            } else
            {
                if ( c%2 == 0)
                    grid[c, r].View = missingSymbolViewEven;
                else
                    grid[c, r].View = missingSymbolViewOdd;
            }
        }

        /// <summary>
        /// Cells currently showing the normal blue foreground get the blue-on-pink view; any other
        /// cell gets the pink view whose foreground InitCellViews leaves unset.
        /// </summary>
        public void HighlightErrorRowCell(int c, int r, SymbolAttributes symbolAttribute)
        {

            grid[c, r].View = grid[c, r].View.ForeColor == normalForeColor ?
                errorRowSymbolView :
                errorRowAndMisssingSymbolView;

        }

        /// <summary>
        /// The main header cells look like the strategy headers (StrategyGridView.InitHeaderCellView).
        /// </summary>
        private void InitHeaderCellView()
        {
            // Both border lines use the same dark control color.
            var headerBorder = new RectangleBorder(new BorderLine(Color.FromKnownColor(KnownColor.ControlDarkDark)), new BorderLine(Color.FromKnownColor(KnownColor.ControlDarkDark)));
            headerView = new SourceGrid.Cells.Views.Cell()
            {
                Font = new Font(grid.Font, FontStyle.Regular),
                Background = new DevAge.Drawing.VisualElements.ColumnHeader() { Border = headerBorder, BackColor = Color.FromKnownColor(KnownColor.Control), BackgroundColorStyle = DevAge.Drawing.BackgroundColorStyle.Linear },
                ForeColor = Color.Black,
                ImageAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter,
                TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter
            };
        }

        /// <summary>
        /// Odd views get a vertical gradient; Even views keep the default background. The two
        /// error-row views get a pink background.
        /// </summary>
        private void InitCellViews()
        {
            incompatibleDataRangeSymbolViewOdd.Background = new BackgroundLinearGradient(System.Drawing.Color.FromArgb(255, 234, 232, 227), System.Drawing.Color.FromArgb(255, 255, 255, 255), 90F);
            incompatibleDataRangeSymbolViewOdd.ForeColor = missingSymbolForeColor;
            incompatibleDataRangeSymbolViewEven.ForeColor = missingSymbolForeColor;
            normalSymbolViewOdd.Background = new BackgroundLinearGradient(System.Drawing.Color.FromArgb(255, 234, 232, 227), System.Drawing.Color.FromArgb(255, 255, 255, 255), 90F);
            
            missingSymbolViewOdd.Background = new BackgroundLinearGradient(System.Drawing.Color.FromArgb(255, 234, 232, 227), System.Drawing.Color.FromArgb(255, 255, 255, 255), 90F);
            normalSymbolViewOdd.ForeColor = normalForeColor;
            normalSymbolViewEven.ForeColor = normalForeColor;
            errorRowSymbolView.ForeColor = normalForeColor;
            errorRowSymbolView.BackColor = errorRowColor;
            missingSymbolViewOdd.ForeColor = missingSymbolForeColor;

            missingSymbolViewEven.ForeColor = missingSymbolForeColor;
            errorRowAndMisssingSymbolView.BackColor = errorRowColor;
        }

		/// <summary>
		/// Maps a view row to its strategy index and lets the mediator select that strategy and its
		/// symbols.
		/// </summary>
		public void SelectStrategyByFirstRow(int firstRowNum)
		{
			enviroment.DataMediator.SelectStrategyWithSymbols(new int[] { GetStrategyByPosition(firstRowNum) });
		}

		public void SelectColumn(int num)
		{
			enviroment.DataMediator.SelectColumn(num);
		}


        /// <summary>
        /// The selection is committed first so the command below acts on the edited cell. Edits
        /// made through the button are skipped. When the cell text differs from the strategy's
        /// stored string, the manual edit command runs if enabled, and the cell is then reset to
        /// the stored string, so it shows whatever the strategy now holds. The button flag is
        /// cleared in every case.
        /// </summary>
        public void OnCellEditEnded(Position _pos)
        {
            try
            {
                CommitSelectionChange();

                if (editingByButton)
                    return;

                int strategyPos = GetStrategyByPosition(_pos.Row);
                if (strategyPos < 0)
                    return;
                // Converts the view row to a row within the strategy by subtracting the block's
                // first view row.
                int relativePos = _pos.Row - strategiesViews[strategyPos].ViewRange.First;
                ISymbolsGridStrings grData = portfolioManager.Strategies[strategyPos].Grid.Strings;
                if (grData[relativePos, _pos.Column] != grid[_pos.Row, _pos.Column].DisplayText)
                {
                    if(mainForm.MainController.Commands.GetCommand(commands.UICommandID.ManualEditSymbol).GetIsEnabled(true))
                        mainForm.MainController.Commands.GetCommand(commands.UICommandID.ManualEditSymbol).Do(grid[_pos.Row, _pos.Column].DisplayText);
                    grid[_pos.Row, _pos.Column].Value = grData[relativePos, _pos.Column];
                }
            }
            finally
            {
                editingByButton = false;
            }
        }

        public bool OnSelectSymbolTextButtonEnabled { get { return FmtInstrWithAddingCommand.GetIsEnabled(true); } }

        /// <summary>
        /// Marks the edit as button-driven before running the format command, then returns the
        /// strategy string at the first current symbol's start cell.
        /// </summary>
        public string OnSelectSymbolTextButton()
        {
            editingByButton = true;
            FmtInstrWithAddingCommand.Do();
            GridRangeOwned symbol = enviroment.CurrentSymbols[0];
            return portfolioManager.Strategies[symbol.ID].Grid.Strings[symbol.Range.From.Row, symbol.Range.From.Column];
        }

        PMAdapterInterface.commands.ICommand FmtInstrWithAddingCommand { get { return mainController.Commands.GetCommand(commands.UICommandID.FormatInstrumentsWithAdding); } }

        /// <summary>
        /// Does nothing when no symbol is current; otherwise selects all symbols of the first
        /// current symbol's strategy.
        /// </summary>
        public void SelelectAllStrategySymbols()
        {
            if (enviroment.CurrentSymbols.Count == 0) return;
            enviroment.DataMediator.SelectStrategySymbols(enviroment.CurrentSymbols[0].ID);
        }


        /// <summary>
        /// Moves within the active cell's strategy to its first row, keeping the column; with no
        /// selection or no active cell nothing happens.
        /// </summary>
        public void GoToFirstStrategyRow()
        {
            if (grid.Selection.GetSelectionRegion().Count == 0)
                return;
            Position currentPos = grid.Selection.ActivePosition;
            if (currentPos == Position.Empty)
                return;
            int strategyPos = GetStrategyByPosition(currentPos.Row);
            if (strategyPos < 0)
                return;
            SetActivePos( new Position(strategiesViewsIndex[strategyPos], currentPos.Column));
        }

        /// <summary>
        /// When the target is already active, focusing would not move anything, so only scrolling
        /// is done.
        /// </summary>
        private void SetActivePos(Position _newPos)
        {
            if (grid.Selection.ActivePosition != _newPos)
                grid.Selection.Focus(_newPos, true);
            else
                AdjustScrollPosition(_newPos);
        }

        public void GoToEndStrategyRow()
        {
            if (grid.Selection.GetSelectionRegion().Count == 0)
                return;
            Position currentPos = grid.Selection.ActivePosition;
            if (currentPos == Position.Empty)
                return;
            int strategyPos = GetStrategyByPosition(currentPos.Row);
            if (strategyPos < 0)
                return;
            // The last row of a block is its first row plus the strategy's row count minus one,
            // which equals the ViewRange end set in RefreshStrategiesViews.
            SetActivePos(new Position( strategiesViewsIndex[strategyPos] + portfolioManager.Strategies[strategyPos].Grid.RowCount - 1, currentPos.Column));
        }
		#endregion
    }
}
