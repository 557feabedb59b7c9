/*
 * Handles mouse and editing events on cells of the grid view. A right-click on a cell for which
 * GridView.SymbolCellType returns null fixes the selection on mouse-down. On mouse-up it shows one
 * of three popup menus built once in the constructor, chosen by whether the selection covers more
 * than one cell and by the column. Edit start and edit end toggle a flag, and every value change
 * passes that flag to GridView.OnValueChanging.
 */
using System;
using System.Windows.Forms;
using SourceGrid.Cells.Controllers;
using DevAge.ComponentModel;
using PortfolioCommon;
using DormeMex.menus;

namespace DormeMex.views
{
	internal class CellsController : ControllerBase
    {
		PMAdapterInterface.environment.IEnvironment environment;		
		GridTrSymbolPopupMenu trSymbolMenu;
        GridInfSymbolPopupMenu infSymbolMenu;
        GridSymbolMultiSelectPopupMenu multiSelectPopupMenu;
        GridView gridView;
        bool isEditingNow;

        public CellsController(PMAdapterInterface.environment.IEnvironment _environment, commands.ICommandsCollection _commands, GridView _gridView)
		{
			environment = _environment;

			trSymbolMenu = new GridTrSymbolPopupMenu(environment, _commands);
			infSymbolMenu = new GridInfSymbolPopupMenu(environment, _commands);
            multiSelectPopupMenu = new GridSymbolMultiSelectPopupMenu(environment, _commands);

            gridView = _gridView;
		}

        public override void OnMouseUp(SourceGrid.CellContext sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);

            if (e.Button == MouseButtons.Right)
            {                
                if(gridView.SymbolCellType(sender.Position) == null)
                {
                    if (IsMultiselection(sender, e))
                    {
                        multiSelectPopupMenu.Show(sender.Grid, new System.Drawing.Point(e.X, e.Y));
                    }
                    else
                    {
                        // With a single-cell selection, column 0 gets the tradeable symbol menu
                        // and any other column the informational symbol menu.
                        if (sender.Position.Column == 0)
                        {
                            trSymbolMenu.Show(sender.Grid, new System.Drawing.Point(e.X, e.Y));
                        }
                        else
                        {
                            infSymbolMenu.Show(sender.Grid, new System.Drawing.Point(e.X, e.Y));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when the selection has more than one region, or one region spanning more than one
        /// row or column. A single range of 2 rows by 1 column gives true, while one 1-by-1 range
        /// or an empty selection gives false.
        /// </summary>
        private bool IsMultiselection(SourceGrid.CellContext sender, MouseEventArgs e)
        {
            if (sender.Grid.Selection.GetSelectionRegion().Count > 1)
            {
                return true;
            }
            else if(sender.Grid.Selection.GetSelectionRegion().Count == 1)
            {
                if (sender.Grid.Selection.GetSelectionRegion()[0].RowsCount > 1 || sender.Grid.Selection.GetSelectionRegion()[0].ColumnsCount > 1)
                {
                    return true;
                }
            }
            return false;
        }

        public override void OnMouseDown(SourceGrid.CellContext sender, MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);
            if (e.Button == MouseButtons.Right)
            {
                if(gridView.SymbolCellType(sender.Position) == null)
                {
                    // Right-clicking outside the current selection replaces it with just the
                    // clicked cell, so the menu shown on mouse-up applies to that cell.
                    // Right-clicking inside an existing selection keeps it, which lets the
                    // multi-selection menu appear.
                    if (!sender.Grid.Selection.IsSelectedCell(sender.CellRange.Start))
                    {
                        sender.Grid.Selection.ResetSelection(false);
                        sender.Grid.Selection.SelectCell(sender.CellRange.Start, true);
                        sender.Grid.Selection.Focus(sender.CellRange.Start, false);
                    }
                }
            }
        }

		public override void OnEditStarted(SourceGrid.CellContext sender, EventArgs e)
		{
            isEditingNow = true;
            // Entering edit mode clears the whole selection, and isEditingNow stays true until
            // OnEditEnded.
            sender.Grid.Selection.ResetSelection(true);
		}

		public override void OnEditEnded(SourceGrid.CellContext sender, EventArgs e)
		{
            // isEditingNow is cleared only after OnCellEditEnded returns.
            gridView.OnCellEditEnded(sender.Position);
            isEditingNow = false;
		}

		public override void OnValueChanging(SourceGrid.CellContext sender, DevAge.ComponentModel.ValueEventArgs e)
		{
			base.OnValueChanging (sender, e);
            // isEditingNow is true only between OnEditStarted and OnEditEnded, so GridView is told
            // whether the change arrives during an edit.
            gridView.OnValueChanging(sender, e, isEditingNow);
        }
	}
}
