/*
 * Maps portfolio tree nodes and environment selection contexts to the actor that handles each kind
 * of node. The constructor builds one shared ActorContext holding the controller, this holder, the
 * environment and the tree. It then creates one actor per node kind, each with its popup menus and
 * its copy, paste and drag-drop command IDs. Lookups go either by node type (GetActorForNode,
 * matched by actor class) or by context type (GetActorForContext, matched by list position). The
 * node, selection and CanSelect helpers all delegate to the actor found this way.
 */
using System.Collections.Generic;
using System.Linq;
using Aga.Controls.Tree;
using DormeMex.commands;
using DormeMex.menus;
using PMAdapterInterface.environment;

namespace DormeMex.views.tree {
    public class TreeViewActorHolder {
        /// <summary>
        /// Filled only through Add; the node lookups expect exactly one actor of each class, and
        /// the context lookups expect a fixed insertion order.
        /// </summary>
        readonly List<TreeViewActorBase> actors = new List<TreeViewActorBase>();

        public TreeViewActorHolder(MainForm _mainForm) {
            var environment = _mainForm.Environment;
            var commands = _mainForm.MainController.Commands;
            // The holder passes itself in the shared context, and none of the actors created below
            // is stored here directly, so the list depends on Add being called on this holder.
            var context = new ActorContext(_mainForm.MainController, this, (Environment)environment, _mainForm.TreeWindow.Tree);

            var emptyPopupMenu = new TreeEmptyPopupMenu(commands);
            new EmptyActor( context, emptyPopupMenu, UICommandID.Empty, UICommandID.PasteStrategy, UICommandID.Empty);

            var strategyPopupMenu = new TreeStrategyPopupMenu(commands, UICommandID.RemoveStrategy);
            var multiStrategyPopupMenu = new TreeMultiStrategyPopupMenu(commands, UICommandID.RemoveStrategy);
            new StrategyActor( context, strategyPopupMenu, multiStrategyPopupMenu, UICommandID.CopyStrategy, UICommandID.PasteToStrategy, UICommandID.DragDropStrategy);

            var trSymbolPopupMenu = new TreeTrSymbolPopupMenu(commands, UICommandID.RemoveTradeableInstrument);
            var multiTrSymbolPopupMenu = new TreeMultiTrSymbolPopupMenu(commands, UICommandID.RemoveTradeableInstrument);
            new TrSymbolActor( context, trSymbolPopupMenu, multiTrSymbolPopupMenu, UICommandID.CopySymbolsRow, UICommandID.PasteToTradeableSymbol, UICommandID.DragDropTradeableSymbol);

            var infSymbolPopupMenu = new TreeInfSymbolPopupMenu(commands, UICommandID.ClearInstrument);
            new InfSymbolActor( context, infSymbolPopupMenu, UICommandID.CopyGridSymbolsToClipboard, UICommandID.PasteStrategy, UICommandID.DragDropInformationSymbol);

            var signalsPopupMenu = new TreeSignalsPopupMenu(commands);
            new SignalListActor( context, signalsPopupMenu, UICommandID.CopySignalList, UICommandID.PasteToSignalList, UICommandID.DragDropSignalList);

            var signalPopupMenu = new TreeSignalPopupMenu(commands, UICommandID.RemoveSignal);
            var multiSignalPopupMenu = new TreeMultiSignalPopupMenu(commands, UICommandID.RemoveSignal);
            new SignalActor( context, signalPopupMenu, multiSignalPopupMenu, UICommandID.CopySignal, UICommandID.PasteStrategy, UICommandID.DragDropSignal);

            var symbolListtPopupMenu = new TreeSymbolListPopupMenu(commands);
            new SymbolListActor( context, symbolListtPopupMenu, UICommandID.CopySymbolList, UICommandID.PasteToSymbolList, UICommandID.DragDropSymbolList);
        }

        public void Add(TreeViewActorBase _actor) {
            actors.Add(_actor);
        }

        /// <summary>
        /// Single throws when there are zero or several actors of the requested class; a node type
        /// outside these seven cases yields null.
        /// </summary>
        public TreeViewActorBase GetActorForNode(Node _node) {
            var type = PortfolioNode.NodeType(_node);
            switch (type) {
                case PortfolioNode.ModelType.Empty:       return actors.Single(a => a is EmptyActor);
                case PortfolioNode.ModelType.Strategy:    return actors.Single(a => a is StrategyActor);
                case PortfolioNode.ModelType.SymbolList:  return actors.Single(a => a is SymbolListActor);
                case PortfolioNode.ModelType.SignalList:  return actors.Single(a => a is SignalListActor);
                case PortfolioNode.ModelType.TrSymbol:    return actors.Single(a => a is TrSymbolActor);
                case PortfolioNode.ModelType.InfSymbol:   return actors.Single(a => a is InfSymbolActor);
                case PortfolioNode.ModelType.Signal:      return actors.Single(a => a is SignalActor);
                default: return null;
            }
        }

        public TreeViewActorBase GetActorForContext(ICurrentContext _ctx) {
            // Positions, not types, pick the actor here: with actors added in the constructor's
            // creation order they are Strategy 1, TrSymbol 2, InfSymbol 3, SignalList 4, Signal 5,
            // SymbolList 6. Reordering the constructor, or adding actors elsewhere, changes which
            // actor each context reaches.
            if (_ctx is PortfolioCommon.CurrentStrategyContext) return actors[1];
            if (_ctx is PortfolioCommon.CurrentSymbolsContext) return actors[2];
            if (_ctx is PortfolioCommon.CurrentSignalsContext) return actors[5];
            if (_ctx is PortfolioCommon.CurrentSymbolListContext) return actors[6];
            if (_ctx is PortfolioCommon.CurrentSignalListContext) return actors[4];
            return null;
        }
        public ICurrentContext GetContextForNode(Node _node) {
            return GetActorForNode(_node).GetContextForNode(_node);
        }

        public ICurrentContext GetSelectionAsCurrentContext(Node _node) {
            return GetActorForNode(_node).GetSelectionAsCurrentContext();
        }

        /// <summary>
        /// A non-null payload must be an ICurrentContext and reaches only the actor matched to its
        /// type; null instead notifies every actor with a null context.
        /// </summary>
        public void OnEnvironmentSelectionChange(object data) {
            if (data != null) GetActorForContext((ICurrentContext)data).OnEnvironmentSelectionChange((ICurrentContext)data);
            else OnEnvironmentSelectionChangeAll();
        }

        void OnEnvironmentSelectionChangeAll() {
            foreach (var actor in actors)
                actor.OnEnvironmentSelectionChange(null);
        }

        public bool CanSelect(TreeNodeAdv _node) {
            // A null tree node is always selectable; otherwise the node's Tag must be a Node, and
            // the actor for that node decides.
            if (_node == null) return true;
            var actor = GetActorForNode((Node)_node.Tag);
            return actor.CanSelect((Node)_node.Tag);
        }
    }
}
