/*
 * Builds a grid context menu with the same items, in the same order, as the multi-select menu,
 * except that Format uses FormatInstrumentsWithAdding. Move up and move down sit between
 * separators, and Paste's enabled state is re-read every time the menu opens.
 */
using System.Windows.Forms;
using PMAdapterInterface;
using PMAdapterInterface.environment;
using DormeMex.commands;
using DormeMex_Strings = DormeMex.Strings;

namespace DormeMex.menus
{
    class GridTrSymbolPopupMenu : ContextMenuBase
    {
        public GridTrSymbolPopupMenu(IEnvironment _environment, ICommandsCollection _commands)
            : base(_environment, _commands)
        {
            AddMenuItem(DormeMex_Strings.ResourceStr.FormatInstrumentMenuItem, UICommandID.FormatInstrumentsWithAdding);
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
