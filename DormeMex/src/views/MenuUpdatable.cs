/*
 * Keeps menu entries in step with the commands they run. MenuUpdatable takes ToolStripMenuItems
 * with command ids, resolves each id through the commands collection and wraps the pair in a
 * MenuItemUpdatable. The wrapper sets the item's Enabled from the command and refreshes it when
 * the command raises Changed, when the run mode switches, or, when an owner strip is given, when
 * the menu is activated. Mode switches arrive through the environment's change notifier and are
 * passed on to every registered item. A click logs a UI action under a fresh command id and then
 * runs the command with that id.
 */
using System;//for 'IDisposable'
using System.Collections.Generic;
using DormeMex.commands;
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using EUIElementType = CSGeneratorEnums.EUIElementType;



namespace DormeMex.views
{
    using ToolStripItemCollection = System.Windows.Forms.ToolStripItemCollection;
	using ToolStripItem = System.Windows.Forms.ToolStripItem;
    using MenuItems = System.Windows.Forms.Menu.MenuItemCollection;
    using MenuItem = System.Windows.Forms.MenuItem;
    using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;
    using MenuStrip = System.Windows.Forms.MenuStrip;


	public class MenuUpdatable : IDisposable {
        #region MEMBER
        /// <summary>
        /// Commands are looked up once, at registration, so an item keeps the command it was given
        /// then.
        /// </summary>
        private readonly ICommandsCollection commands;
        private readonly MenuStrip owner;
        private readonly IEnvironment m_environment;
        /// <summary>
        /// The element type is copied into each item and sent with its click records; the
        /// constructor overwrites this default.
        /// </summary>
        private EUIElementType _uitype=EUIElementType.eUIMenu;
        public EUIElementType UIType { get { return _uitype; } }
        #endregion

        readonly System.Collections.Generic.List<MenuItemUpdatable> items = new List<MenuItemUpdatable>();

        public MenuUpdatable(IEnvironment _environment, ICommandsCollection _commands, MenuStrip _owner, EUIElementType _uitype)
        {
            this._uitype = _uitype;
            commands = _commands;
            owner = _owner;
            m_environment=_environment;
            // Both handlers end in SetMode, which reaches only the items registered so far.
            m_environment.ChangesNotifier.Subscribe(ChangesCategory.CategorySwitchRTModeOn, OnSwitchRTModeOn);
            m_environment.ChangesNotifier.Subscribe(ChangesCategory.CategorySwitchRTModeOff, OnSwitchRTModeOff);
        }

        private void OnSwitchRTModeOn(object data)
        {
            // The notifier's payload must be a Mode value; any other object makes this cast throw.
            SetMode((Mode)data);
        }

        public void SetMode(Mode _m)
        {
            // Items registered after a mode switch start with Client as their current mode until
            // the next switch.
            foreach(var item in items)
            {
                item.SwitchMode(_m);
            }
        }
        private void OnSwitchRTModeOff(object data)
        {
            // Switching runtime mode off always returns the items to Client mode, whatever the
            // payload.
            SetMode(Mode.Client);
        }
        #region REGISTRATION
        public void RegisterItem(ToolStripMenuItem item, UICommandID _id)
        {
            items.Add(new MenuItemUpdatable(_uitype, item, commands.GetCommand(_id)));
        }
        public void RegisterItem(ToolStripMenuItem item, UICommandID _id, Mode _mode)
        {
            items.Add(new MenuItemUpdatable(_uitype,item, commands.GetCommand(_id), _mode));
        }
        public void RegisterItemUpdateOnShow(ToolStripMenuItem item, UICommandID _id)
        {
            // These items refresh whenever the owner strip's menu is activated; the default
            // allowed set is Server, Monitor and FullClient.
            items.Add(new MenuItemUpdatable(_uitype, item, commands.GetCommand(_id), owner, Mode.Server | Mode.Monitor | Mode.FullClient));
        }
        public void RegisterItemUpdateOnShow(ToolStripMenuItem item, UICommandID _id, Mode _mode)
        {
            items.Add(new MenuItemUpdatable(_uitype, item, commands.GetCommand(_id), owner, _mode));
        }

        public void RegisterConditionalCommandItem(ToolStripMenuItem item, UICommandID _id)
        {
            // Clicks on this item run the command only while the command reports itself enabled at
            // click time.
            items.Add( new ConditionalCommandItem(_uitype, item, commands.GetCommand(_id)));
        }

        #endregion
        #region IDISPOSABLE
        public void Dispose()
        {
            // Each item detaches from its menu item, its command and its owner strip; the list
            // keeps its entries.
            foreach (var item in items)
                item.Dispose();
        }
        #endregion
	}

    class ConditionalCommandItem : MenuItemUpdatable
    { 
        public ConditionalCommandItem(EUIElementType _uitype, ToolStripMenuItem _item, ICommand _command): base(_uitype, _item, _command)
        {
        }

        /// <summary>
        /// Both Do overloads are overridden, so the enabled check applies on the click path too.
        /// </summary>
        protected override void Do()
        {
            if( command.GetIsEnabled(  true ) )
            {
                command.Do();
            }
        }

        protected override void Do(int cmdID)
        {
            if( command.GetIsEnabled(  true ) )
            {
                base.Do(cmdID);
            }
        }
    }


    
    /// <summary>
    /// Builds a classic context-menu MenuItem bound to a command: the item is created, added to the
    /// menu, enabled from the command, and updated again whenever the command raises Changed.
    /// </summary>
    class ContextMenuItemUpdatable<TMenu> where TMenu : DormeMex.menus.ContextMenuBase, IMenuAction
    {
		protected readonly TMenu menu;
        private	PMAdapterInterface.environment.IEnvironment environment;
        private readonly System.Windows.Forms.MenuItem item;
        protected readonly ICommand command;

		public ContextMenuItemUpdatable(string _name, TMenu _menu, IEnvironment _environment, ICommand _command) {
            menu = _menu;
            environment = _environment;
			item = new System.Windows.Forms.MenuItem(_name, ClickHandler);
			menu.MenuItems.Add(item);
            command = _command;
            command.Changed += CommandChangedHandler;
            UpdateState();
		}

        private void UpdateState()
        {
            // Enabled follows the command alone; context items have no run-mode filter.
            item.Enabled = command.GetIsEnabled(true);
        }

        private void CommandChangedHandler(object data) {
            UpdateState();
        }

        /// <summary>
        /// This overload adds an entry by text only: no click handler is attached, and item and
        /// command stay null, so UpdateState and Do are never reached for it.
        /// </summary>
        public ContextMenuItemUpdatable(string _name, TMenu _menu) { 
            menu = _menu;
            menu.MenuItems.Add(_name);
        }
        private void ClickHandler(object sender, EventArgs e)
        {
            // Two ids are drawn: the first tags the logged context-menu action and the second the
            // command run. The next call links them before the command runs with the second id.
            int menuItemCmdID=BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
            BugSlayerClientNET.BSClientNET.WriteGarmeRa("P6",
                new eltavio.PortfolioUIAction(menuItemCmdID, 
                    CSGeneratorEnums.EUIElementType.eUIContextMenu, item.Text));
            int portfolioActionCmdID=BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
            BugSlayerClientNET.BSClientNET.WriteGarmeRaCommandGenerateCommand( menuItemCmdID, portfolioActionCmdID);
            Do(portfolioActionCmdID);
        }

		protected virtual void Do(int cmdID)
		{
            try
            {
                // A command that does not take an id throws NotImplementedException, and the catch
                // runs its plain Do instead, so both kinds of command work.
                command.DoCmdID(cmdID);

            }
            catch( NotImplementedException)
            {
                command.Do();
            }
		}
    }

    class MenuItemUpdatable : IDisposable
    {
        private readonly MenuStrip owner;
        protected readonly ToolStripMenuItem item;
        protected readonly ICommand command;

        /// <summary>
        /// Only the four-argument constructor sets this. Items built with the three- or
        /// five-argument constructors follow the command's enabled state alone.
        /// </summary>
        private readonly bool mode_updatable;
        /// <summary>
        /// Bit set of the modes in which the item may be enabled.
        /// </summary>
        private readonly Mode m_mode_t;
        private Mode m_current;

        private EUIElementType _uitype;
        
        #region CONSTRUCTORS
        public MenuItemUpdatable(EUIElementType _uitype, ToolStripMenuItem _item, ICommand _command) : this(_uitype, _item, _command, null, Mode.Client) { }

        public MenuItemUpdatable(EUIElementType _uitype, ToolStripMenuItem _item, ICommand _command, Mode _mode) : this(_uitype, _item, _command, null, _mode) 
        {
            // This runs after the chained constructor's UpdateState, so the mode filter first
            // applies at the next update, from a mode switch or a command change.
            mode_updatable=true;
            m_current= Mode.Client;
        }

        public MenuItemUpdatable(EUIElementType _uitype, ToolStripMenuItem _item, ICommand _command, MenuStrip _owner, Mode _mode)
        {
            this._uitype = _uitype;
            item = _item;
		    command = _command;
            owner = _owner;
            m_mode_t= _mode;
            m_current= Mode.Client;

            // Dispose undoes each of these subscriptions: the menu item, the command and, if
            // given, the owner strip.
            item.Click += ClickHandler;
            command.Changed += CommandChangedHandler;
            UpdateState();
            
            if (owner != null) 
            {
                owner.MenuActivate += OnMenuActivate;
            }
        }

        #endregion

        private void UpdateState()
        {
            bool state = command.GetIsEnabled(true);
            // Mode can only narrow the state: a disabled command keeps the item disabled in every
            // mode.
            if( state && mode_updatable)
            {
                // True only when every bit of the current mode lies in the allowed set. With
                // allowed Server | Monitor, a current mode of Monitor gives Monitor & mask ==
                // Monitor, so the item is enabled. When Client is not among the allowed bits,
                // Client & mask drops that bit, the comparison fails, and the item is disabled.
                state = (m_current == (m_current & m_mode_t));                
            }

            // Enabled is written only when its value changes.
            if(item.Enabled!=state)
                item.Enabled = state;

        }
        public void SwitchMode(Mode cur)
        {
            m_current=cur;
            UpdateState();
        }
        private void CommandChangedHandler(object data) {
            UpdateState();
		}

		private void ClickHandler(object sender, EventArgs e)
        {
            // The click is recorded with the new id and the item's text before the command runs,
            // so the record is written even if the command throws.
            int cmdID = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
            BugSlayerClientNET.BSClientNET.WriteGarmeRa("P6", 
                new eltavio.PortfolioUIAction(cmdID, _uitype, item.Text));
            Do(cmdID);
        }

		protected virtual void Do(int cmdID)
		{
            try
            {
                command.DoCmdID(cmdID);
            }
            catch(NotImplementedException)
            {
                command.Do();
            }
		}

        protected virtual void Do()
        {
            command.Do();
        }

        #region EVENT HANDLERS
        /// <summary>
        /// The command is read again each time the owner's menu opens, so the shown state is
        /// current even without a Changed event.
        /// </summary>
        private void OnMenuActivate(object sender, EventArgs e)
        {
            UpdateState();
        }
        #endregion
        #region IDISPOSABLE
        public void Dispose()
        {
            item.Click -= ClickHandler;
            command.Changed -= CommandChangedHandler;

            if (owner != null) 
            {
                owner.MenuActivate -= OnMenuActivate;
            }
        }
        #endregion
    }
}
