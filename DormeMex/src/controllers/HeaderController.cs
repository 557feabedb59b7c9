/*
 * Handles mouse clicks on grid header cells. A mouse-down that is not part of a column-width drag
 * asks the GridView to select a strategy by row, and a mouse-up only runs the base handling.
 */
using System.Windows.Forms;
using SourceGrid.Cells.Controllers;
using DormeMex.commands;
using PortfolioCommon;
using DormeMex.views;

namespace DormeMex.controllers
{
	internal class HeaderController : ControllerBase
    {
		PMAdapterInterface.environment.IEnvironment environment;
		GridView gridView;

		public HeaderController(PMAdapterInterface.environment.IEnvironment _environment, ICommandsCollection _commands, GridView _gridView)
		{
			environment = _environment;
			gridView = _gridView;
		}

        public override void OnMouseUp(SourceGrid.CellContext sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);
        }

        public override void OnMouseDown(SourceGrid.CellContext sender, MouseEventArgs e)
        {
			base.OnMouseDown(sender, e);
            if (Resizable.ResizeWidth.IsWidthResizing)
            {
                return;
            }
			// The row after the header cell's start row is passed. For example, a header starting
			// at row 0 selects by row 1.
			gridView.SelectStrategyByFirstRow(sender.CellRange.Start.Row + 1);
        }
    }
}
