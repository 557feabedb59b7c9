/*
 * Base docked window; every instance is built with a hidden menu strip carrying the portfolio
 * shortcuts Ctrl+N, Ctrl+O, Ctrl+S and Ctrl+Shift+S. The constructor only creates these items; a
 * subclass must later call InitGlobalHotKeys with the main form so that a MenuUpdatable binds each
 * item to its portfolio command. Windows are hidden rather than destroyed when closed. OnError
 * lets subclasses surface a validation failure by showing the window, focusing the offending
 * control and throwing.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DormeMex.Common;
using DormeMex.commands;
using DormeMex.menus;
using PMAdapterInterface.environment;
using WeifenLuo.WinFormsUI.Docking;
using EUIElementType = CSGeneratorEnums.EUIElementType;

#endregion

namespace DormeMex.windows {
    public class DockContentSpec : DockContent {
        /// <summary>
        /// Created only in InitGlobalHotKeys, so it stays null until a subclass calls that method.
        /// </summary>
        protected views.MenuUpdatable hotkeysMenuUpdatable;
        protected MenuStrip menuStrip;
        protected ToolStripMenuItem hotkeysMenu;
        protected ToolStripMenuItem newToolStripMenuItem;
        protected ToolStripMenuItem loadPorToolStripMenuItem;
        protected ToolStripMenuItem savePortfolioToolStripMenuItem;
        protected ToolStripMenuItem savePortfolioAsToolStripMenuItem;

        void InitHotKeyMenu() {
            menuStrip = new MenuStrip();
            hotkeysMenu = new ToolStripMenuItem();
            newToolStripMenuItem = new ToolStripMenuItem();
            loadPorToolStripMenuItem = new ToolStripMenuItem();
            savePortfolioToolStripMenuItem = new ToolStripMenuItem();
            savePortfolioAsToolStripMenuItem = new ToolStripMenuItem();
            menuStrip.SuspendLayout();

            // 
            // menuStrip
            // 
            menuStrip.Items.AddRange(new ToolStripItem[] {hotkeysMenu});
            menuStrip.Location = new System.Drawing.Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Size = new System.Drawing.Size(860, 24);
            menuStrip.Text = "menuStrip";
            // Both the strip and its root item are invisible, so the window shows no menu bar
            // while the items below still carry their ShortcutKeys.
            menuStrip.Visible = false;

            // 
            // hotkeysMenu
            // 
            hotkeysMenu.DropDownItems.AddRange(new ToolStripItem[] {
                newToolStripMenuItem,
                loadPorToolStripMenuItem,
                savePortfolioToolStripMenuItem,
                savePortfolioAsToolStripMenuItem});
            hotkeysMenu.Name = "hotkeysMenu";
            hotkeysMenu.Size = new System.Drawing.Size(25, 20);
            hotkeysMenu.Text = "hotkeysMenu";
            hotkeysMenu.Visible = false;

            // 
            // newToolStripMenuItem
            // 
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.ShortcutKeys = Keys.N | Keys.Control;
            newToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            newToolStripMenuItem.Text = "New Portfolio";

            // 
            // loadPorToolStripMenuItem
            // 
            loadPorToolStripMenuItem.Name = "loadPorToolStripMenuItem";
            loadPorToolStripMenuItem.ShortcutKeys = Keys.O | Keys.Control;
            loadPorToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            loadPorToolStripMenuItem.Text = "Load Portfolio...";

            // 
            // savePortfolioToolStripMenuItem
            // 
            savePortfolioToolStripMenuItem.Name = "savePortfolioToolStripMenuItem";
            savePortfolioToolStripMenuItem.ShortcutKeys = Keys.S | Keys.Control;
            savePortfolioToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            savePortfolioToolStripMenuItem.Text = "Save Portfolio";

            // 
            // savePortfolioAsToolStripMenuItem
            // 
            savePortfolioAsToolStripMenuItem.Name = "savePortfolioAsToolStripMenuItem";
            savePortfolioAsToolStripMenuItem.ShortcutKeys = Keys.S | Keys.Shift | Keys.Control;
            savePortfolioAsToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            savePortfolioAsToolStripMenuItem.Text = "Save Portfolio As...";
            // The strip is added to this window's Controls so that it belongs to the window's
            // control tree.
            Controls.Add(menuStrip);
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
        }

        public DockContentSpec() {
            InitHotKeyMenu();
            // Closing the window hides it instead of disposing it, so the same instance and its
            // fields stay usable when it is shown again.
            HideOnClose = true;
        }

        protected void InitGlobalHotKeys(MainForm _mainForm) {
            // Must run after the constructor, because it registers the items that InitHotKeyMenu
            // created; the eUIHotKey element type is passed to MenuUpdatable along with the
            // environment and the command set.
            hotkeysMenuUpdatable = new views.MenuUpdatable(_mainForm.Environment, _mainForm.MainController.Commands, menuStrip, EUIElementType.eUIHotKey);
            hotkeysMenuUpdatable.RegisterItem(newToolStripMenuItem, UICommandID.NewPortfolio);
            hotkeysMenuUpdatable.RegisterItem(savePortfolioToolStripMenuItem, UICommandID.SavePortfolio);
            hotkeysMenuUpdatable.RegisterItem(savePortfolioAsToolStripMenuItem, UICommandID.SavePortfolioAs);
            hotkeysMenuUpdatable.RegisterItem(loadPorToolStripMenuItem, UICommandID.LoadPortfolio);
        }

        /// <summary>
        /// Never returns normally: it shows this window, focuses _control when one is given, and
        /// always throws VerifyingException with the text, so callers stop at the failing check.
        /// </summary>
        protected void OnError(string text, Control _control) {
            Show();
            if (_control != null) _control.Focus();
            throw new VerifyingException(text);
        }

        void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DockContentSpec));
            SuspendLayout();
            // 
            // DockContentSpec
            // 
            resources.ApplyResources(this, "$this");
            Name = "DockContentSpec";
            ResumeLayout(false);
        }
    }
}
