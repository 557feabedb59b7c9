/*
 * Gives a fixed caption for an empty recent-portfolio menu, and icon images; each icon read
 * creates a new blank 16x16 bitmap that the caller owns.
 */
using System.Drawing;

namespace PortfolioCommon.Properties
{
    public static class Resources
    {
        public static string MainForm_toolStripMenuRecentPortfolio_DropDownOpening__Empty_ { get { return "(Empty)"; } }
    }

    /// <summary>Blank 16x16 placeholders for the strategy and symbol icons.</summary>
    public static class ResourceImagesManager
    {
        public static Bitmap strategy { get { return new Bitmap(16, 16); } }
        public static Bitmap symbol { get { return new Bitmap(16, 16); } }
    }
}
