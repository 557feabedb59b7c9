/*
 * Builds each main-window command from its UICommandID on first request and caches it, so later
 * requests for the same id return the same instance. Every command shares the one UICommandContext
 * made here, which carries both the main window and this factory; through it the copy commands
 * reach the Clipboard and then call Refresh so that paste commands re-evaluate. GetCommand creates
 * a command, stores it and refreshes it before handing it out. Create maps ids to classes with a
 * switch and throws for an id it does not handle.
 */
using System;
using System.Collections.Generic;
using MCCommand;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;

namespace DormeMex.commands
{
    /// <summary>
    /// The commands of the main window, made on first request and kept, so every menu, toolbar
    /// button and hot key bound to an id shares one command. Clipboard holds what the copy
    /// commands of the tree and grid copied (instrument rows, signals, strategies).
    /// </summary>
    class UICommandsFactory : ICommandsCollection
    {
        readonly UICommandContext context;
        /// <summary>
        /// The cache, keyed by id; only GetCommand adds to it, so each id gets at most one command.
        /// </summary>
        readonly Dictionary<UICommandID, UIBaseCommand> commands = new Dictionary<UICommandID, UIBaseCommand>();

        public UICommandsFactory(MainForm _mainForm)
        {
            // MainForm serves as the IUIEnvironment; the context casts its Environment to
            // PortfolioCommon.Environment, so an environment of any other type makes this
            // constructor throw InvalidCastException.
            context = new UICommandContext(_mainForm, this);
        }

        /// <summary>
        /// Typed as object because different copy commands store different kinds of copy (strategy,
        /// signals, instrument rows); it stays null until the first copy.
        /// </summary>
        internal object Clipboard { get; set; }

        public ICommand GetCommand(UICommandID id)
        {
            UIBaseCommand command;
            // If Create throws, nothing is stored, so a later request for that id tries again.
            if (!commands.TryGetValue(id, out command))
            {
                command = Create(id);
                commands.Add(id, command);
                // m_enabled starts false, so this first Refresh computes the real state; a command
                // that comes out enabled also raises Changed, although nobody has subscribed yet.
                command.Refresh();
            }
            return command;
        }

        UIBaseCommand Create(UICommandID id)
        {
            // Several ids share one class, which branches on the id itself; the single-id classes
            // set their own id in their constructors.
            switch (id)
            {
                case UICommandID.NewPortfolio:
                case UICommandID.LoadPortfolio:
                case UICommandID.SavePortfolio:
                case UICommandID.SavePortfolioAs:
                case UICommandID.EditPortfolio:
                case UICommandID.Preferences:
                case UICommandID.RestartWithDefault:
                case UICommandID.ExitApp:
                case UICommandID.HelpAbout:
                    return new WorkspaceCommand_UI(id, context);

                case UICommandID.ViewDataRange:
                case UICommandID.ViewStrategyTree:
                case UICommandID.ViewSymbolList:
                case UICommandID.ViewPortfolioSettings:
                case UICommandID.ViewRTProgress:
                case UICommandID.ViewATOPT:
                case UICommandID.ViewPortfolioGraph:
                case UICommandID.ViewPortfolioGraphSettings:
                case UICommandID.ViewStrategyDetails:
                    return new ShowWindowCommand_UI(id, context);

                case UICommandID.BackTest:
                case UICommandID.Optimize:
                case UICommandID.RTBackTest:
                case UICommandID.AutoTrade:
                case UICommandID.ShowPerformanceReport:
                case UICommandID.ShowClassicOptimizationReport:
                case UICommandID.ShowWFOOptimizationReport:
                    // UIBaseWrapCommand looks up the portfolio manager's command whose CommandID
                    // has the same numeric value, so these ids must keep the same numbers in both
                    // enums.
                    return new UIBaseWrapCommand(id, context);
                case UICommandID.FinishRT:
                    return new FinishRTCommand_UI(context);

                case UICommandID.AddStrategy:
                case UICommandID.RemoveStrategy:
                case UICommandID.CloneStrategy:
                case UICommandID.MoveStrategyUp:
                case UICommandID.MoveStrategyDown:
                case UICommandID.ShowStrategyProperties:
                case UICommandID.ShowStrategySignals:
                case UICommandID.CheckAllStrategies:
                case UICommandID.UncheckAllStrategies:
                case UICommandID.Check:
                case UICommandID.UnCheck:
                case UICommandID.CheckInverse:
                case UICommandID.CopyStrategy:
                case UICommandID.PasteStrategy:
                case UICommandID.PasteToStrategy:
                    return new StrategyCommand_UI(id, context);

                case UICommandID.FormatInstrumentsWithAdding:
                case UICommandID.FormatSymbolsWithoutAdding:
                case UICommandID.FormatTradeableInstrument:
                case UICommandID.InsertTradeableSymbol:
                case UICommandID.InsertInformationalSymbol:
                case UICommandID.RemoveTradeableInstrument:
                case UICommandID.ClearInstrument:
                case UICommandID.DeleteRow:
                case UICommandID.MoveTradeableSymbolUp:
                case UICommandID.MoveTradeableSymbolDown:
                case UICommandID.MoveInformationSymbolUp:
                case UICommandID.MoveInformationSymbolDown:
                case UICommandID.CopyGridSymbolsToClipboard:
                case UICommandID.PasteGridSymbolsFromClipboard:
                case UICommandID.CopySymbolsRow:
                case UICommandID.PasteToTradeableSymbol:
                case UICommandID.CopySymbolList:
                case UICommandID.PasteToSymbolList:
                case UICommandID.ImportInstrumentList:
                case UICommandID.ExportInstrumentList:
                    return new SymbolCommand_UI(id, context);
                case UICommandID.ManualEditSymbol:
                    return new ManualEditSymbolCommand(context);

                case UICommandID.AddSignals:
                case UICommandID.FormatSignal:
                case UICommandID.OpenSignal:
                case UICommandID.RemoveSignal:
                case UICommandID.MoveSignalUp:
                case UICommandID.MoveSignalDown:
                case UICommandID.CopySignal:
                case UICommandID.CopySignalList:
                case UICommandID.PasteToSignalList:
                    return new SignalCommand_UI(id, context);

                case UICommandID.CopyCSVInstruments:
                case UICommandID.CopyCSVSignals:
                case UICommandID.PasteAllCSV:
                case UICommandID.PasteCSV:
                case UICommandID.ApplyAllCSV:
                case UICommandID.ApplyCSV:
                    return new CopyPasteCSVCommand_UI(id, context);

                case UICommandID.TreeExpandAll:
                    return new TreeExpandAllCommand(context);
                case UICommandID.TreeCollapseAll:
                    return new TreeCollapseAllCommand(context);
                case UICommandID.BeginRenameStrategy:
                    return new BeginRenameStrategyCommand(context);
                case UICommandID.CopyByHotkey:
                    return new CopyByHotkeyCommand(context);
                case UICommandID.PasteByHotkey:
                    return new PasteByHotkeyCommand(context);
                case UICommandID.GridSelectAllStrategySymbols:
                    return new GridSelectAllStrategySymbolsCommand(context);
                case UICommandID.GoToFirstStrategyRow:
                    return new GoToFirstStrategyRowCommand(context);
                case UICommandID.GoToEndStrategyRow:
                    return new GoToEndStrategyRowCommand(context);
                case UICommandID.Empty:
                    return new EmptyCommand(context);
            }
            // Reached by any id without a case, including UICommandID values added later without a
            // case here.
            throw new NotImplementedException(string.Format("No command is bound to \"{0}\"", id));
        }

        /// <summary>A drag from the tree: the dragged selection is source, the drop target comes with Do.</summary>
        public IDynamicCommand CreateDynamicCommand(UICommandID id, ICurrentContext _context)
        {
            // Drag commands are not cached: each drag gets a new DragDropCommand that carries the
            // shared context and the drag's own current context.
            return new DragDropCommand(id, context, _context);
        }

        public void Refresh()
        {
            // The values are copied to a list first. A command's Refresh can raise Changed, and a
            // handler that calls GetCommand for an id not yet made would add to the dictionary
            // while it is being enumerated, which throws InvalidOperationException.
            foreach (var command in new List<UIBaseCommand>(commands.Values))
                command.Refresh();
        }
    }
}
