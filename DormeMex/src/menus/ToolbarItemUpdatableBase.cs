/*
 * Wraps a ToolStrip item together with an ICommand. The base class subscribes to the command's
 * Changed event and copies its enabled state to the item. It also sets visibility from a Mode mask
 * and, on click, records the action through BSClientNET before running the command with a fresh
 * ID. Subclasses supply the concrete item through Item, attach the click handler, and in Dispose
 * undo their own subscriptions before calling the base.
 */
using System;
using System.Windows.Forms;

using PMAdapterInterface;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;

using BugSlayerClientNET;
using CSGeneratorEnums;
using eltavio;

namespace DormeMex.menus
{
    abstract class ToolbarItemUpdatableBase : IDisposable
    {
        protected abstract ToolStripItem Item { get; }

        readonly ICommand command;
        readonly Mode m_mode_t;

        protected ToolbarItemUpdatableBase(ICommand _command, Mode t)
        {
            command = _command;
            m_mode_t = t;
            command.Changed += CommandChangedHandler;
        }

        protected void UpdateState()
        {
            Item.Enabled = command.GetIsEnabled();
        }

        public void SwitchMode(Mode cur)
        {
            // Visible only when every flag of the current mode is in the item's mask. With mask
            // Simulation|RealTimeOff, Simulation shows the item; RealTimeOn hides it, because cur
            // & mask is then empty and not equal to cur.
            Item.Visible = cur == (cur & m_mode_t);
        }

        void CommandChangedHandler(object data)
        {
            UpdateState();
        }

        protected void ClickHandler(object sender, EventArgs e)
        {
            // Same sequence as the context-menu items, tagged as a tool element. The first ID goes
            // with the recorded PortfolioUIAction; the second, linked to the first, goes to the
            // command run.
            int nMenuItemCmdID = IDSGeneratorNet.nextCmdID();

            BSClientNET.WriteGarmeRa("P6",
                                   new PortfolioUIAction( nMenuItemCmdID,
                                                          EUIElementType.UElementType_Tool,
                                                          Item.Text
                                                        )
                                  );

            int nMenuItemMainCmdID = IDSGeneratorNet.nextCmdID();

            BSClientNET.WriteGarmeRaCommandGenerateCommand( nMenuItemCmdID,
                                                          nMenuItemMainCmdID);

            Do(nMenuItemMainCmdID);
        }

        /// <summary>
        /// Public so that callers holding an ID can run the command. A command that throws
        /// NotImplementedException from DoCmdID runs through Do instead.
        /// </summary>
        public void Do(int cmdID)
        {
            try
            {
                command.DoCmdID(cmdID);
            }
            catch (NotImplementedException)
            {
                command.Do();
            }
        }

        public virtual void Dispose()
        {
            command.Changed -= CommandChangedHandler;
        }
    }

    sealed class ToolbarItemUpdatableButton : ToolbarItemUpdatableBase
    {
        readonly ToolStripButton item;

        public ToolbarItemUpdatableButton(ToolStripButton _item, ICommand _command, Mode t)
            : base(_command, t)
        {
            item = _item;
            item.Click += ClickHandler;
            // Called here rather than in the base constructor, because Item returns this field,
            // which is still null while the base constructor runs.
            UpdateState();
        }

        protected override ToolStripItem Item
        {
            get { return item; }
        }

        public override void Dispose()
        {
            item.Click -= ClickHandler;
            base.Dispose();
        }
    }

    sealed class ToolbarItemUpdatableSplitButton : ToolbarItemUpdatableBase
    {
        readonly ToolStripSplitButton item;
        readonly IMenuHolder menuHolder;

        public ToolbarItemUpdatableSplitButton(ToolStripSplitButton _item, ICommand _command, Mode t, IMenuHolder _menuHolder)
            : base(_command, t)
        {
            item = _item;
            menuHolder = _menuHolder;
            menuHolder.ReloadMenu += menuHolder_ReloadMenu;
            // Only the button part runs the command; the drop-down part shows the list that
            // menuHolder.processRecentMenu fills.
            item.ButtonClick += ClickHandler;
            item.DropDownOpening += DropDownOpening;
            UpdateState();
        }

        /// <summary>
        /// The drop-down list is refilled both when menuHolder raises ReloadMenu and just before
        /// the list opens.
        /// </summary>
        void menuHolder_ReloadMenu(object sender, EventArgs e)
        {
            menuHolder.processRecentMenu(item.DropDownItems);
        }

        protected override ToolStripItem Item
        {
            get { return item; }
        }

        void DropDownOpening(object sender, EventArgs e)
        {
            menuHolder.processRecentMenu(item.DropDownItems);
        }

        public override void Dispose()
        {
            // Detaches from menuHolder too, otherwise the holder's event keeps a reference to this
            // wrapper and its item.
            menuHolder.ReloadMenu -= menuHolder_ReloadMenu;
            item.ButtonClick -= ClickHandler;
            item.DropDownOpening -= DropDownOpening;
            base.Dispose();
        }
    }
}
