/*
 * Maps the tree's top-level nodes to strategies and treats a node's index as the strategy index.
 * Selecting, building contexts and following environment changes all rely on the root's children
 * being in the same order as the strategies.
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
    public class EmptyActor : TreeViewActorBase
    {
        public EmptyActor(ActorContext _ctx, TreePopupMenuBase _popupMenu, UICommandID _copyCommandId, UICommandID _pasteCommandId, UICommandID _dragCommandId)
            : base(_ctx, _popupMenu, _copyCommandId, _pasteCommandId, _dragCommandId)
        {
        }

        public override ICurrentContext GetContextForNode(Node _node)
        {
            return new CurrentStrategyContext(_node.Index);
        }
        public override void Select()
        {
            // Only the first selected node counts; its index is sent as a one-element strategy
            // array.
            env.DataMediator.SelectStrategyWithSymbols(new int[] { tree.SelectedNodes[0].Index });
        }
        public override bool CanBeChildOf(Node _node)
        {
            // Always false, so this node can never be placed under any other node.
            return false;
        }

        public override void OnEnvironmentSelectionChangeImpl(object newSelection)
        {
            // Uses the first current strategy as a position under the root; this fails if the root
            // has fewer children than that index.
            tree.SelectedNode = tree.Root.Children[env.CurrentStrategies[0]];
        }

        public override ICurrentContext GetEnvironmentContext()
        {
            return env.CurrentStrategies;
        }

        public override ICurrentContext GetSelectionAsCurrentContext()
        {
            return new CurrentStrategyContext(tree.SelectedNode.Index);
        }

    }
}
