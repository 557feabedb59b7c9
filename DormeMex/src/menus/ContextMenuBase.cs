/*
 * Base for WinForms context menus whose items follow the enabled state of commands looked up by
 * UICommandID. Each helper wraps a command in a ContextMenuItemUpdatable, which adds its MenuItem
 * to this menu as it is built. The order of calls in a subclass constructor is therefore the
 * on-screen order. The items list holds the wrappers for the menu's lifetime.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DormeMex.commands;
using PMAdapterInterface;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using DormeMex_Strings = DormeMex.Strings;

using BugSlayerClientNET;
using CSGeneratorEnums;
using eltavio;

namespace DormeMex.menus
{
    class ContextMenuBase : ContextMenu
    {
        IEnvironment environment;

        readonly ICommandsCollection commands;

        readonly List<ContextMenuItemUpdatable> items = new List<ContextMenuItemUpdatable>();

        public ContextMenuBase(IEnvironment _environment, ICommandsCollection _commands)
        {
            environment = _environment;
            commands = _commands;
        }

        protected void AddMenuItem(string _name, UICommandID _id)
        {
            items.Add(new ContextMenuItemUpdatable(_name, this, environment, commands.GetCommand(_id)));
        }

        protected void AddMenuItem(string _name, UICommandID _id, Shortcut _shortcut)
        {
            items.Add(new ContextMenuItemUpdatable(_name, this, environment, commands.GetCommand(_id), false, _shortcut));
        }

        /// <summary>
        /// Items added this way also re-read the command's enabled state every time the menu pops
        /// up, not only when the command raises Changed.
        /// </summary>
        protected void AddMenuItemForceUpdate(string _name, UICommandID _id)
        {
            items.Add(new ContextMenuItemUpdatable(_name, this, environment, commands.GetCommand(_id), true, Shortcut.None));
        }

        /// <summary>
        /// A "-" caption makes WinForms draw a separator; this wrapper has no command.
        /// </summary>
        protected void AddDelimiter()
        {
            items.Add(new ContextMenuItemUpdatable("-", this));
        }
    }
}
