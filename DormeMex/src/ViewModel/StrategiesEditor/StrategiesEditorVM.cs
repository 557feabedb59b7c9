/*
 * Edits the portfolio's strategies as grid rows. It copies each portfolio strategy's name, broker
 * and enabled flag into an observable list, describes three grid columns for it, and reports row
 * errors to the owning portfolio editor. A collection handler wires each added row to this editor.
 * For each removed row, the same handler unhooks and disposes it and reports it as a rename to an
 * empty name. Additions, removals and row IsActive changes all raise this editor's IsActive, a
 * tri-state summary of the rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DormeMex.Helper;
using DormeMex.Interfaces;
using SimplesNET;
using System.Collections.Specialized;

namespace DormeMex.ViewModel.StrategiesEditor
{
    public class StrategiesEditorVM : Notify, IEditor<StrategyInfo>
    {
        /// <summary>
        /// Set last in the constructor and cleared by Dispose; the removal path reaches the
        /// portfolio editor through it.
        /// </summary>
        public PortfolioEditorVM _pEditor { get; private set; }
        /// <summary>
        /// Список стратегий
        /// </summary>
        public ObservableCollection<StrategyInfo> Strategies { get; private set; }
        /// <summary>
        /// Points to the same collection as Strategies, under the item name the editor interface
        /// uses.
        /// </summary>
        public ObservableCollection<StrategyInfo> Items { get { return Strategies; } }
        public event GridColumnInfoEventHandler GridColumnInfoEvent;
        /// <summary>
        /// The built-in list is kept only when the portfolio has no strategies; otherwise the
        /// constructor replaces it with the first portfolio strategy's broker list.
        /// </summary>
        private string[] _brokers = new[] { "LMAX", "CQG", "Paper trader" };
        public string[] Brokers { get { return _brokers; } }

        /// <summary>
        /// Состояние таблицы
        /// Если Null то картина смешанная
        /// </summary>
        public bool? IsActive
        {
            get
            {
                // Takes the first row's flag and returns null at the first row that differs; with
                // no rows the loop never runs and null is returned.
                bool? isActive = null;
                if (Strategies.Any())
                {
                    isActive = Strategies.First().IsActive;
                }
                foreach (var strategy in Strategies)
                {
                    if (strategy.IsActive != isActive.Value)
                    {
                        isActive = null;
                        break;
                    }
                }
                return isActive;
            }
            set
            {
                // Both false and null make every row inactive; only true activates them all.
                Strategies.ForEach(s => s.IsActive = (value.HasValue && value.Value) ? true : false);
                OnPropertyChanged(() => IsActive);
            }
        }

        public StrategiesEditorVM(PortfolioEditorVM pEditor)
        {
            // With no portfolio strategy the default broker list is kept.
            if (pEditor.UIEnviroment.PortfolioManager.Strategies.Count > 0)
                _brokers = pEditor.UIEnviroment.PortfolioManager.Strategies[0].Properties.Brokers;

            // Rows start in portfolio order, each named after its portfolio strategy.
            Strategies = new ObservableCollection<StrategyInfo>();
            for (int i = 0; i < pEditor.UIEnviroment.PortfolioManager.Strategies.Count; i++)
            {
                var strategy = pEditor.UIEnviroment.PortfolioManager.Strategies[i];
                Strategies.Add(new StrategyInfo(strategy.Name)
                {
                    Broker = strategy.Properties.Broker,
                    IsActive = strategy.Enabled
                });
            }
            Strategies.CollectionChanged += Strategies_CollectionChanged;
            // A synthetic Add event for the initial rows attaches the per-row handlers; it carries
            // no old items, so no rename is sent before _pEditor is set.
            Strategies_CollectionChanged(Strategies, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, Strategies));

            _pEditor = pEditor;
        }

        public IEnumerable<string> GetBrokers(string findValue, StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType containsType = StringUtils.EStringContainsType.Contains)
        {
            return Brokers.WhereContains(findValue, true, stringComparison, containsType);
        }

        public IEnumerable<string> GetStrategies(string findValue, StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType containsType = StringUtils.EStringContainsType.Contains)
        {
            return Strategies.Select(s => s.Name).WhereContains(findValue, true, stringComparison, containsType);
        }

        /// <summary>
        /// Returns three columns: Active as a check box, plus Name and Broker as text, with Broker
        /// edited through a combo box fed from Brokers. Name and Broker validate at error level,
        /// and only the Active column is also handed this editor.
        /// </summary>
        public GridColumnInfo<StrategyInfo>[] GetColumns()
        {
            return new[]
            {
                new GridColumnInfo<StrategyInfo>(0, Strings.ResourceStr.Active, "IsActive", "IsActive", 
                    ETypeView.CheckBox, ETypeValidationImportance.None, ETypeEdit.CheckBox, Strategies, this),
                new GridColumnInfo<StrategyInfo>(1, Strings.ResourceStr.Name, "Name", "", 
                    ETypeView.TextBlock, ETypeValidationImportance.Error, ETypeEdit.TextBox, Strategies),
                new GridColumnInfo<StrategyInfo>(2, Strings.ResourceStr.Broker, "Broker", "Brokers", 
                    ETypeView.TextBlock, ETypeValidationImportance.Error, ETypeEdit.ComboBox, Strategies)
            };
        }

        public void EndEditValue(int row, int col)
        {
            // Rows outside the list are ignored, as in OnHandleChanged.
            if (Strategies.Count > row && row >= 0)
            {
                Strategies[row].ChekAutoFill(col);
            }
        }

        public void OnHandleChanged(int row)
        {
            if (Strategies.Count > row && row >= 0)
            {
                Strategies[row].OnHandleChanged();
            }
        }

        public bool GetHasErrors(bool isCheckApply)
        {
            // True when any row reports errors; with no rows it is false.
            return Strategies.Any(s => s.GetHasErrors(isCheckApply));
        }

        public void ChangeStrategyName(string oldName, string newName)
        {
            _pEditor.ChangeStrategyName(oldName, newName);
        }

        private void Strategies_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; other actions, such as Reset or Replace, attach or
            // detach nothing here.
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.OldItems != null && e.OldItems.Count > 0)
                {
                    foreach (var strategy in e.OldItems.Cast<StrategyInfo>())
                    {
                        // A removed row is reported as renamed to an empty name before its handler
                        // is detached and it is disposed.
                        ChangeStrategyName(strategy.Name, "");
                        strategy.PropertyChanged -= Strategy_PropertyChanged;
                        strategy.Dispose();
                    }
                }
                if (e.NewItems != null && e.NewItems.Count > 0)
                {
                    foreach (var strategy in e.NewItems.Cast<StrategyInfo>())
                    {
                        strategy.SetStrategiesEditor(this);
                        strategy.PropertyChanged += Strategy_PropertyChanged;
                    }
                }
                OnPropertyChanged(() => IsActive);
            }
        }

        private void Strategy_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var strategy = sender as StrategyInfo;
            if (strategy != null && string.Equals(e.PropertyName, GetPropertyName(() => strategy.IsActive)))
            {
                OnPropertyChanged(() => IsActive);
            }
        }

        public void Dispose()
        {
            // The collection handler is detached first, so every row is unhooked and disposed here
            // directly instead of through the removal path and its renames.
            Strategies.CollectionChanged -= Strategies_CollectionChanged;
            foreach(var strategy in Strategies)
            {
                strategy.PropertyChanged -= Strategy_PropertyChanged;
                strategy.Dispose();
            }
            Strategies.Clear();
            Strategies = null;
            _pEditor = null;
        }
    }
}
