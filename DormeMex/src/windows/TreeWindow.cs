/*
 * Dockable window filled by a drag-and-drop tree that carries a StrategyNodeTextBox among its node
 * controls; both are exposed through read-only properties, and the main form is used only to set
 * up the hotkeys.
 */
using System.Windows.Forms;
using DormeMex.Controls;

namespace DormeMex.windows
{
    /// <summary>
    /// Dockable window of the strategy tree; the tree's view (views.TreeView) fills it, and
    /// NodeTextBox renames strategies in place.
    /// </summary>
    public class TreeWindow : DockContentSpec
    {
        readonly TreeViewDragDrop tree = new TreeViewDragDrop();
        readonly StrategyNodeTextBox nodeTextBox = new StrategyNodeTextBox();

        public TreeWindow(MainForm _mainForm)
        {
            SuspendLayout();
            Font = Program.GlobalFont;
            tree.Name = "tree";
            tree.Dock = DockStyle.Fill;
            // The text box is attached to the tree's NodeControls, not to this window's Controls.
            tree.NodeControls.Add(nodeTextBox);
            Controls.Add(tree);
            Controls.SetChildIndex(tree, 0);
            Name = "TreeWindow";
            TabText = Text = "Strategy Tree";
            ResumeLayout(false);

            // The main form is not kept in a field; it is needed only here.
            InitGlobalHotKeys(_mainForm);
        }

        public TreeViewDragDrop Tree { get { return tree; } }

        public StrategyNodeTextBox NodeTextBox { get { return nodeTextBox; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MainForm.ResetObject(ref hotkeysMenuUpdatable);
                // The node text box is disposed here, along with the hotkeys reset.
                nodeTextBox.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
