/*
 * Handles strategy commands from the Portfolio menu and the strategy tree. CanDo checks the
 * selected strategies for each command id, and Run carries out the command. The selection is
 * filtered to valid indexes, deduplicated and sorted on every call. Copying leaves a StrategyCopy
 * array on the Clipboard. PasteToStrategy also accepts instrument rows or signal copies from the
 * instrument and signal commands.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;

namespace DormeMex.commands
{
    /// <summary>
    /// Strategy management from the Portfolio menu and the tree: add, remove, clone, move, check
    /// and uncheck, copy and paste, and the strategy's properties and signals (shown in the
    /// portfolio editor). They act on the selected strategies (Environment.CurrentStrategies).
    /// </summary>
    sealed class StrategyCommand_UI : PortfolioEditCommand
    {
        public StrategyCommand_UI(UICommandID _id, UICommandContext _context) : base(_id, _context)
        {
            // Checking and unchecking shows in the strategy's cells.
            AddChangeCategory(ChangesCategory.PortfolioStrategyGridValues);
        }

        /// <summary>
        /// Only copying leaves the strategies unchanged.
        /// </summary>
        protected override bool IsCopy { get { return id == UICommandID.CopyStrategy; } }

        int[] Selected
        {
            // Sorted ascending, so selected[0] is the lowest index and Last() the highest.
            get { return Env.CurrentStrategies.Where(i => i >= 0 && i < Strategies.Count).Distinct().OrderBy(i => i).ToArray(); }
        }

        protected override bool CanDo()
        {
            var selected = Selected;
            switch (id)
            {
                case UICommandID.AddStrategy:
                case UICommandID.ShowStrategyProperties:
                case UICommandID.ShowStrategySignals:
                case UICommandID.CheckAllStrategies:
                case UICommandID.UncheckAllStrategies:
                    return true;
                // The portfolio keeps at least one strategy.
                case UICommandID.RemoveStrategy:
                    return selected.Length > 0 && Strategies.Count > 1;
                case UICommandID.MoveStrategyUp:
                    return selected.Length == 1 && selected[0] > 0;
                case UICommandID.MoveStrategyDown:
                    return selected.Length == 1 && selected[0] < Strategies.Count - 1;
                case UICommandID.PasteStrategy:
                    return Clipboard is StrategyCopy[];
                case UICommandID.PasteToStrategy:
                    // Pasting into strategies accepts whichever of the three clipboard types was
                    // copied last.
                    return selected.Length > 0 && (Clipboard is StrategyCopy[] || Clipboard is Instrument[][] || Clipboard is SignalCopy[]);
                default:
                    // The remaining commands (CloneStrategy, Check, UnCheck, CheckInverse and
                    // CopyStrategy) need at least one selected strategy.
                    return selected.Length > 0;
            }
        }

        protected override void Run(object _data)
        {
            var selected = Selected;
            switch (id)
            {
                case UICommandID.AddStrategy:
                    // Adds a strategy with an empty name.
                    Strategies.AddStrategy("");
                    break;
                case UICommandID.RemoveStrategy:
                    // Any answer other than Yes leaves the strategies untouched.
                    if (ProductPathInfo.ProductPathInfo.MessageBox(Properties.Resources.deleteStrategyWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        break;
                    Strategies.Remove(selected);
                    // Selects the strategy now at the first removed index, or the last one if
                    // removal ran past the end. For example, removing 3 and 4 of five strategies
                    // selects index 2.
                    Env.DataMediator.SelectStrategyWithSymbols(new[] { Math.Min(selected[0], Strategies.Count - 1) });
                    break;
                case UICommandID.CloneStrategy:
                    foreach (var i in Enumerable.Reverse(selected))
                        Strategies.Clone(i);
                    break;
                case UICommandID.MoveStrategyUp:
                case UICommandID.MoveStrategyDown:
                    int to = selected[0] + (id == UICommandID.MoveStrategyUp ? -1 : 1);
                    Strategies.Move(selected[0], to);
                    // The moved strategy stays selected at its new index.
                    Env.DataMediator.SelectStrategyWithSymbols(new[] { to });
                    break;
                case UICommandID.ShowStrategyProperties:
                case UICommandID.ShowStrategySignals:
                    UIEnvironment.ShowEditor();
                    break;
                case UICommandID.CheckAllStrategies:
                case UICommandID.UncheckAllStrategies:
                    // Works over a snapshot of the strategies while setting Enabled on each one.
                    foreach (var strategy in Strategies.ToArray())
                        strategy.Enabled = id == UICommandID.CheckAllStrategies;
                    break;
                case UICommandID.Check:
                case UICommandID.UnCheck:
                case UICommandID.CheckInverse:
                    foreach (var i in selected)
                        Strategies[i].Enabled = id == UICommandID.Check || (id == UICommandID.CheckInverse && !Strategies[i].Enabled);
                    break;
                case UICommandID.CopyStrategy:
                    Clipboard = selected.Select(i => new StrategyCopy(Strategies[i])).ToArray();
                    break;
                case UICommandID.PasteStrategy:
                    // Pasted strategies go after all existing ones.
                    Paste(Strategies.Count);
                    break;
                case UICommandID.PasteToStrategy:
                    // Strategies go after the selected ones; instruments and signals into each.
                    if (Clipboard is StrategyCopy[])
                        Paste(selected.Last() + 1);
                    else
                        foreach (var i in selected)
                        {
                            var rows = Clipboard as Instrument[][];
                            // Instrument rows go before each grid's last row, and signals are
                            // added to each selected strategy.
                            if (rows != null)
                                SymbolRows.Insert(Strategies[i].Grid, Strategies[i].Grid.RowCount - 1, rows);
                            else
                                SignalCopy.AddTo(Strategies[i], (SignalCopy[])Clipboard);
                        }
                    break;
            }
        }

        void Paste(int at)
        {
            // Inserts at consecutive indexes starting at `at`, which keeps the copies in clipboard
            // order.
            foreach (var copy in (StrategyCopy[])Clipboard)
                copy.InsertInto(Strategies, at++);
        }
    }
}
