/*
 * Holds the main controller, the actor holder, the environment and the drag-and-drop tree together
 * in one object for tree node actors; the constructor only stores these four references in public
 * fields.
 */
using System.Windows.Forms;
using Aga.Controls.Tree;
using DormeMex.Controls;
using PMAdapterInterface.environment;
using PMAdapterInterface;
using DormeMex.controllers;
using PMAdapterInterface.commands;
using PMAdapterInterface.portfolio;

namespace DormeMex.views.tree
{
	/// <summary>
	/// Контекст для действий с узлами дерева портфеля.
	/// </summary>
	public class ActorContext
	{
		public MainController ctr;
		public TreeViewActorHolder holder;
		public Environment env;
		public TreeViewDragDrop tree;
		public ActorContext(MainController _ctr, TreeViewActorHolder _holder, Environment _env, TreeViewDragDrop _tree)
		{
			ctr = _ctr;
			holder = _holder;
			env = _env;
			tree = _tree;
		}
	}
}
