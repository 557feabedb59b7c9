/*
 * Builds a symbol-grid context menu: format with adding instruments, remove, copy and paste, then
 * delete row after a separator. Only Paste re-checks its enabled state each time the menu pops up;
 * the other items follow their commands' Changed events.
 */
using System.Windows.Forms;
using PMAdapterInterface;
using PMAdapterInterface.environment;
using DormeMex.commands;
using DormeMex_Strings = DormeMex.Strings;

namespace DormeMex.menus
{
    class GridInfSymbolPopupMenu : ContextMenuBase
    {
        public GridInfSymbolPopupMenu(IEnvironment _environment, ICommandsCollection _commands)
            : base(_environment, _commands)
        {
            AddMenuItem(DormeMex_Strings.ResourceStr.FormatInstrumentMenuItem, UICommandID.FormatInstrumentsWithAdding);
            AddMenuItem(DormeMex_Strings.ResourceStr.RemoveInstrumentMenuItem, UICommandID.ClearInstrument);
            AddMenuItem(DormeMex_Strings.ResourceStr.CopyMenuItem, UICommandID.CopyGridSymbolsToClipboard);
            AddMenuItemForceUpdate(DormeMex_Strings.ResourceStr.PasteMenuItem, UICommandID.PasteGridSymbolsFromClipboard);
            AddDelimiter();
            AddMenuItem(DormeMex_Strings.ResourceStr.DeleteRowMenuItem, UICommandID.DeleteRow);
        }
    }
}
