/*
 * Hot key commands that act on the tree and grid views, plus the command that opens the strategy
 * rename editor. The views attach themselves afterwards through settable properties, and until a
 * view is set, the commands that depend on it stay disabled or skip it. Every command here first
 * requires the licence sign-in. The copy and paste hot keys forward grid work to the factory's
 * shared grid commands, which check their own state before running.
 */
using Aga.Controls.Tree.NodeControls;
using PMAdapterInterface.environment;

namespace DormeMex.commands
{
    /// <summary>
    /// Hot key commands of the Portfolio menu and the grid window; the views set themselves in
    /// when they are built. Copy and paste go to the focused view: the tree copies or pastes its
    /// selected node, the grid its selected instruments.
    /// </summary>
    abstract class HotkeyCommand : DisabledForNotAutorizedCommand
    {
        protected HotkeyCommand(UICommandID _id, UICommandContext _context) : base(_id, _context) { }

        public views.TreeView TreeView { get; set; }
        public views.GridView GridView { get; set; }

        /// <summary>
        /// ContainsFocus is also true when a child control of the grid has the focus, for example
        /// an open cell editor.
        /// </summary>
        protected bool GridFocused { get { return GridView != null && GridView.Grid.ContainsFocus; } }

        protected void Run(UICommandID _id)
        {
            // The factory returns the cached shared command, so the grid copy and paste keep one
            // Clipboard with the menu items.
            var command = UICmdContext.UICommandFactory.GetCommand(_id);
            // GetIsEnabled(true) recomputes the state instead of trusting the cached m_enabled,
            // which may be stale when a hot key arrives.
            if (command.GetIsEnabled(true))
                command.Do();
        }
    }

    sealed class CopyByHotkeyCommand : HotkeyCommand
    {
        public CopyByHotkeyCommand(UICommandContext _context) : base(UICommandID.CopyByHotkey, _context) { }

        public override void Do()
        {
            // The tree's copy runs whenever the tree view is set, whatever has focus, and the
            // grid's copy follows as well when the grid has focus.
            if (TreeView != null)
                TreeView.NodeCopy();
            if (GridFocused)
                Run(UICommandID.CopyGridSymbolsToClipboard);
        }
    }

    sealed class PasteByHotkeyCommand : HotkeyCommand
    {
        public PasteByHotkeyCommand(UICommandContext _context) : base(UICommandID.PasteByHotkey, _context) { }

        public override void Do()
        {
            if (TreeView != null)
                TreeView.NodePaste();
            if (GridFocused)
                Run(UICommandID.PasteGridSymbolsFromClipboard);
        }
    }

    /// <summary>The grid's navigation: on while the grid has a selected cell.</summary>
    abstract class GridNavigationCommand : HotkeyCommand
    {
        protected GridNavigationCommand(UICommandID _id, UICommandContext _context) : base(_id, _context)
        {
            AddChangeCategory(ChangesCategory.CurrentSymbols);
        }

        protected override bool UpdateStateEnabled()
        {
            // Env.CurrentSymbols lists the selected grid ranges, so an empty list means no cell is
            // selected. GridView stays null until the grid view sets itself in.
            return base.UpdateStateEnabled() && GridView != null && Env.CurrentSymbols.Count > 0;
        }
    }

    sealed class GridSelectAllStrategySymbolsCommand : GridNavigationCommand
    {
        public GridSelectAllStrategySymbolsCommand(UICommandContext _context) : base(UICommandID.GridSelectAllStrategySymbols, _context) { }

        public override void Do()
        {
            GridView.SelelectAllStrategySymbols();
        }
    }

    sealed class GoToFirstStrategyRowCommand : GridNavigationCommand
    {
        public GoToFirstStrategyRowCommand(UICommandContext _context) : base(UICommandID.GoToFirstStrategyRow, _context) { }

        public override void Do()
        {
            GridView.GoToFirstStrategyRow();
        }
    }

    sealed class GoToEndStrategyRowCommand : GridNavigationCommand
    {
        public GoToEndStrategyRowCommand(UICommandContext _context) : base(UICommandID.GoToEndStrategyRow, _context) { }

        public override void Do()
        {
            GridView.GoToEndStrategyRow();
        }
    }

    /// <summary>Opens the tree's in-place editor on the selected strategy; the editor renames it.</summary>
    sealed class BeginRenameStrategyCommand : DisabledForATRTModeCommand
    {
        public BeginRenameStrategyCommand(UICommandContext _context) : base(UICommandID.BeginRenameStrategy, _context) { }

        public NodeTextBox Editor { get; set; }

        protected override bool UpdateStateEnabled()
        {
            // The editor works on a single node, so no selection or a selection of several
            // strategies leaves the command off. Editor stays null until the tree sets it.
            return base.UpdateStateEnabled() && Editor != null && Env.CurrentStrategies.Count == 1;
        }

        public override void Do()
        {
            Editor.BeginEdit();
        }
    }
}
