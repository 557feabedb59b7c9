using System.Drawing;

namespace PortfolioCommon
{
    /// <summary>The grid of the portfolio's instruments.</summary>
    public class GridPortfolio : SourceGrid.Grid
    {
        /// <summary>The application's command collection, given by the view that drives the grid.</summary>
        public object Commands { get; set; }
    }

    public static class _SourceGridExt_
    {
        /// <summary>Shows image before text in the cell (drawn in the cell view's font); the text is the cell's value.</summary>
        public static void SetImageAndText(SourceGrid.Cells.Cell cell, Image image, string text, Font font)
        {
            cell.Image = image;
            cell.Value = text;
        }
    }
}
