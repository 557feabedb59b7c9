/*
 * Handles the symbol-list node that sits first under each strategy node and maps it to a
 * symbol-list context and selection. As with signal lists, the strategy index comes from the
 * parent node, and environment changes select the first child of the current strategy's node.
 */
using System;
using DormeMex.commands;
using PMAdapterInterface.environment;
using PortfolioCommon;
using DormeMex.menus;
using Aga.Controls.Tree;
using System.Windows.Controls;

namespace DormeMex.views.tree
{
    public class SymbolListActor : TreeViewActorBase
    {
        public SymbolListActor(ActorContext _ctx, TreePopupMenuBase _popupMenu, UICommandID _copyCommandId, UICommandID _pasteCommandId, UICommandID _dragCommandId)
            : base(_ctx, _popupMenu, _copyCommandId, _pasteCommandId, _dragCommandId)
        {
        }

        public override ICurrentContext GetContextForNode(Node _node)
        {
            return new CurrentSymbolListContext(_node.Parent.Index);    // _node.Index == 0 for SL; parent - to strategy
        }
        public override void Select()
        {
            // The model node is taken from the selected node's Tag, and its parent's index is
            // passed as the strategy.
            var SLNode = (Node)tree.SelectedNodes[0].Tag;
            env.DataMediator.SelectSymbolListWithSymbols(SLNode.Parent.Index);
        }
        public override bool CanBeChildOf(Node _node)
        {
            // Only a strategy node can hold a symbol list.
            return PortfolioNode.NodeType(_node) == PortfolioNode.ModelType.Strategy;
        }

        public override void OnEnvironmentSelectionChangeImpl(object newSelection)
        {
            // Goes to the first current strategy, then to its first child, which is where the
            // symbol list sits.
            tree.SelectedNode = tree.Root.Children[env.CurrentSymbolList[0]].Children[0];           
        }

        public override ICurrentContext GetEnvironmentContext()
        {
            return env.CurrentSymbolList;
        }

        public override ICurrentContext GetSelectionAsCurrentContext()
        {
            // Reads the parent of the selected tree node directly rather than going through its
            // Tag as Select does.
            return new CurrentSymbolListContext(tree.SelectedNode.Parent.Index);
        }
    }
}
