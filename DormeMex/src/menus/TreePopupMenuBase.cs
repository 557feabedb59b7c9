/*
 * Keeps a list of TreeContextMenuItemUpdatable wrappers built from commands looked up by
 * UICommandID, plus an optional command for the Delete key. Show refreshes every item's enabled
 * state, stores the clicked node and opens the menu; a chosen item then passes that node to its
 * command. ExecuteDefaultCmd stores a node the same way and runs the first default item without
 * showing the menu.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DormeMex.commands;
using Aga.Controls.Tree;

using BugSlayerClientNET;
using CSGeneratorEnums;
using eltavio;
using System.Drawing;
using DormeMex.Controls;

namespace DormeMex.menus
{
    /// <summary>
    /// Общий класс для построения контекстных меню для TreeView и его наследников
    /// Предоставляет основные инструменты
    /// </summary>
    public class TreePopupMenuBase : ContextMenu
    {
        readonly ICommandsCollection commands;

        /// <summary>
        /// Node that item commands act on. Show or ExecuteDefaultCmd sets it, and it is kept until
        /// the next such call.
        /// </summary>
        TreeNodeAdv node;
        public TreePopupMenuBase(ICommandsCollection _commands, UICommandID _onDeleteCommand)
            : this(_commands)
        {
            onDeleteCommand = commands.GetCommand(_onDeleteCommand);
        }

        protected PMAdapterInterface.commands.ICommand onDeleteCommand;

        readonly List<TreeContextMenuItemUpdatable> items = new List<TreeContextMenuItemUpdatable>();

        public TreePopupMenuBase(ICommandsCollection _commands)
        {
            commands = _commands;
        }

        protected void AddMenuItem(string _name, UICommandID _id)
        {
            AddMenuItem(_name, _id, false);
        }

        protected void AddMenuItem(string _name, UICommandID _id, bool is_default)
        {
            items.Add(new TreeContextMenuItemUpdatable(_name, this, commands.GetCommand(_id), false, is_default));
        }

        protected void AddMenuItemForceUpdate(string _name, UICommandID _id)
        {
            AddMenuItemForceUpdate(_name, _id, false);
        }

        protected void AddMenuItemForceUpdate(string _name, UICommandID _id, bool is_default)
        {
            items.Add(new TreeContextMenuItemUpdatable(_name, this, commands.GetCommand(_id), true, is_default));
        }

        protected void AddDelimiter()
        {
            items.Add(new TreeContextMenuItemUpdatable("-", this));
        }

        public TreeNodeAdv Node
        {
            get
            {
                return node;
            }
        }

        public void Show(Control control, Point pos, TreeNodeAdv _node)
        {
            // Refreshes every item, not only the force-updated ones, and does so before the new
            // node is stored.
            items.ForEach(item => item.UpdateStateEnabled());
            node = _node;
            Show(control, pos);
        }

        public void OnDeleteKey()
        {
            // Menus built with the single-argument constructor have no delete command, so the key
            // is ignored. Otherwise the command runs only while enabled, and it runs without a
            // node.
            if (onDeleteCommand == null)
                return;

            if (onDeleteCommand.GetIsEnabled())
                onDeleteCommand.Do();
        }
        /// <summary>
        /// Runs the first item marked as default; the given node is stored so the command acts on
        /// it.
        /// </summary>
        public void ExecuteDefaultCmd(TreeViewDragDrop tree, TreeNodeAdv node)
        {
            this.node = node;
            // Only the first default item runs. If no item is marked default, the call only
            // changes the stored node.
            foreach (var item in items)
            {
                if (item.IsDefault)
                {
                    item.Execute();
                    return;
                }
            }
        }
    }
}
