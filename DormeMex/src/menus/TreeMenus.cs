/*
 * Defines the context menus for the strategy tree, one class for each kind of node and, for some
 * kinds, a separate class for multiple selection. Each constructor fills its menu by calling the
 * TreePopupMenuBase helpers: AddMenuItem binds a resource string to a UICommandID,
 * AddMenuItemForceUpdate is used for the paste entries and the multi-strategy check entries, and
 * AddDelimiter separates groups. Node menus pass an on-delete command to the base constructor,
 * while the symbol list and signals folder menus use the base constructor that takes only the
 * command collection. A true third argument is given to one item in seven of the nine menus.
 */
using DormeMex.Strings;

namespace DormeMex.menus 
{    
    /// <summary>
    /// Menu for a single strategy node: properties and signals, then editing of the strategy itself
    /// (delete, rename, clone, copy, paste), CSV exchange, ordering, check state of all strategies,
    /// and tree expand/collapse.
    /// </summary>
    internal class TreeStrategyPopupMenu : TreePopupMenuBase
    {
        public TreeStrategyPopupMenu(commands.ICommandsCollection _commands, commands.UICommandID _onDeleteCommand) : base(_commands, _onDeleteCommand)
        {
            AddMenuItem(ResourceStr.ShowPropertiesMenuItem, commands.UICommandID.ShowStrategyProperties, true);
            AddMenuItem(ResourceStr.ShowSignalsMenuItem, commands.UICommandID.ShowStrategySignals);

            AddMenuItem(ResourceStr.DeleteStrategyMenuItem, commands.UICommandID.RemoveStrategy);
            AddMenuItem(ResourceStr.RenameStrategyMenuItem, commands.UICommandID.BeginRenameStrategy);
            AddMenuItem(ResourceStr.CloneStrategyMenuItem, commands.UICommandID.CloneStrategy);
            AddMenuItem(ResourceStr.CopyMenuItem, commands.UICommandID.CopyStrategy);
            // Paste is the only item in this menu added through AddMenuItemForceUpdate.
            AddMenuItemForceUpdate(ResourceStr.PasteMenuItem, commands.UICommandID.PasteToStrategy);

            AddDelimiter();
            // PasteCSV and ApplyCSV are bound in the strategy, multi-strategy, symbol list and
            // signals folder menus, and CopyCSVInstruments also appears in both tradeable symbol
            // menus, so changing these IDs changes all of those menus.
            AddMenuItem(ResourceStr.CopyInstrumentsAsCSV, commands.UICommandID.CopyCSVInstruments);
            AddMenuItem(ResourceStr.CopySignalsAsCSV, commands.UICommandID.CopyCSVSignals);
            AddMenuItem(ResourceStr.PasteWithCSV, commands.UICommandID.PasteCSV);
            AddMenuItem(ResourceStr.ApplyWithCSV, commands.UICommandID.ApplyCSV);

            AddDelimiter();
            AddMenuItem(ResourceStr.MoveUpMenuItem, commands.UICommandID.MoveStrategyUp);
            AddMenuItem(ResourceStr.MoveDownMenuItem, commands.UICommandID.MoveStrategyDown);

            AddDelimiter();
            // CheckAllStrategies and UncheckAllStrategies are bound here and in the multi-strategy
            // menu, whereas Check, UnCheck and CheckInverse are bound only in the multi-strategy
            // menu.
            AddMenuItem(ResourceStr.CheckAllStrategies, commands.UICommandID.CheckAllStrategies);
            AddMenuItem(ResourceStr.UncheckAllStrategies, commands.UICommandID.UncheckAllStrategies);

            AddDelimiter();
            AddMenuItem(ResourceStr.ExpandMenuItem, commands.UICommandID.TreeExpandAll);
            AddMenuItem(ResourceStr.CollapseMenuItem, commands.UICommandID.TreeCollapseAll);
        }
    }

    /// <summary>
    /// Menu for several selected strategies. It binds the same clone, copy and delete commands as
    /// the single-strategy menu under resource strings named for the selection, adds check, uncheck
    /// and inverse-check entries, and leaves out properties, signals, rename, paste and move.
    /// </summary>
    internal class TreeMultiStrategyPopupMenu : TreePopupMenuBase
    {
        public TreeMultiStrategyPopupMenu(commands.ICommandsCollection _commands, commands.UICommandID _onDeleteCommand)
                                            : base(_commands, _onDeleteCommand)
        {
            // Check and UnCheck use the force-update variant here, while CheckInverse is a plain
            // item.
            AddMenuItemForceUpdate(ResourceStr.CheckSelected, commands.UICommandID.Check, true);
            AddMenuItemForceUpdate(ResourceStr.UnCheckSelected, commands.UICommandID.UnCheck);
            AddMenuItem(ResourceStr.CheckInverse, commands.UICommandID.CheckInverse);
            AddDelimiter();
            
            AddMenuItem(ResourceStr.CopyInstrumentsAsCSV, commands.UICommandID.CopyCSVInstruments);
            AddMenuItem(ResourceStr.CopySignalsAsCSV, commands.UICommandID.CopyCSVSignals);
            AddMenuItem(ResourceStr.PasteWithCSV, commands.UICommandID.PasteCSV);
            AddMenuItem(ResourceStr.ApplyWithCSV, commands.UICommandID.ApplyCSV);

            AddDelimiter();
            AddMenuItem(ResourceStr.CloneSelected, commands.UICommandID.CloneStrategy);
            AddMenuItem(ResourceStr.CopySelected, commands.UICommandID.CopyStrategy);
            AddMenuItem(ResourceStr.DeleteSelected, commands.UICommandID.RemoveStrategy);

            AddDelimiter();
            AddMenuItem(ResourceStr.CheckAllStrategies, commands.UICommandID.CheckAllStrategies);
            AddMenuItem(ResourceStr.UncheckAllStrategies, commands.UICommandID.UncheckAllStrategies);

            AddDelimiter();
            // Expand and collapse reuse the TreeExpandAll and TreeCollapseAll commands of the
            // single-node menus; only the resource strings differ.
            AddMenuItem(ResourceStr.ExpandSelected, commands.UICommandID.TreeExpandAll);
            AddMenuItem(ResourceStr.CollapseSelected, commands.UICommandID.TreeCollapseAll);
        }
    }    

	/// <summary>
	/// Menu for one tradeable instrument node: format, remove, insert an informational symbol,
	/// copy, CSV copy and paste of the symbol row, and moving up or down among tradeable symbols.
	/// </summary>
	internal class TreeTrSymbolPopupMenu : TreePopupMenuBase
	{
        public TreeTrSymbolPopupMenu(commands.ICommandsCollection _commands, commands.UICommandID _onDeleteCommand) 
			: base(_commands, _onDeleteCommand)
        {
            AddMenuItem(ResourceStr.FormatInstrumentMenuItem, commands.UICommandID.FormatTradeableInstrument, true);
            AddMenuItem(ResourceStr.RemoveInstrumentMenuItem, commands.UICommandID.RemoveTradeableInstrument);
			AddMenuItem(ResourceStr.InsertInformationInstrumentMenuItem, commands.UICommandID.InsertInformationalSymbol);

			AddMenuItem(ResourceStr.CopyMenuItem, commands.UICommandID.CopySymbolsRow);
			AddMenuItem(ResourceStr.CopyAsCSV, commands.UICommandID.CopyCSVInstruments);
			// Pasting onto a tradeable symbol goes through the force-update variant, like the
			// paste entries of the other menus.
			AddMenuItemForceUpdate(ResourceStr.PasteMenuItem, commands.UICommandID.PasteToTradeableSymbol);

			AddDelimiter();
			AddMenuItem(ResourceStr.MoveUpMenuItem, commands.UICommandID.MoveTradeableSymbolUp);
			AddMenuItem(ResourceStr.MoveDownMenuItem, commands.UICommandID.MoveTradeableSymbolDown);
        }
	}

	/// <summary>
	/// Menu for several tradeable instruments: only remove and the two copy entries, bound to the
	/// same command IDs as the single-instrument menu.
	/// </summary>
	internal class TreeMultiTrSymbolPopupMenu : TreePopupMenuBase
	{
        public TreeMultiTrSymbolPopupMenu(commands.ICommandsCollection _commands, commands.UICommandID _onDeleteCommand)
                                            : base(_commands, _onDeleteCommand)
        {
			AddMenuItem(ResourceStr.RemoveInstrumentMenuItem, commands.UICommandID.RemoveTradeableInstrument);

			AddMenuItem(ResourceStr.CopySelected, commands.UICommandID.CopySymbolsRow);
			AddMenuItem(ResourceStr.CopyAsCSV, commands.UICommandID.CopyCSVInstruments);			
        }
	}

	/// <summary>
	/// Informational instrument node menu. It formats with FormatSymbolsWithoutAdding and removes
	/// with ClearInstrument instead of the tradeable instrument commands, copies through
	/// CopyGridSymbolsToClipboard, and has no paste or CSV entry.
	/// </summary>
	internal class TreeInfSymbolPopupMenu : TreePopupMenuBase
	{
        public TreeInfSymbolPopupMenu(commands.ICommandsCollection _commands, commands.UICommandID _onDeleteCommand)
			: base(_commands, _onDeleteCommand)
		{
            AddMenuItem(ResourceStr.FormatInstrumentMenuItem, commands.UICommandID.FormatSymbolsWithoutAdding, true);
            AddMenuItem(ResourceStr.RemoveInstrumentMenuItem, commands.UICommandID.ClearInstrument);
			AddMenuItem(ResourceStr.CopyMenuItem, commands.UICommandID.CopyGridSymbolsToClipboard);

			AddDelimiter();
			AddMenuItem(ResourceStr.MoveUpMenuItem, commands.UICommandID.MoveInformationSymbolUp);
			AddMenuItem(ResourceStr.MoveDownMenuItem, commands.UICommandID.MoveInformationSymbolDown);
		}
	}

    /// <summary>
    /// Menu for the symbol list node: insert, import and export instruments, copy and paste the
    /// whole list, CSV exchange, and tree expand/collapse. It passes no on-delete command to the
    /// base.
    /// </summary>
    internal class TreeSymbolListPopupMenu : TreePopupMenuBase
    {
        public TreeSymbolListPopupMenu(commands.ICommandsCollection _commands) : base(_commands)
        {
            AddMenuItem(ResourceStr.InsertInstrumentsMenuItem, commands.UICommandID.InsertTradeableSymbol, true);
			AddMenuItem(ResourceStr.ImportInstrumentListMenuItem, commands.UICommandID.ImportInstrumentList);
			AddMenuItem(ResourceStr.ExportSymbolListMenuItem, commands.UICommandID.ExportInstrumentList);

			AddMenuItem(ResourceStr.CopyMenuItem, commands.UICommandID.CopySymbolList);
			AddMenuItemForceUpdate(ResourceStr.PasteMenuItem, commands.UICommandID.PasteToSymbolList);

            AddDelimiter();
			AddMenuItem(ResourceStr.CopyAsCSV, commands.UICommandID.CopyCSVInstruments);
			AddMenuItem(ResourceStr.PasteWithCSV, commands.UICommandID.PasteCSV);
			AddMenuItem(ResourceStr.ApplyWithCSV, commands.UICommandID.ApplyCSV);
            
			AddDelimiter();
            AddMenuItem(ResourceStr.ExpandMenuItem, commands.UICommandID.TreeExpandAll);
			AddMenuItem(ResourceStr.CollapseMenuItem, commands.UICommandID.TreeCollapseAll);
        }
    }


	/// <summary>
	/// Menu for a strategy's signals folder. Like the symbol list menu, it uses the base
	/// constructor without an on-delete command, and its CSV copy binds CopyCSVSignals rather than
	/// CopyCSVInstruments.
	/// </summary>
	internal class TreeSignalsPopupMenu : TreePopupMenuBase
	{
		public TreeSignalsPopupMenu(commands.ICommandsCollection _commands) : base(_commands)
		{
			AddMenuItem(ResourceStr.AddSignalsMenuItem, commands.UICommandID.AddSignals);
			// Here the true argument goes on the second item, ShowStrategySignals, not on
			// AddSignals.
			AddMenuItem(ResourceStr.ShowSignalsMenuItem, commands.UICommandID.ShowStrategySignals, true);

			AddDelimiter();
			AddMenuItem(ResourceStr.CopyMenuItem, commands.UICommandID.CopySignalList);
			AddMenuItemForceUpdate(ResourceStr.PasteMenuItem, commands.UICommandID.PasteToSignalList);

			AddDelimiter();
			AddMenuItem(ResourceStr.CopyAsCSV, commands.UICommandID.CopyCSVSignals);
			AddMenuItem(ResourceStr.PasteWithCSV, commands.UICommandID.PasteCSV);
			AddMenuItem(ResourceStr.ApplyWithCSV, commands.UICommandID.ApplyCSV);

			AddDelimiter();
			AddMenuItem(ResourceStr.ExpandMenuItem, commands.UICommandID.TreeExpandAll);
			AddMenuItem(ResourceStr.CollapseMenuItem, commands.UICommandID.TreeCollapseAll);
		}
	}

    /// <summary>
    /// Menu for a single signal: format, remove, copy and CSV copy, open, and moving up or down
    /// among signals.
    /// </summary>
    internal class TreeSignalPopupMenu : TreePopupMenuBase
    {
        public TreeSignalPopupMenu(commands.ICommandsCollection _commands, commands.UICommandID _onDeleteCommand)
                                            : base(_commands, _onDeleteCommand)
        {
            AddMenuItem(ResourceStr.FormatSignalMenuItem, commands.UICommandID.FormatSignal, true);
            AddMenuItem(ResourceStr.RemoveSignalMenuItem, commands.UICommandID.RemoveSignal);

			AddMenuItem(ResourceStr.CopyMenuItem, commands.UICommandID.CopySignal);
			AddMenuItem(ResourceStr.CopyAsCSV, commands.UICommandID.CopyCSVSignals);

			AddDelimiter();
			AddMenuItem(ResourceStr.OpenSignalMenuItem, commands.UICommandID.OpenSignal);

			AddDelimiter();
			AddMenuItem(ResourceStr.MoveUpMenuItem, commands.UICommandID.MoveSignalUp);
            AddMenuItem(ResourceStr.MoveDownMenuItem, commands.UICommandID.MoveSignalDown);
        }
    }

	/// <summary>
	/// Menu for several selected signals: remove and the two copy entries only, with the same
	/// command IDs as the single-signal menu.
	/// </summary>
	internal class TreeMultiSignalPopupMenu : TreePopupMenuBase
	{
		public TreeMultiSignalPopupMenu(commands.ICommandsCollection _commands, commands.UICommandID _onDeleteCommand)
											: base(_commands, _onDeleteCommand)
		{
			AddMenuItem(ResourceStr.RemoveSignalMenuItem, commands.UICommandID.RemoveSignal);

			AddMenuItem(ResourceStr.CopySelected, commands.UICommandID.CopySignal);
			AddMenuItem(ResourceStr.CopyAsCSV, commands.UICommandID.CopyCSVSignals);
		}
	}

}
