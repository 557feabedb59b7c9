/*
 * Tree control that passes each mouse click on to the assigned view and asks the actor holder
 * whether a node may be selected. Range selection is allowed only between nodes at the same level.
 * Both setters must be assigned before any click or selection check, or the calls on them fail
 * with a null reference.
 */
using System.Windows.Forms;
using Aga.Controls.Tree;
using DormeMex.views;
using DormeMex.views.tree;
using PortfolioCommon;
using TreeView = DormeMex.views.TreeView;

namespace DormeMex.Controls
{
	public class TreeViewDragDrop: TreeViewAdv
	{
		private TreeView _view;
		private TreeViewActorHolder actors;
		public TreeView _TreeView
		{
			set { _view = value; }
		}
		public TreeViewActorHolder Actors
		{
			set { actors = value; }
		}
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			TreeNodeAdvMouseEventArgs args = CreateMouseArgs(e);
			_view.OnNodeMouseClick(null,args);
		}
		public override bool IsSelectionAllowedForNode(TreeNodeAdv _node)
		{
			// A null node is always accepted.
			if (_node==null)
				return true;
			return actors.CanSelect(_node);
		}
		public override bool CanSelectFullRangeToNode(TreeNodeAdv _node)
		{
			if (_node==null)
				return true;
			// For example, a start at level 2 and a target at level 3 refuses the range.
			return (SelectionStart!=null)&&(SelectionStart.Level==_node.Level);
		}
		public void RefreshStrategiesViews()
		{
		  _view.RefreshStrategiesViews();
		  _view.FillStrategiesViews();
		}
	}
}
