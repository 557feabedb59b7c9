/*
 * Binds one WinForms MenuItem to an ICommand. It adds the item to the given menu, keeps Enabled in
 * step with the command's Changed event and optionally with the menu's Popup, and runs the command
 * on click. Before running, a click takes two IDs from IDSGeneratorNet and records a
 * PortfolioUIAction with the first through BSClientNET. It then links the first ID to the second
 * and passes the second to the command.
 */
using System;
using System.Windows.Forms;
using PMAdapterInterface;
using DormeMex.commands;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using DormeMex_Strings = DormeMex.Strings;
using BugSlayerClientNET;

using CSGeneratorEnums;
using eltavio;
using EUIElementType = CSGeneratorEnums.EUIElementType;

namespace DormeMex.menus
{
    class ContextMenuItemUpdatable
    {
        readonly ContextMenu menu;
        IEnvironment environment;
        readonly MenuItem item;
        readonly ICommand command;

        public ContextMenuItemUpdatable(string _name, ContextMenu _menu, IEnvironment _environment, ICommand _command, bool _force_update, Shortcut _shortcut)
        {
            menu = _menu;
            environment = _environment;
            item = new MenuItem(_name, ClickHandler);
            item.Shortcut = _shortcut;
            menu.MenuItems.Add(item);
            command = _command;

            command.Changed += CommandChangedHandler;
            // Sets the starting Enabled value; the Changed subscription only covers later changes.
            UpdateState();

            if(_force_update)
                menu.Popup += OnPopUp;
        }

        public ContextMenuItemUpdatable(string _name, ContextMenu _menu, IEnvironment _environment, ICommand _command)
            : this(_name, _menu, _environment, _command, false, Shortcut.None)
        {
        }

        /// <summary>
        /// Separator form: no MenuItem or command is kept, so none of the update or click handlers
        /// are wired.
        /// </summary>
        public ContextMenuItemUpdatable(string _name, ContextMenu _menu)
        {
            menu = _menu;
            menu.MenuItems.Add(_name);
        }

        void UpdateState()
        {
            item.Enabled = command.GetIsEnabled();
        }

        void CommandChangedHandler(object data)
        {
            UpdateState();
        }

        void OnPopUp(object sender, EventArgs e)
        {
            UpdateState();
        }

        void ClickHandler(object sender, EventArgs e)
        {
            int nMenuItemCmdID = IDSGeneratorNet.nextCmdID();

            BSClientNET.WriteGarmeRa("P6",
                                        new PortfolioUIAction(
                                            nMenuItemCmdID,
                                            EUIElementType.UElementType_Menu,
                                            item.Text)
                                       );

            int nMenuItemMainCmdID = IDSGeneratorNet.nextCmdID();

            BSClientNET.WriteGarmeRaCommandGenerateCommand(
                nMenuItemCmdID,
                nMenuItemMainCmdID);
            // A command that throws NotImplementedException from DoCmdID is run through plain Do,
            // without the ID.
            try
            {
                command.DoCmdID(nMenuItemMainCmdID);
            }
            catch (NotImplementedException)
            {
                command.Do();
            }
        }

    }
}
