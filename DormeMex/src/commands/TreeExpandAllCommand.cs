/*
 * Two UI commands act on the tree node passed to Do: one expands it with all descendants, the
 * other collapses it; both start enabled.
 */
using System.Windows.Forms;
using Aga.Controls.Tree;

namespace DormeMex.commands
{
    sealed class TreeExpandAllCommand : UIBaseCommand
    {
        public TreeExpandAllCommand(UICommandContext _context)
            : base(UICommandID.TreeExpandAll, _context)
        {
            m_enabled = true;
        }
        public override void Do(object _e)
        {
            ((TreeNodeAdv)_e).ExpandAll();
        }
    }
    sealed class TreeCollapseAllCommand : UIBaseCommand
    {
        public TreeCollapseAllCommand(UICommandContext _context)
            : base(UICommandID.TreeCollapseAll, _context)
        {
            m_enabled = true;
        }
        public override void Do(object _e)
        {
            // The argument must be a TreeNodeAdv, or the cast throws InvalidCastException.
            TreeNodeAdv _node = (TreeNodeAdv)_e;
            _node.Collapse();
        }
    }
}
