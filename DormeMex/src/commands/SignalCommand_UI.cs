/*
 * Handles signal commands from the tree. CanDo checks the current selection for each command id,
 * and Run carries out the command. The selection is reread and filtered on every call, so stale
 * indexes are dropped before they are used. Copy commands leave SignalCopy arrays on the
 * Clipboard, and paste accepts only that type.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using PMAdapterInterface;

namespace DormeMex.commands
{
    /// <summary>
    /// Signal management from the tree: add and format (in the portfolio editor), open in the
    /// PowerLanguage editor, remove, move, copy and paste signals and signal lists. They act on
    /// the selected signals (Environment.CurrentSignals) or signal lists (CurrentSignalList).
    /// </summary>
    sealed class SignalCommand_UI : PortfolioEditCommand
    {
        public SignalCommand_UI(UICommandID _id, UICommandContext _context) : base(_id, _context) { }

        protected override bool IsCopy
        {
            // True for the commands that leave the strategies' signals unchanged: copying, and
            // opening a signal in the editor.
            get { return id == UICommandID.CopySignal || id == UICommandID.CopySignalList || id == UICommandID.OpenSignal; }
        }

        SignalIdOwned[] Selected
        {
            get
            {
                // Drops entries whose strategy or signal index is past the current counts. Sorting
                // by strategy and index lets removal run from the back.
                return Env.CurrentSignals.Where(s => s.StrategyID < Strategies.Count && s.Id < Strategies[s.StrategyID].Signals.Count)
                    .Distinct().OrderBy(s => s.StrategyID).ThenBy(s => s.Id).ToArray();
            }
        }

        /// <summary>
        /// Keeps only signal list indexes below the strategy count, without duplicates.
        /// </summary>
        int[] Lists { get { return Env.CurrentSignalList.Where(i => i < Strategies.Count).Distinct().ToArray(); } }

        protected override bool CanDo()
        {
            var selected = Selected;
            switch (id)
            {
                case UICommandID.AddSignals:
                    return true;
                case UICommandID.FormatSignal:
                case UICommandID.OpenSignal:
                    return selected.Length == 1;
                case UICommandID.MoveSignalUp:
                    return selected.Length == 1 && selected[0].Id > 0;
                case UICommandID.MoveSignalDown:
                    // Moving down needs a signal after the selected one.
                    return selected.Length == 1 && selected[0].Id < Strategies[selected[0].StrategyID].Signals.Count - 1;
                case UICommandID.CopySignalList:
                    // Copying a list needs exactly one list, and that list must hold at least one
                    // signal.
                    return Lists.Length == 1 && Strategies[Lists[0]].Signals.Count > 0;
                case UICommandID.PasteToSignalList:
                    return Clipboard is SignalCopy[] && Lists.Length > 0;
                default:
                    // RemoveSignal, CopySignal
                    return selected.Length > 0;
            }
        }

        protected override void Run(object _data)
        {
            var selected = Selected;
            switch (id)
            {
                case UICommandID.AddSignals:
                case UICommandID.FormatSignal:
                    UIEnvironment.ShowEditor();
                    break;
                case UICommandID.OpenSignal:
                    Process.Start(Path.Combine(ProductPathInfo.ProductPathInfo.ProductPath, "PLEditor.exe"),
                        "\"" + Strategies[selected[0].StrategyID].Signals[selected[0].Id].Name + "\"");
                    break;
                case UICommandID.RemoveSignal:
                    // Removing higher indexes first keeps the lower indexes of the same strategy
                    // valid.
                    foreach (var s in Enumerable.Reverse(selected))
                        Strategies[s.StrategyID].Signals.Remove(s.Id);
                    // After removal, the signal list of the first selected signal's strategy is
                    // selected.
                    Env.DataMediator.SelectSignalList(selected[0].StrategyID);
                    break;
                case UICommandID.MoveSignalUp:
                case UICommandID.MoveSignalDown:
                    var moved = selected[0];
                    // For example, MoveSignalUp on signal 2 moves it to 1 and then selects index
                    // 1.
                    int to = moved.Id + (id == UICommandID.MoveSignalUp ? -1 : 1);
                    Strategies[moved.StrategyID].Signals.Move(moved.Id, to);
                    Env.DataMediator.SelectSignals(new[] { new SignalIdOwned(moved.StrategyID, to) });
                    break;
                case UICommandID.CopySignal:
                    Clipboard = selected.Select(s => new SignalCopy(Strategies[s.StrategyID].Signals[s.Id])).ToArray();
                    break;
                case UICommandID.CopySignalList:
                    Clipboard = Strategies[Lists[0]].Signals.Select(s => new SignalCopy(s)).ToArray();
                    break;
                case UICommandID.PasteToSignalList:
                    foreach (var i in Lists)
                        SignalCopy.AddTo(Strategies[i], (SignalCopy[])Clipboard);
                    break;
            }
        }
    }
}
