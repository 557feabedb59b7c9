using System;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using DormeMex.views;
using PMAdapterInterface.portfolio;

namespace DormeMex.Controls
{
    /// <summary>
    /// Renames a strategy in place in the strategy tree; the portfolio comes from
    /// FuncPortfolioManager.
    /// </summary>
    public class StrategyNodeTextBox : NodeTextBox
    {
        public Func<IPortfolioManager> FuncPortfolioManager { get; set; }

        /// <summary>
        /// The typed text, without the " (Broker: ...)" the node shows after the name, becomes the
        /// strategy's name once the user agrees, since a rename can not be undone. An empty name,
        /// the same name, or one another strategy has, is refused.
        /// </summary>
        protected override void DoApplyChanges(TreeNodeAdv node, Control editor)
        {
            var strategyNode = node.Tag as PortfolioNodeStrategy;
            if (strategyNode == null || FuncPortfolioManager == null)
                return;
            string suffix = strategyNode.ReadeableName.Substring(strategyNode.Name.Length);
            string name = editor.Text;
            if (name.EndsWith(suffix))
                name = name.Substring(0, name.Length - suffix.Length);
            name = name.Trim();
            var strategies = FuncPortfolioManager().Strategies;
            int index = node.Index;
            if (name.Length == 0 || name == strategies[index].Name || strategies.Where((s, i) => i != index).Any(s => s.Name == name))
                return;
            if (ProductPathInfo.ProductPathInfo.MessageBox(Properties.Resources.renameStrategyWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            strategies[index].Name = name;
        }
    }
}
