/*
 * Builds and maintains the portfolio tree: one StrategyTreeView per strategy draws that strategy's
 * branch into a shared TreeModel, and handlers subscribed on the data mediator redraw the affected
 * branches when grids, signals or the strategy list change. Most handlers rebuild strategiesViews
 * first, so that its indices match portfolioManager.Strategies before a view is drawn.
 * Node-specific behaviour for keys, clicks, menus, copy/paste and drag and drop goes to the actor
 * that TreeViewActorHolder returns for the node. Expand states are kept as a flat list of bools in
 * tree order and are stored through BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Aga.Controls.Tree;
using DormeMex.commands;
using DormeMex.controllers;
using DormeMex.Controls;
using DormeMex.views.tree;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using PMAdapterInterface;
using PMAdapterInterface.portfolio;
using Node = Aga.Controls.Tree.Node;

namespace DormeMex.views
{
	public class TreeView : BaseView, IDisposable
	{
		/// <summary>
		/// Полнофункциональный контрол с возможностями Dragn Drop операций.
		/// </summary>
		private readonly TreeViewDragDrop tree;
		/// <summary>
		/// Indexed like portfolioManager.Strategies and recreated by RefreshStrategiesViews; the
		/// views share the tree and the mapper.
		/// </summary>
		private readonly List<StrategyTreeView> strategiesViews;
		private readonly TreeModel _model;
		/// <summary>
		/// False while the tree is being filled and expand states are reapplied, so those
		/// expansions do not report a workspace change.
		/// </summary>
		private bool initialized;

		/// <summary>
		/// Мэппинг между узлами дерева и сущностями portfolioManager.
		/// </summary>
		private readonly TreeViewActorHolder actors;
		/// <summary>
		/// Set in ItemDrag from the first dragged node and then used by DragOver, QueryContinueDrag
		/// and EndDragDrop.
		/// </summary>
		private TreeViewActorBase dragDropActor;

		/// <summary>
		/// Node under the cursor at the previous QueryContinueDrag; a change of target restarts the
		/// auto-expand timer.
		/// </summary>
		private TreeNodeAdv prevDragNode;
		/// <summary>
		/// Set by the timer tick once the cursor has stayed on a collapsed target for the full
		/// interval.
		/// </summary>
		private bool wasExpandInterval;
		/// <summary>
		/// Child indices from the top level down to the last selected node, e.g. [2,0,3].
		/// </summary>
		private readonly System.Collections.Generic.List<int> prevSelectionCoords = new System.Collections.Generic.List<int>();
		readonly Timer expandTimer = new Timer();

		/// <summary>
		/// Converts a strategy index into a top-level node index; every branch lookup goes through
		/// it.
		/// </summary>
		readonly private TreeViewVsDataMapper mapper = new TreeViewVsDataMapper();

		public TreeViewVsDataMapper Mapper
		{
			get { return mapper; }
		}

		public TreeView(MainForm _mainForm, TreeViewDragDrop _treeView)
			: base(_mainForm)
		{
			tree = _treeView;
			tree._TreeView = this;

			strategiesViews = new List<StrategyTreeView>();

			_model = new TreeModel();
			tree.Model = _model;

			// The model must be assigned before drawing, and the nodes must exist before
			// Deserialize reapplies expand states to them.
			RefreshStrategiesViews();
			FillStrategiesViews();

			tree.KeyDown += tree_KeyDown;
			tree.Expanded += (sender, e) =>
			{
				if (initialized)
					mainForm.WspChanged();
			};
			tree.Collapsed += (sender1, e1) =>
			{
				if (initialized)
					mainForm.WspChanged();
			};

			// Passed as a delegate, so the editor reads the portfolio manager at the moment it is
			// used.
			mainForm.TreeWindow.NodeTextBox.FuncPortfolioManager = () => enviroment.PortfolioManager;
			mainForm.TreeWindow.NodeTextBox.EditorShowing += NodeTextBox_EditorShowing;

			tree.SelectionChanged += OnSelectionChangeUIForSubscribe;
			tree.NodeMouseDoubleClick += tree_NodeMouseDoubleClick;

			tree.DragOver += tree_DragOver;
			tree.DragDrop += tree_DragDrop;
			tree.ItemDrag += tree_ItemDrag;
			tree.QueryContinueDrag += tree_QueryContinueDrag;

			actors = new TreeViewActorHolder(_mainForm);
			tree.Actors = actors;

			// These five subscriptions are matched one for one by the unsubscriptions in Dispose.
			enviroment.DataMediator.Subscribe(ChangesCategory.PortfolioStrategyGridValues, GridContentChangeHandler);
			enviroment.DataMediator.Subscribe(ChangesCategory.SelectionCurrentStrategyChanged, OnSelectionChangeHandlerForSubscribe);
			enviroment.DataMediator.Subscribe(ChangesCategory.StrategiesCollectionChanged, StrategiesCollectionChangeHandler);
			enviroment.DataMediator.Subscribe(ChangesCategory.SignalsCollectionChanged, SignalsCollectionChangeHandler);

			enviroment.DataMediator.Subscribe(ChangesCategory.SignalInputsListChanged, ProbablySignalsInputsChanged);
			

			// 1300 ms of hovering over a collapsed node during a drag before it expands.
			expandTimer.Interval = 1300;
			expandTimer.Tick += expandTimer_Tick;

			AdditioanalInitCommands();

			Deserialize(mainForm.Wsp.TreeNodesStates);
			initialized = true;
		}

		/// <summary>
		/// Rebuilds every view and node from the current strategies, then reapplies the saved
		/// expand states.
		/// </summary>
		public void Reload()
		{
			initialized = false;
			RefreshStrategiesViews();
			FillStrategiesViews();
			Deserialize(mainForm.Wsp.TreeNodesStates);
			initialized = true;
		}

		void tree_KeyDown(object sender, KeyEventArgs e)
		{
			//Allow to copy controls by hot keys if tree is focused
			if (tree.Focused)
			{
				// Ctrl+C and Ctrl+V run only while the tree has focus, and return so that no node
				// action follows.
				if (e.KeyData == (Keys.C | Keys.Control))
				{
					var cmd = ((CopyByHotkeyCommand)mainController.Commands.GetCommand(UICommandID.CopyByHotkey));
					if (cmd.GetIsEnabled(true))
						cmd.Do();
					return;
				}
				if (e.KeyData == (Keys.V | Keys.Control))
				{
					var cmd = ((PasteByHotkeyCommand)mainController.Commands.GetCommand(UICommandID.PasteByHotkey));
					if (cmd.GetIsEnabled(true))
						cmd.Do();
					return;
				}
			}

			//Perform action with selected node if it is present.
			var treeNode = tree.SelectedNode;
			if (treeNode == null) return;

			var node = ((PortfolioNode)treeNode.Tag);
			if (node == null) return;

			// The pending selection is committed before the Delete key reaches the node's actor.
			CommitSelectionChange();

			if (e.KeyCode == Keys.Delete)
				actors.GetActorForNode(node).OnDeleteKey();
		}

		private void NodeTextBox_EditorShowing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var node = ((PortfolioNode)tree.CurrentNode.Tag);
			// In-place renaming is allowed only on strategy nodes.
			if (node.ModelNodeType != PortfolioNode.ModelType.Strategy)
				e.Cancel = true;
		}

		public void Dispose()
		{
			enviroment.DataMediator.UnSubscribe(ChangesCategory.PortfolioStrategyGridValues, GridContentChangeHandler);
			enviroment.DataMediator.UnSubscribe(ChangesCategory.SelectionCurrentStrategyChanged, OnSelectionChangeHandlerForSubscribe);
			enviroment.DataMediator.UnSubscribe(ChangesCategory.StrategiesCollectionChanged, StrategiesCollectionChangeHandler);
			enviroment.DataMediator.UnSubscribe(ChangesCategory.SignalsCollectionChanged, SignalsCollectionChangeHandler);
			enviroment.DataMediator.UnSubscribe(ChangesCategory.SignalInputsListChanged, ProbablySignalsInputsChanged);
		}

		/// <summary>
		/// Links the copy/paste hotkey commands to this view and the rename command to the tree's
		/// text editor; each cast needs that command type registered under its ID.
		/// </summary>
		private void AdditioanalInitCommands()
		{
			((CopyByHotkeyCommand)mainController.Commands.GetCommand(UICommandID.CopyByHotkey)).TreeView = this;
			((PasteByHotkeyCommand)mainController.Commands.GetCommand(UICommandID.PasteByHotkey)).TreeView = this;
			((BeginRenameStrategyCommand)mainController.Commands.GetCommand(UICommandID.BeginRenameStrategy)).Editor =
				mainForm.TreeWindow.NodeTextBox;
		}

		void tree_DragDrop(object sender, DragEventArgs e)
		{
			EndDragDrop();
		}

		void tree_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Only the first dragged node chooses the actor, even when several nodes are selected.
			var node = (Node)((TreeNodeAdv[])e.Item)[0].Tag;
			dragDropActor = actors.GetActorForNode(node);
			dragDropActor.TryBeginDragDrop(node);
			tree.DoDragDropSelectedNodes(DragDropEffects.Move);
		}

		void tree_DragOver(object sender, DragEventArgs e)
		{
			// The effect is changed only for TreeNodeAdv[] data over a node: None without an
			// actor, otherwise Move unless the actor computes DropDirection.None.
			var targetNode = tree.DropPosition.Node;

			//if items are being dragged from one control into other
			if (e.Data.GetDataPresent(typeof(TreeNodeAdv[])) && targetNode != null)
			{
				if (dragDropActor == null)
				{
					e.Effect = DragDropEffects.None;
					return;
				}

				e.Effect = dragDropActor.CalcDropDirection(tree.DropPosition.Position,
					dragDropActor.GetDirection(targetNode)) == DropDirection.None ? DragDropEffects.None : DragDropEffects.Move;
			}

		}

		void tree_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			// A disabled actor cancels the drag.
			if (!dragDropActor.Enabled)
			{
				e.Action = DragAction.Cancel;
				return;
			}

			var targetNode = tree.DropPosition.Node;
			if (targetNode == null) return;
			// On reaching a new collapsed node, the timer restarts only if the dragged node may
			// become its child; a later call after the tick expands the node.
			if (!targetNode.IsExpanded)
			{
				if (prevDragNode != targetNode)
				{
					expandTimer.Stop();
					wasExpandInterval = false;
					if (dragDropActor.CanBeChildOf((PortfolioNode)targetNode.Tag))
						expandTimer.Start();
				}
				if (wasExpandInterval)
					targetNode.Expand();
			}
			prevDragNode = targetNode;
		}

		void expandTimer_Tick(object sender, EventArgs e)
		{
			wasExpandInterval = true;
		}

		void EndDragDrop()
		{
			// The actor carries out the drop, then the auto-expand state is reset for the next
			// drag.
			dragDropActor.EndDragDrop(tree.DropPosition.Node, tree.DropPosition.Position);
			expandTimer.Stop();
			wasExpandInterval = false;
		}

		//OnSelectionChangeUI with prev selection considering
		protected override void OnSelectionChangeUI(object sender, EventArgs e)
		{
			// With a node selected, its index path is recorded. With no selection, the path is
			// walked from the root and the deepest node that still exists is reselected. Example:
			// path [2,0,3] where strategy 2's symbol list now has 3 children gives a stop at index
			// 3, and the symbol list itself is selected. If the first index is already out of
			// range, the last top-level node is selected.
			CommitSelectionChangeImpl();

			var selNode = tree.SelectedNode;
			if (selNode != null)
			{
				prevSelectionCoords.Clear();
				// Climbing stops at the root, whose Index is -1, so the path is built bottom-up
				// and then reversed.
				while (selNode.Index != -1)
				{
					prevSelectionCoords.Add(selNode.Index);
					selNode = selNode.Parent;
				}
				prevSelectionCoords.Reverse();
				return;
			}

			var curr = tree.Root;
			var isInterupted = false;
			foreach (var t in prevSelectionCoords)
			{
				if (curr.Children.Count <= t)
				{
					if (curr.Index != -1)
					{
						tree.SelectedNode = curr;
						isInterupted = true;
						break;
					}
					if (curr.Children != null && curr.Children.Count > 0)
					{
						tree.SelectedNode = curr.Children[curr.Children.Count - 1];
						isInterupted = true;
					}
					break;
				}

				curr = curr.Children[t];
			}
			if (!isInterupted)
				if (prevSelectionCoords.Count != 0)
					tree.SelectedNode = curr;
		}

		private void SignalsCollectionChangeHandler(object data)
		{
			tree.BeginUpdate();
			try
			{
				var sch_data = (SignalChangeInfo)data;
				//Мы не можем обновить один узел сигнала, т.к. показывается имя, если 1 сигнал.
				RefreshStrategiesViews();
				// The whole strategy branch is redrawn with GridRange.Start, not only the changed
				// signal.
				var owned = new GridRangeOwned(sch_data.First.StrategyID, GridRange.Start);
				strategiesViews[sch_data.First.StrategyID].Draw(owned);
			}
			finally
			{
				tree.EndUpdate();
			}
		}

		private void ProbablySignalsInputsChanged(object data)
		{
			tree.BeginUpdate();
			try
			{
				// Every strategy is redrawn, since the changed inputs are not identified.
				for (var i = 0; i < portfolioManager.Strategies.Count; i++)
				{
					strategiesViews[i].Draw(new GridRangeOwned(i, GridRange.Start));
				}
			}
			finally
			{
				tree.EndUpdate();
			}
		}

		private void StrategiesCollectionChangeHandler(object data)
		{
			tree.BeginUpdate();
			RefreshStrategiesViews();
			try
			{
				// Null data means a full rebuild of all nodes.
				if (data == null)
				{
					RefreshStrategiesViews();
					FillStrategiesViews();
					return;
				}

				var strsChangeData = (StrategyChangeInfo)data;
				switch (strsChangeData.ChangeType)
				{
					case ChangeType.Inserted:
						{
							// The top-level node is created at the new index, then filled with a
							// full-range draw.
							strategiesViews[strsChangeData.First].OnInsert(strsChangeData.First);
							strategiesViews[strsChangeData.First].Draw(
								new GridRangeOwned(strsChangeData.First, GridRange.Full));
						}
						break;
					case ChangeType.Removed:
						{
							// Only the node is removed; the views were already rebuilt above.
							_model.Nodes.RemoveAt(strsChangeData.First);
						}
						break;
					case ChangeType.Shift:
						{
							// A move: the node is removed at First and rebuilt at Second.
							_model.Nodes.RemoveAt(strsChangeData.First);
							strategiesViews[strsChangeData.Second].OnInsert(strsChangeData.Second);
							strategiesViews[strsChangeData.Second].Draw(
								new GridRangeOwned(strsChangeData.Second, GridRange.Full));
						}
						break;
				}

			}
			finally
			{
				tree.EndUpdate();
			}
		}

		protected override void OnSelectionChangeHandler(object data)
		{
			var env = mainForm.Environment;
			actors.OnEnvironmentSelectionChange(data);
		}

		/// <summary> gets notify from environment about strategy data change. This method redraws tree control.
		/// This handler works only for non temporary portfolios </summary>
		private void GridContentChangeHandler(object data)
		{
			tree.BeginUpdate();
			try
			{
				// Only the owning strategy is redrawn. StrategyTreeView rewrites symbol text and
				// instruments only when the range starts at column 0; otherwise it reuses the
				// existing symbol nodes.
				var ownedChanged = ((GridRangeOwnedChanging)data).First;
				RefreshStrategiesViews();
				strategiesViews[ownedChanged.ID].Draw(ownedChanged);
			}
			finally
			{
				tree.EndUpdate();
			}
		}

		void tree_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
		{
			GetActorForNode(e.Node).ExecuteDefaultCmd(tree, e.Node);
		}

		internal void OnNodeMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
		{

			//Show menu for the previous selected node as current node is already has been changed if it is not current in result of MouseClick and tree spruced up after.
			CommitSelectionChange();

			// Selection is committed for any button, but the menu appears only on right click.
			if (e.Button != MouseButtons.Right) return;

			GetActorForNode(e.Node).ShowMenu(tree, new Point(e.X, e.Y), e.Node);
		}

		private TreeViewActorBase GetActorForNode(TreeNodeAdv _node)
		{
			// A null tree node is looked up as a null model node, leaving the choice of actor to
			// the holder.
			return actors.GetActorForNode(_node == null ? null : (Node)_node.Tag);
		}

		public void NodeCopy()
		{
			if (!tree.Focused) return;
			var node = tree.SelectedNode;
			if (node == null) return;

			GetActorForNode(node).TryCopy();
		}

		/// <summary>
		/// Unlike copy, paste goes ahead with no selected node.
		/// </summary>
		public void NodePaste()
		{
			if (!tree.Focused) return;
			var node = tree.SelectedNode;

			GetActorForNode(node).TryPaste();
		}

		public void RefreshStrategiesViews()
		{
			// Only the views are replaced; the nodes in the model stay as they are.
			strategiesViews.Clear();
			for (int i = 0; i < portfolioManager.Strategies.Count; i++)
			{
				strategiesViews.Add(new StrategyTreeView(portfolioManager.Strategies[i], tree, mapper));
			}
		}

		public void FillStrategiesViews()
		{
			// The model is cleared first, so each Draw inserts its strategy node at the mapped
			// index.
			_model.Nodes.Clear();
			for (int i = 0; i < strategiesViews.Count; i++)
			{
				strategiesViews[i].Draw(new GridRangeOwned(i, GridRange.Full));
			}

		}

		protected override void CommitSelectionChangeImpl()
		{
			var treeNode = tree.SelectedNode;
			if (treeNode == null) return;

			var node = ((PortfolioNode)treeNode.Tag);
			if (node == null) return;

			// The actor of the selected node receives the selection.
			actors.GetActorForNode(node).Select();
		}

		private void SaveNodeTreeExpandState(TreeNodeAdv _node, ref List<bool> states)
		{
			// Pre-order traversal recording one bool per node that has children; leaves are
			// skipped. Example: a strategy that is expanded, whose symbol list has one child and
			// whose signals node is empty, gives [true, false].
			foreach (TreeNodeAdv node in _node.Children)
				if (node.Children.Count != 0)
				{
					states.Add(node.IsExpanded);
					SaveNodeTreeExpandState(node, ref states);
				}
		}

		public List<bool> SaveExpandStates()
		{
			var li = new List<bool>();
			SaveNodeTreeExpandState(tree.Root, ref li);
			return li;
		}

		public void LoadExpandStates(List<bool> _states)
		{
			var i = 0;
			LoadNodeTreeExpandState(tree.Root, ref _states, ref i);
		}

		/// <summary>
		/// Same traversal as the save, so the states are matched to nodes by position. It only
		/// expands nodes and never collapses them, and it stops when the list runs out.
		/// </summary>
		private void LoadNodeTreeExpandState(TreeNodeAdv _node, ref List<bool> states, ref int _n)
		{
			foreach (TreeNodeAdv node in _node.Children)
				if (node.Children.Count != 0)
				{
					if (_n >= states.Count)
						return;
					if (states[_n])
						node.Expand();
					_n = _n + 1;
					LoadNodeTreeExpandState(node, ref states, ref _n);

				}
		}

		internal void Deserialize(byte[] _b)
		{
			// A null buffer leaves the expand states untouched.
			if (_b == null) return;
			var bformatter = new BinaryFormatter();
			// The binder limits which types the stream may create.
			bformatter.Binder = new ExpandStatesBinder();
			var mstream = new MemoryStream(_b);
			var li = (List<bool>)bformatter.Deserialize(mstream);
			LoadExpandStates(li);
		}

		internal byte[] Serialize()
		{
			List<bool> li = SaveExpandStates();
			var bformatter = new BinaryFormatter();
			var mstream = new MemoryStream();
			bformatter.Serialize(mstream, li);
			return mstream.GetBuffer();

		}

		/// <summary>Допускает при десериализации только список состояний узлов.</summary>
		private sealed class ExpandStatesBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				var type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
				// bool[] is allowed because List<bool> serializes its internal array; any other
				// type throws, and the exception leaves Deserialize before any state is applied.
				if (type == typeof(List<bool>) || type == typeof(bool[]) || type == typeof(bool))
					return type;
				throw new SerializationException("Unexpected type in tree nodes states.");
			}
		}
	}

	public class TreeViewVsDataMapper
	{
		public int StrategyNodeIdByStrategyId(int strategyId)
		{
			// Strategy index and top-level node index are identical.
			return strategyId;
		}
	}
}
