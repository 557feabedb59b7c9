/*
 * Holds the grid's collection of SignalInfo rows, seeded with two sample signals, and links each
 * row back to itself so the rows can look up strategy names. Those names come from the portfolio
 * editor's strategies editor, and any change to that collection re-raises Strategies for bound
 * views. ChangeStrategyName carries a strategy rename over to the signals that use it and
 * refreshes their validation. Dispose reverses the subscriptions made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Collections.Specialized;
using System.Linq;
using DormeMex.Helper;
using DormeMex.Interfaces;
using SimplesNET;

namespace DormeMex.ViewModel.SignalsEditor
{
    /// <summary>Редактор коллекции сигналов</summary>
    public class SignalsEditorVM : Notify, IEditor<SignalInfo>, IEditor, IDisposable
    {
        /// <summary>Редактор портфеля</summary>
        public PortfolioEditorVM PEditor { get; private set; }

        /// <summary>Редактор</summary>
        public StrategiesEditor.StrategiesEditorVM StrategiesContext { get { return PEditor == null ? null : PEditor.StrategiesEditor; } }

        /// <summary>Коллекция сигналов</summary>
        public ObservableCollection<SignalInfo> Signals { get; private set; }

        /// <summary>Коллекция всех сигналов</summary>
        public ObservableCollection<SignalInfo> Items { get { return Signals; } }

        /// <summary>Событие проверки колличества активных сигналов</summary>
        public event GridColumnInfoEventHandler GridColumnInfoEvent;

        /// <summary>Коллекция имен стратегий</summary>
        public IEnumerable<string> Strategies { get { return StrategiesContext == null ? new string[0] : StrategiesContext.Strategies.Select(s => s.Name); } }

        /// <summary>Конструктор</summary>
        /// <param name="pEditor">Редактор портфеля</param>
        public SignalsEditorVM(PortfolioEditorVM pEditor)
        {
            // The collection initializer adds both rows before any handler is attached, hence the
            // explicit handler call below.
            Signals = new ObservableCollection<SignalInfo>
            {
                new SignalInfo(){ IsActive = true, StrategyName = "Strategy 1", Signal = "Channel Breakout LE"},
                new SignalInfo(){ StrategyName = "Strategy 1", Signal = "Channel Breakout SE"}
            };
            Signals.CollectionChanged += Signals_CollectionChanged;
            // Replaying the initial rows as one Add event gives them the editor back-reference and
            // the property subscription they would otherwise miss.
            Signals_CollectionChanged(Signals, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, Signals));

            PEditor = pEditor;
            // PEditor is set first because StrategiesContext reads through it. pEditor and its
            // StrategiesEditor must be non-null here, or this line throws.
            StrategiesContext.Strategies.CollectionChanged += Strategies_CollectionChanged;
        }

        /// <summary>Получить коллекцию стратегий</summary>
        public IEnumerable<string> GetStrategies(string findValue, StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType containsType = StringUtils.EStringContainsType.ByWords) { return Strategies.WhereContains(findValue, true, stringComparison, containsType); }

        /// <summary> Проверить колличество активных сигналов</summary>
        public void CheckChangeCountActiveSignals()
        {
            if(GridColumnInfoEvent != null) GridColumnInfoEvent();
        }

        /// <summary> Получить описание колонок</summary>
        public GridColumnInfo<SignalInfo>[] GetColumns()
        {
            // No column descriptions are built, so the returned array is empty.
            var columns = new List<GridColumnInfo<SignalInfo>>();
            return columns.ToArray();
        }

        /// <summary> Закончить редактирование</summary>
        public void EndEditValue(int row, int col) { }

        /// <summary>Изменить значение</summary>
        /// <param name="row">Строка</param>
        public void OnHandleChanged(int row) { if (Signals.Count > row && row >= 0) Signals[row].OnHandleChanged(); }

        /// <summary>Наличие ошибки в ячейках</summary>
        /// <param name="isCheckApply">Проверить на применение</param>
        public bool GetHasErrors(bool isCheckApply) { return Signals.Any(s => s.GetHasErrors(isCheckApply)); }

        /// <summary> Изменить имя стратегии</summary>
        public void ChangeStrategyName(string oldName, string newName)
        {
            // A blank old name skips the rename step, so a call such as ("", name) only refreshes
            // the rows already using name.
            if (!string.IsNullOrWhiteSpace(oldName))
            {
                // Matching uses case-sensitive ordinal equality, unlike the case-insensitive
                // validation in SignalInfo. ToArray snapshots the rows before they are modified.
                var signals = Signals.Where(i => string.Equals(i.StrategyName, oldName)).ToArray();
                if (signals.Any())
                {
                    // With a new name the rows are renamed, which raises StrategyName changes.
                    // With a blank one they keep the old name and are only re-notified, so their
                    // validation can reflect the missing strategy. Example: ("Strategy 1", "S2")
                    // renames both seeded rows to "S2".
                    if (!string.IsNullOrWhiteSpace(newName))
                        signals.ForEach(i => i.StrategyName = newName);
                    else signals.ForEach(i => i.OnHandleChanged());
                }
            }
            // Every row that now uses newName is then refreshed, including rows just renamed and
            // rows whose previously unknown name now matches.
            if (!string.IsNullOrWhiteSpace(newName))
                Signals.Where(i => string.Equals(i.StrategyName, newName)).ToArray().ForEach(i => i.OnHandleChanged());
        }

        /// <summary>Отработать добавление/удаление сигналов в коллекции</summary>
        private void Signals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removed rows are unhooked and disposed, and added rows get this editor and the
            // property subscription. Actions other than Add and Remove are ignored.
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.OldItems != null && e.OldItems.Count > 0)
                    foreach (SignalInfo sg in e.OldItems)
                    {
                        sg.PropertyChanged -= Signal_PropertyChanged;
                        sg.Dispose();
                    }
                if (e.NewItems != null && e.NewItems.Count > 0)
                    foreach (SignalInfo sg in e.NewItems)
                    {
                        sg.SetStrategiesEditor(this);
                        sg.PropertyChanged += Signal_PropertyChanged;
                    }
            }
        }

        /// <summary>Отработать изменение свойства сигнала</summary>
        private void Signal_PropertyChanged(object sender, PropertyChangedEventArgs e) { }

        /// <summary>Отработать изменение коллекции стратегий</summary>
        private void Strategies_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) { OnPropertyChanged(() => Strategies); }

        /// <summary> Очистить</summary>
        public void Dispose()
        {
            // The strategies subscription is removed first, while PEditor, which StrategiesContext
            // needs, is still set. The collection handler is detached before Clear, and each row
            // is unhooked and disposed explicitly.
            StrategiesContext.Strategies.CollectionChanged -= Strategies_CollectionChanged;
            Signals.CollectionChanged -= Signals_CollectionChanged;
            foreach (var item in Signals)
            {
                item.PropertyChanged -= Signal_PropertyChanged;
                item.Dispose();
            }
            Signals.Clear();
            Signals = null;
            PEditor = null;
        }
    }
}
