/*
 * Hosts a GridPortfolio grid in a docked tab and adds hotkey menu items for delete, copy, paste,
 * select all strategy symbols, and go to the first or last strategy row. InitializeComponent
 * creates the grid and the items with localized resources. BindCommandsToMenus then puts the items
 * into the inherited hotkeysMenu, sets up global hotkeys through the main form, and registers five
 * items with command IDs. The public Dispose undoes that registration before it disposes the grid
 * and the window.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DormeMex.commands;
using DormeMex.views;
using WeifenLuo.WinFormsUI.Docking;
using SourceGrid;
using PortfolioCommon;
using DormeMex.Controls;
using DormeMex.Properties;
using DormeMex.windows;


namespace DormeMex
{
    public class GridWindow : DockContentSpec
    {
        private IContainer components;
        private GridPortfolio grid;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem selectAllStToolStripMenuItem;
        private ToolStripMenuItem goToFirstStrategyRowToolStripMenuItem;
        private ToolStripMenuItem goToLastStrategyRowToolStripMenuItem;

        public GridWindow(MainForm _mainForm)
        {
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;

            // The menu binding below uses the items created here, so these two calls must keep
            // this order.
            InitializeComponent();

            BindCommandsToMenus(_mainForm);

            Icon = System.Drawing.Icon.FromHandle(ResourceImagesManager.Tab_InstrumentList.GetHicon());
        }

        public GridPortfolio Grid
        {
            get { return grid; }
        }

        private void BindCommandsToMenus(MainForm _mainForm)
        {
            hotkeysMenu.DropDownItems.AddRange(new ToolStripItem[] 
                                                    {deleteToolStripMenuItem, copyToolStripMenuItem, pasteToolStripMenuItem,
                                                    selectAllStToolStripMenuItem, goToFirstStrategyRowToolStripMenuItem, goToLastStrategyRowToolStripMenuItem});

            InitGlobalHotKeys(_mainForm);

            // Copy is registered as a plain item and the other four as conditional command items.
            // The delete item is added to the menu but gets no command ID here.
            hotkeysMenuUpdatable.RegisterItem(copyToolStripMenuItem, UICommandID.CopyByHotkey);
            hotkeysMenuUpdatable.RegisterConditionalCommandItem(pasteToolStripMenuItem, UICommandID.PasteByHotkey);
            hotkeysMenuUpdatable.RegisterConditionalCommandItem(selectAllStToolStripMenuItem, UICommandID.GridSelectAllStrategySymbols);
            hotkeysMenuUpdatable.RegisterConditionalCommandItem(goToFirstStrategyRowToolStripMenuItem, UICommandID.GoToFirstStrategyRow);
            hotkeysMenuUpdatable.RegisterConditionalCommandItem(goToLastStrategyRowToolStripMenuItem, UICommandID.GoToEndStrategyRow);
        }

        void UnbindCommandsToMenus()
        {
            // The field is passed by reference, so the main form helper can replace the
            // registration object itself.
            MainForm.ResetObject(ref hotkeysMenuUpdatable);
        }

        /// <summary>
        /// This hides rather than overrides Component.Dispose, so it runs only when called through
        /// a GridWindow-typed reference. It unbinds the menus first, then disposes the grid, and
        /// then the window.
        /// </summary>
        public new void Dispose()
        {
            UnbindCommandsToMenus();

            grid.Dispose();

            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // This releases the designer container created in InitializeComponent before the base
            // class disposes the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid uses whole-row selection and row-optimized cells. Each menu item's text and
        /// settings are loaded from the form's resources under the item's own name.
        /// </summary>
        private void InitializeComponent()
        {
            Font = Program.GlobalFont;
            var resources = new ComponentResourceManager(typeof(GridWindow));
            grid = new GridPortfolio();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            pasteToolStripMenuItem = new ToolStripMenuItem();
            selectAllStToolStripMenuItem = new ToolStripMenuItem();
            goToFirstStrategyRowToolStripMenuItem = new ToolStripMenuItem();
            goToLastStrategyRowToolStripMenuItem = new ToolStripMenuItem();
            SuspendLayout();
            // 
            // grid
            // 
            grid.Commands = null;
            resources.ApplyResources(grid, "grid");
            grid.Name = "grid";
            grid.OptimizeMode = CellOptimizeMode.ForRows;
            grid.SelectionMode = GridSelectionMode.Row;
            grid.TabStop = true;
            grid.ToolTipText = "";
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(deleteToolStripMenuItem, "deleteToolStripMenuItem");
            // 
            // copyToolStripMenuItem
            // 
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(copyToolStripMenuItem, "copyToolStripMenuItem");
            // 
            // pasteToolStripMenuItem
            // 
            pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(pasteToolStripMenuItem, "pasteToolStripMenuItem");
            // 
            // selectAllStToolStripMenuItem
            // 
            selectAllStToolStripMenuItem.Name = "selectAllStToolStripMenuItem";
            resources.ApplyResources(selectAllStToolStripMenuItem, "selectAllStToolStripMenuItem");
            // 
            // goToFirstStrategyRowToolStripMenuItem
            // 
            goToFirstStrategyRowToolStripMenuItem.Name = "goToFirstStrategyRowToolStripMenuItem";
            resources.ApplyResources(goToFirstStrategyRowToolStripMenuItem, "goToFirstStrategyRowToolStripMenuItem");
            // 
            // goToLastStrategyRowToolStripMenuItem
            // 
            goToLastStrategyRowToolStripMenuItem.Name = "goToLastStrategyRowToolStripMenuItem";
            resources.ApplyResources(goToLastStrategyRowToolStripMenuItem, "goToLastStrategyRowToolStripMenuItem");
            // 
            // GridWindow
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grid);
            Name = "GridWindow";
            Controls.SetChildIndex(grid, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
