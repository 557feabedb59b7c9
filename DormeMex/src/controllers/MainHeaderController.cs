/*
 * Controls the grid's column header. Leaving a header cell repaints it, and pressing the mouse on
 * a row 1 cell selects that column unless a column-width drag is under way.
 */
using System;
using System.Windows.Forms;
using SourceGrid.Cells.Controllers;
using DormeMex.views;

namespace DormeMex.controllers
{
	internal class MainHeaderController : ControllerBase
    {
        GridView gridView;
        public MainHeaderController(GridView _gridView)
        {
            gridView = _gridView;
        }

		public override void OnMouseLeave(SourceGrid.CellContext sender, EventArgs e)
		{
			base.OnMouseLeave(sender, e);
			
			//invalidate the cell to don't display the hover effect
			sender.Grid.InvalidateCell(sender.Position);
		}

        public override void OnMouseDown(SourceGrid.CellContext sender, MouseEventArgs e)
        {
			base.OnMouseDown(sender, e);
            // Only header cells in row 1 select a column; clicks on any other row get just the
            // base handling.
            if (sender.Position.Row == 1)
            {
                if (Resizable.ResizeWidth.IsWidthResizing)
                {
                    return;
                }
                gridView.SelectColumn(sender.Position.Column);
            }
        }
    }
}
