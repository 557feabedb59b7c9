/*
 * Backs the portfolio editing window. It owns a strategies editor, an instruments editor and a
 * signals editor, each built with a reference back to this object, and tracks which one is
 * selected by an index from 0 to 2. Renames made in the strategies editor come back through
 * ChangeStrategyName and are forwarded to the other two editors. Applying first asks every editor
 * for errors. Only when none report any does it rewrite the portfolio manager's strategies to
 * match the strategies editor rows in name, order, enabled state, broker and symbol grid, then
 * refresh the strategy tree and close the editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimplesNET;
using DormeMex.Common;
using DormeMex.Interfaces;
using System.Windows.Input;
using WPFControls;
using DormeMex.Helper;
using DormeMex.Properties;
using ProductPathInfo;
using PMAdapterInterface.portfolio;
using DormeMex.ViewModel.StrategiesEditor;
using DormeMex.ViewModel.InstrumentsEditor;
using PowerLanguage;
using DormeMex.ViewModel.SignalsEditor;

namespace DormeMex.ViewModel
{
    public class PortfolioEditorVM : Notify, IDisposable
    {
        private IUIEnvironment _uiEnviroment;
        public IUIEnvironment UIEnviroment { get { return _uiEnviroment; } }

        public StrategiesEditorVM StrategiesEditor { get; private set; }
        public InstrumentsEditorVM InstrumentsEditor { get; private set; }
        public SignalsEditorVM SignalsEditor { get; private set; }

        /// <summary>
        /// Builds a new three-element array on each read, in the same order as the
        /// SelectedEditorIndex values; after Dispose its entries are null.
        /// </summary>
        public IEnumerable<IEditor> Editors
        {
            get
            {
                return new IEditor[]
                {
                    StrategiesEditor,
                    InstrumentsEditor,
                    SignalsEditor
                };
            }
        }

        /// <summary>
        /// True only when no editor reports errors under the apply-time check (GetHasErrors(true));
        /// CheckApply writes nothing otherwise.
        /// </summary>
        public bool IsEnableApply
        {
            get { return Editors.All(e => !e.GetHasErrors(true)); }
        }

        public IEditor ActiveEditor
        {
            get
            {
                // Index 0, 1 and 2 map to the strategies, instruments and signals editors; any
                // other index yields null, though the index setter never stores one.
                switch (SelectedEditorIndex)
                {
                    case 0: return StrategiesEditor;
                    case 1: return InstrumentsEditor;
                    case 2: return SignalsEditor;
                }
                return null;
            }
            set
            {
                // Any value that is not an instruments or signals editor, including null, selects
                // the strategies editor at index 0.
                if (value is InstrumentsEditorVM)
                {
                    SelectedEditorIndex = 1;
                }
                else if (value is SignalsEditorVM)
                {
                    SelectedEditorIndex = 2;
                }
                else
                {
                    SelectedEditorIndex = 0;
                }
            }
        }

        private int _selectedEditorIndex;
        public int SelectedEditorIndex
        {
            get { return _selectedEditorIndex; }
            set
            {
                // Indices outside 0..2 are dropped silently with no change notification, so the
                // view keeps its previous selection.
                if (value >= 0 && value < 3)
                {
                    _selectedEditorIndex = value;
                    OnPropertyChanged(() => SelectedEditorIndex);
                }
            }
        }

        private bool _isExpandStrategies = true;
        public bool IsExpandStrategies
        {
            get { return _isExpandStrategies; }
            set
            {
                _isExpandStrategies = value;
                OnPropertyChanged(() => IsExpandStrategies);
            }
        }

        private bool _isExpandInstruments = true;
        public bool IsExpandInstruments
        {
            get { return _isExpandInstruments; }
            set
            {
                _isExpandInstruments = value;
                OnPropertyChanged(() => IsExpandInstruments);
            }
        }

        public PortfolioEditorVM(IUIEnvironment uiEnviroment)
        {
            // This must be set before the editors are built, because StrategiesEditorVM reads the
            // portfolio manager through UIEnviroment in its constructor.
            _uiEnviroment = uiEnviroment;
            StrategiesEditor = new StrategiesEditorVM(this);
            InstrumentsEditor = new InstrumentsEditorVM(this);
            SignalsEditor = new SignalsEditorVM(this);
        }

        /// <summary>
        /// Called from the strategies editor when a row is renamed or removed; a removal passes an
        /// empty newName, so instrument and signal rows that refer to the strategy follow it.
        /// </summary>
        public void ChangeStrategyName(string oldName, string newName)
        {
            InstrumentsEditor.ChangeStrategyName(oldName, newName);
            SignalsEditor.ChangeStrategyName(oldName, newName);
        }

        public void CheckApply()
        {
            // With any editor in error, a warning box owned by the main window is shown and the
            // portfolio is left untouched.
            if (!IsEnableApply)
            {
                CustomMessageBox.Show(new CustomMessageBoxParameters
                {
                    Buttons = CustomMessageBoxButtons.OK,
                    Caption = string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, Resources.MainFormPortfolio_Backtester),
                    Icon = CustomMessageBoxImage.Warning,
                    OwnerHwnd = _uiEnviroment.Environment.MainHwnd.ToInt64(),
                    MessageBoxText = "Невозможно применить так как есть ошибки."
                });
                
                return;
            }

            #region StrategiesApply

            // Indexes the current portfolio strategies by name; a repeated name would make Add
            // throw.
            Dictionary<string, IPortfolioStrategy> dStrategies = new Dictionary<string, IPortfolioStrategy>();
            for (int i = 0; i < _uiEnviroment.PortfolioManager.Strategies.Count; i++)
            {
                var s = _uiEnviroment.PortfolioManager.Strategies[i];
                dStrategies.Add(s.Name, s);
            }

            // For each portfolio strategy at position i, finds the editor row that started with
            // its name, and if that row was renamed the portfolio strategy takes the new name at
            // once. Failing that, a row whose current name equals it keeps it. A strategy matched
            // by neither is marked for removal. Example: portfolio [A, B] with row A renamed to C
            // and no B row gives A kept as C, and B removed at index 1.
            var vsides = dStrategies.Select((d, i) =>
            {
                var resultNewName = d.Key;
                var newStrategie = StrategiesEditor.Strategies.SingleOrDefault(s => string.Equals(s.InitName, d.Key));
                if (newStrategie != null)
                {
                    if (!string.Equals(newStrategie.InitName, newStrategie.Name))
                    {
                        resultNewName = newStrategie.Name;
                        d.Value.Name = resultNewName;
                    }
                }
                else
                {
                    newStrategie = StrategiesEditor.Strategies.SingleOrDefault(s => string.Equals(s.Name, d.Key));
                }
                var strategy = (newStrategie == null) ? null : d.Value;

                return new
                {
                    IsRemove = (newStrategie == null),
                    NewName = resultNewName,
                    Idx = i,
                    Strategy = strategy
                };
            }).ToArray();

            dStrategies.Clear();

            var forRemove = vsides.Where(s => s.IsRemove).ToArray();
            if (forRemove.Any())
            {
                // All removals go in one call with the collected indices, which were taken before
                // any removal shifted positions.
                _uiEnviroment.PortfolioManager.Strategies.Remove(forRemove.Select(s => s.Idx).ToArray());
            }

            // Rebuilt under the kept strategies' final names so the loop below can find them by
            // editor row name.
            vsides.Where(s => !s.IsRemove).ForEach(rs => dStrategies.Add(rs.NewName, rs.Strategy));

            // обновляем сушествующие strategies
            var oldStrategyNames = dStrategies.Keys.ToList();
            // Walks editor rows in order so that after step i the portfolio strategy at position i
            // belongs to row i; oldStrategyNames mirrors the portfolio order so IndexOf gives a
            // strategy's current position.
            for (int i = 0; i < StrategiesEditor.Strategies.Count; i++)
            {
                var strategy = StrategiesEditor.Strategies[i];
                var psStrategy = dStrategies.ContainsKey(strategy.Name) ? dStrategies[strategy.Name] : null;
                if (psStrategy == null)
                {
                    // A row with no matching portfolio strategy is new: it is inserted at position
                    // i and recorded in both the name list and the dictionary.
                    psStrategy = _uiEnviroment.PortfolioManager.Strategies.InsertStrategy(i, strategy.Name);
                    oldStrategyNames.Insert(i, strategy.Name);
                    dStrategies.Add(strategy.Name, psStrategy);
                }
                else
                {
                    // Example: portfolio [A, B] and rows [B, A]. At i = 0, B is found at 1 and
                    // moved to 0, so the names become [B, A]; at i = 1, A is already at 1 and
                    // nothing moves.
                    var oldIndex = oldStrategyNames.IndexOf(strategy.Name);
                    if (oldIndex != i)
                    {
                        // The portfolio strategy is moved to the editor row's place, and the name
                        // list with it.
                        _uiEnviroment.PortfolioManager.Strategies.Move(oldIndex, i);
                        oldStrategyNames.RemoveAt(oldIndex);
                        oldStrategyNames.Insert(i, strategy.Name);
                    }
                }

                psStrategy.Enabled = strategy.IsActive;
                psStrategy.Properties.Broker = strategy.Broker;

                // The symbol grid is rebuilt from scratch on each apply, so cells from earlier
                // applies never linger.
                psStrategy.Grid.ClearSymbolRows();

                // Only this strategy's non-empty instrument rows are used; grid row j is the row's
                // position in this filtered array, and column n is the instrument's position
                // within the row.
                var instrumentInfos = InstrumentsEditor.Instruments.Where(ie => string.Equals(ie.StrategyName, strategy.Name) && !ie.IsEmpty).ToArray();
                for (int j = 0; j < instrumentInfos.Length; j++)
                {
                    var ie = instrumentInfos[j];
                    int activeInstruments = ie.CountActiveInstruments;
                    for (int n = 0; n < activeInstruments; n++)
                    {
                        var ih = ie[n];
                        // Null entries leave their cell empty.
                        if (ih != null)
                        {
                            bool hasEmptySymbolParts;
                            bool symbolNoExists;
                            var instrument = ih.ToInstrument(out hasEmptySymbolParts, out symbolNoExists);
                            // An instrument with an empty symbol part is skipped entirely. One
                            // whose symbol does not exist still goes into the grid, but only
                            // existing symbols are registered with the portfolio manager.
                            if (!hasEmptySymbolParts)
                            {
                                if (!symbolNoExists)
                                {
                                    // The command joins instrument, exchange and category text
                                    // with semicolons; GetOrAddSymbol may replace instrument
                                    // through ref before it is placed in the cell.
                                    var command = string.Format("{0};{1};{2}", ih.Instrument, ih.Exchange, ResourceUtils.ToCommandLine(ResourceUtils.ToSymbolCategory(ih.Category)));
                                    _uiEnviroment.PortfolioManager.GetOrAddSymbol(command, ih.DataSource, ref instrument);
                                }
                                psStrategy.Grid.Symbols[j, n] = instrument;
                            }
                        }
                    }
                }
            }

            dStrategies.Clear();
            oldStrategyNames.Clear();

            // Strategy views are refreshed only after all portfolio changes are made, then the
            // editor closes.
            _uiEnviroment.TreeWindow.Tree.RefreshStrategiesViews();

            #endregion

            _uiEnviroment.CloseEditor();
        }

        public ICommand ApplyCommand
        {
            // A new command object is made on each read; it runs CheckApply, which closes the
            // editor only on success.
            get { return new BaseCommand(p => CheckApply()); }
        }

        public ICommand CancelCommand
        {
            // Closes without calling CheckApply, so no edits reach the portfolio manager.
            get { return new BaseCommand(p => _uiEnviroment.CloseEditor()); }
        }

        public void Dispose()
        {
            // Editors are disposed in reverse order of creation and nulled, so Editors and
            // ActiveEditor yield null entries afterwards, and a second call finds nothing left to
            // dispose.
            if (SignalsEditor != null)
            {
                SignalsEditor.Dispose();
                SignalsEditor = null;
            }

            if (InstrumentsEditor != null)
            {
                InstrumentsEditor.Dispose();
                InstrumentsEditor = null;
            }

            if (StrategiesEditor != null)
            {
                StrategiesEditor.Dispose();
                StrategiesEditor = null;
            }

            if (_uiEnviroment != null)
            {
                _uiEnviroment = null;
            }

            GC.Collect();
        }
    }
}
