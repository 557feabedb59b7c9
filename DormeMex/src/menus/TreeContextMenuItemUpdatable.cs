/*
 * Wraps one item of a tree context menu. It adds a MenuItem to a TreePopupMenuBase and mirrors the
 * command's enabled state. When chosen, it runs the command against the node the menu currently
 * holds.
 */
using System.Windows.Forms;
using DormeMex.commands;
using PMAdapterInterface.commands;
using DormeMex_Strings = DormeMex.Strings;

using BugSlayerClientNET;
using CSGeneratorEnums;
using eltavio;

namespace DormeMex.menus
{
    /// <summary>
    /// Класс, реализующий функционал элемента контекстного меню TreeView и его наследников
    /// </summary>
    class TreeContextMenuItemUpdatable
    {
        readonly TreePopupMenuBase menu;
        readonly MenuItem item;
        readonly ICommand command;
        public bool IsDefault { get; private set; }

        public TreeContextMenuItemUpdatable(string _name, TreePopupMenuBase _menu, ICommand _command, bool _force_update, bool is_default)
        {
            menu = _menu;
            IsDefault = is_default;
            // DefaultItem makes WinForms draw the item in bold; IsDefault also lets
            // TreePopupMenuBase.ExecuteDefaultCmd find it.
            item = new MenuItem(_name, (sender, e) => Execute()) { DefaultItem = this.IsDefault };
            menu.MenuItems.Add(item);

           
            command = _command;
            item.Enabled = command.GetIsEnabled(false);

            command.Changed += change => UpdateStateEnabled();
            if (_force_update)
                menu.Popup += (sender1, e1) => UpdateStateEnabled();
        }

        public void UpdateStateEnabled()
        {
            // Separator wrappers have neither item nor command, so calls from
            // TreePopupMenuBase.Show skip them.
            if (item != null && command != null)
                item.Enabled = command.GetIsEnabled();
        }
        public TreeContextMenuItemUpdatable(string _name, TreePopupMenuBase _menu)
        {
            menu = _menu;
            menu.MenuItems.Add(_name);
        }

        public void Execute()
        {

            // The command is checked again just before it runs and receives menu.Node, so Show or
            // ExecuteDefaultCmd must set that node first.
            if (command.GetIsEnabled(true))
            {
                command.Do(menu.Node);
            }           
        }
    }
}
