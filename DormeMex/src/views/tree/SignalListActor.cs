/*
 * Handles the signal-list node that sits second under each strategy node and maps it to a
 * signal-list context and selection. The strategy index is always taken from the parent, because
 * the node's own index only marks its slot under the strategy. Environment changes select that
 * slot under the root child for the current strategy.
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
    public class SignalListActor : TreeViewActorBase
    {
        public SignalListActor(ActorContext _ctx, TreePopupMenuBase _popupMenu, UICommandID _copyCommandId, UICommandID _pasteCommandId, UICommandID _dragCommandId)
            : base(_ctx, _popupMenu, _copyCommandId, _pasteCommandId, _dragCommandId)
        {
        }

        public override ICurrentContext GetContextForNode(Node _node)
        {
            return new CurrentSignalListContext(_node.Parent.Index);    // _node.Index == 1 for SL; parent - to strategy
        }
        public override void Select()
        {
            // The selected node's Tag holds a model Node, and that node's parent gives the
            // strategy index.
            var SLNode = (Node)tree.SelectedNodes[0].Tag;
            env.DataMediator.SelectSignalList(SLNode.Parent.Index);
        }
        public override bool CanBeChildOf(Node _node)
        {
            // Only a strategy node can hold a signal list.
            return PortfolioNode.NodeType(_node) == PortfolioNode.ModelType.Strategy;
        }

        public override void OnEnvironmentSelectionChangeImpl(object newSelection)
        {
            // Goes to the first current strategy, then to its second child, which is where the
            // signal list sits.
            tree.SelectedNode = tree.Root.Children[env.CurrentSignalList[0]].Children[1];           
        }

        public override ICurrentContext GetEnvironmentContext()
        {
            return env.CurrentSignalList;
        }

        public override ICurrentContext GetSelectionAsCurrentContext()
        {
            // Unlike Select, this reads the parent of the selected tree node itself, not of its
            // Tag.
            return new CurrentSignalListContext(tree.SelectedNode.Parent.Index);
        }
    }
}
