/*
 * Lists strategy-wide commands: check or uncheck all strategies, paste a strategy, and copy, paste
 * or apply instruments and signals as CSV. No item is marked default and no delete command is
 * passed to the base, so ExecuteDefaultCmd and OnDeleteKey do nothing for this menu.
 */
using System.Windows.Forms;
using PMAdapterInterface;
using DormeMex.commands;
using DormeMex_Strings = DormeMex.Strings;

namespace DormeMex.menus
{
    /// <summary>
    /// Контекстное меню для пустой области TreeView отображающего Портфель
    /// </summary>
    class TreeEmptyPopupMenu : TreePopupMenuBase
    {
        
        public TreeEmptyPopupMenu(ICommandsCollection _commands)
            : base(_commands)
        {
            AddMenuItem(DormeMex_Strings.ResourceStr.CheckAllStrategies, UICommandID.CheckAllStrategies);
            AddMenuItem(DormeMex_Strings.ResourceStr.UncheckAllStrategies, UICommandID.UncheckAllStrategies);
            AddDelimiter();
            AddMenuItem(DormeMex_Strings.ResourceStr.PasteMenuItem, UICommandID.PasteStrategy);
            AddDelimiter();
            AddMenuItem(DormeMex_Strings.ResourceStr.CopyAllInstrumentsAsCSV, UICommandID.CopyCSVInstruments);
            AddMenuItem(DormeMex_Strings.ResourceStr.CopyAllSignalsAsCSV, UICommandID.CopyCSVSignals);
            AddMenuItem(DormeMex_Strings.ResourceStr.PasteWithCSV, UICommandID.PasteAllCSV);
            AddMenuItem(DormeMex_Strings.ResourceStr.ApplyWithCSV, UICommandID.ApplyAllCSV);
        }
    }
}
