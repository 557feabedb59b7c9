/*
 * Builds the grid context menu for a multiple selection. Unlike the instrument menu, it formats
 * with FormatSymbolsWithoutAdding and adds move up and move down between two separators. Paste is
 * again the only item whose enabled state is re-read at every popup, and delete row comes last.
 */
using System.Windows.Forms;
using PMAdapterInterface;
using PMAdapterInterface.environment;
using DormeMex.commands;
using DormeMex_Strings = DormeMex.Strings;

namespace DormeMex.menus
{
    class GridSymbolMultiSelectPopupMenu : ContextMenuBase
    {
        public GridSymbolMultiSelectPopupMenu(IEnvironment _environment, ICommandsCollection _commands)
            : base(_environment, _commands)
        {
            AddMenuItem(DormeMex_Strings.ResourceStr.FormatInstrumentMenuItem, UICommandID.FormatSymbolsWithoutAdding);
            AddMenuItem(DormeMex_Strings.ResourceStr.RemoveInstrumentMenuItem, UICommandID.ClearInstrument);
            AddMenuItem(DormeMex_Strings.ResourceStr.CopyMenuItem, UICommandID.CopyGridSymbolsToClipboard);
            AddMenuItemForceUpdate(DormeMex_Strings.ResourceStr.PasteMenuItem, UICommandID.PasteGridSymbolsFromClipboard);
            AddDelimiter();
            AddMenuItem(DormeMex_Strings.ResourceStr.MoveUpMenuItem, UICommandID.MoveTradeableSymbolUp);
            AddMenuItem(DormeMex_Strings.ResourceStr.MoveDownMenuItem, UICommandID.MoveTradeableSymbolDown);
            AddDelimiter();
            AddMenuItem(DormeMex_Strings.ResourceStr.DeleteRowMenuItem, UICommandID.DeleteRow);
        }
    }
}
