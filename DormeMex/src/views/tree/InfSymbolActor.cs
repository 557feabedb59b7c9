/*
 * Handles tree nodes that stand for one symbol inside a strategy's structure, turning them into
 * symbol contexts and selection calls. The strategy index comes from the great-grandparent node's
 * index, and the two integer keys come from the parent's Tag and the node's own Tag.
 * Selection-based methods read through the selected node's Tag, which holds another Node whose
 * ancestry carries those values.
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
    public class InfSymbolActor : TreeViewActorBase
    {
        public InfSymbolActor(ActorContext _ctx, TreePopupMenuBase _popupMenu, UICommandID _copyCommandId, UICommandID _pasteCommandId, UICommandID _dragCommandId)
            : base(_ctx, _popupMenu, _copyCommandId, _pasteCommandId, _dragCommandId)
        {
        }

        public override ICurrentContext GetContextForNode(Node _node)
        {
            // For example, a parent Tag of 2 and a node Tag of 5 give a single cell built from 2
            // and 5. That cell is used as both ends of the range.
            var cell = new PMAdapterInterface.GridRC((int)_node.Parent.Tag, (int)_node.Tag);
            return new CurrentSymbolsContext(new PMAdapterInterface.GridRangeOwned(_node.Parent.Parent.Parent.Index, new PMAdapterInterface.GridRange(cell, cell)));
        }

        public override void Select()
        {
            // The selected tree node's Tag holds a model Node, so the indexes are read from that
            // node rather than from the selected one.
            var symbol = (Node)tree.SelectedNodes[0].Tag;
            env.DataMediator.SelectInfSymbol(symbol.Parent.Parent.Parent.Index, (int)symbol.Parent.Tag, (int)symbol.Tag);     
        }

        public override bool CanBeChildOf(Node _node)
        {
            // Accepted parents are symbol lists, strategies and TrSymbol nodes; any other type
            // returns false.
            var nodeType = PortfolioNode.NodeType(_node);
            return nodeType == PortfolioNode.ModelType.SymbolList ||
                nodeType == PortfolioNode.ModelType.Strategy ||
                nodeType == PortfolioNode.ModelType.TrSymbol;
        }

        public override void OnEnvironmentSelectionChangeImpl(object newSelection)
        {
        }

        public override ICurrentContext GetEnvironmentContext()
        {
            return env.CurrentSymbols;
        }

        public override void OnDeleteKey()
        {
            // All three indexes are captured before the base deletion runs, since the deletion may
            // change the nodes they are read from.
            var i = (int)((Node)tree.SelectedNode.Tag).Tag;
            var pIndex = tree.SelectedNode.Parent.Parent.Parent.Index;
            var rIndex = (int)((Node)tree.SelectedNode.Parent.Tag).Tag;
            base.OnDeleteKey();
            if (!env.DataMediator.SelectNextNonEmptyInfSymbol(pIndex, rIndex, i))
            {
                // If no following non-empty symbol was selected, the selection falls back to the
                // parent of the node selected after the deletion.
                tree.SelectedNode = tree.SelectedNode.Parent;
            }
        }

        public override ICurrentContext GetSelectionAsCurrentContext()
        {
            // GetContextForNode expects the model node, so the Tag is unwrapped first.
            return GetContextForNode((Node)tree.SelectedNode.Tag);
        }
    }
}
