/*
 * Represents one signal as a grid row. Column 0 is the active flag, 1 the strategy name and 2 the
 * signal name, and every later pair of columns maps onto the Name and Value of one InputInfo in
 * the private input list. The owning SignalsEditorVM assigns itself through SetStrategiesEditor,
 * and strategy validation then queries it. Errors are reported only once at least one input has a
 * non-blank cell. Inputs are created on demand by SetValue, and the collection handler links each
 * added input back to this signal.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Specialized;
using DormeMex.Interfaces;
using SimplesNET;

namespace DormeMex.ViewModel.SignalsEditor
{
    /// <summary>Сигнал</summary>
    public class SignalInfo : Notify, IGridItemAdapter, IDataErrorInfo, IDisposable
    {
        /// <summary>Редактор коллекции</summary>
        public SignalsEditorVM Editor { get; private set; }

        /// <summary>Признак активности текущего сигнала</summary>
        public bool IsActive { get { return _isActive; } set { _isActive = value; OnPropertyChanged(() => IsActive); } }
        private bool _isActive;

        /// <summary>Имя стратегии</summary>
        public string StrategyName { get { return _strategyName; } set { _strategyName = value; OnPropertyChanged(() => StrategyName); } }
        private string _strategyName = "";

        /// <summary>Имя сигнала</summary>
        public string Signal { get { return _signal; } set { _signal = value; OnPropertyChanged(() => Signal); } }
        private string _signal = "";

        /// <summary>Инпуты сигнала</summary>
        private ObservableCollection<InputInfo> _inputs { get; set; }

        /// <summary>Признак расширяемости возможны новые инпуты</summary>
        public bool IsAvaibleExtension { get { return true; } }

        /// <summary>Количество Input'ов сигнала</summary>
        public int CountColumns { get { return _inputs.Sum(i => i.CountColumns) + 3; } }

        /// <summary>Максимум количество Input'ов сигнала</summary>
        public int MaxCountColumns { get { return 100; } }

        /// <summary>Пустой конструктор</summary>
        public SignalInfo()
        {
            // Created here so the column and cell methods can use it from the start. The handler
            // attached next links inputs added later back to this signal.
            _inputs = new ObservableCollection<InputInfo>();
            _inputs.CollectionChanged += Inputs_CollectionChanged;
        }

        #region ..EditValue..

        /// <summary>Checks for validity of the entire object's state: returns string.Empty for valid.</summary>
        public string Error { get { return string.Empty; } }

        /// <summary>Checks for errors on a per-property basis: returns string.Empty for a valid property state.</summary>
        /// <param name="columnName">The name of the property/column</param>
        public string this[string columnName]
        {
            get
            {
                var error = string.Empty;
                // Column names are matched case-insensitively against the property names. Any
                // other column, including every input cell, yields an empty string, meaning no
                // error.
                if (string.Equals(columnName, GetPropertyName(() => StrategyName), StringComparison.InvariantCultureIgnoreCase))
                    GetHasErrorStrategyName(out error);
                else if (string.Equals(columnName, GetPropertyName(() => Signal), StringComparison.InvariantCultureIgnoreCase))
                    GetHasErrorSignal(out error);
                return error;
            }
        }

        /// <summary>Наличие ошибки в имени стратегии</summary>
        private bool GetHasErrorStrategyName(out string error, bool? isEmpty = null)
        {
            error = string.Empty;
            // Without a precomputed flag, the row counts as empty when no input has a non-blank
            // Name or Value. In that case a blank or unknown strategy is not an error.
            if (!isEmpty.HasValue) isEmpty = !_inputs.Where(i => !i.IsEmpty).Any();
            if (!isEmpty.Value)
            {
                // The strategy name must be non-blank and match exactly one of the editor's
                // strategies in full, case-insensitive comparison. Take(2) stops after a second
                // hit, so both zero and several matches give the not-found error. Editor must
                // already be set, which SignalsEditorVM does when the signal is added to its
                // collection.
                if (string.IsNullOrWhiteSpace(_strategyName))
                    error = _errorEmpty;
                else if (Editor.GetStrategies(_strategyName, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Full).Take(2).ToArray().Length != 1)
                    error = "Стратегия не найдена";
            }
            return !string.IsNullOrWhiteSpace(error);
        }

        /// <summary>Наличие ошибки в значении сигнала</summary>
        private bool GetHasErrorSignal(out string error, bool? isEmpty = null)
        {
            error = string.Empty;
            if (!isEmpty.HasValue) isEmpty = !_inputs.Where(i => !i.IsEmpty).Any();
            if (!isEmpty.Value)
            {
                if (string.IsNullOrWhiteSpace(_signal))
                    error = _errorEmpty;
            }
            return !string.IsNullOrWhiteSpace(error);
        }

        /// <summary>Наличие ошибки в ячейках объекта</summary>
        /// <param name="isCheckApply">Проверить на применение</param>
        public bool GetHasErrors(bool isCheckApply)
        {
            // Emptiness is computed once and shared by both checks instead of being recomputed for
            // each field.
            var isEmpty = !_inputs.Where(i => !i.IsEmpty).Any();
            string error;
            var hasError = GetHasErrorStrategyName(out error, isEmpty);
            // The signal name is checked only when the strategy name passed, so at most one error
            // is found.
            if (!hasError) hasError = GetHasErrorSignal(out error, isEmpty);
            return hasError;
        }

        /// <summary>Установить редактор коллекции</summary>
        public void SetStrategiesEditor(SignalsEditorVM editor) { Editor = editor; }

        /// <summary>Получить строковое значение в указанной ячейке</summary>
        /// <param name="index">Индекс ячейки</param>
        public string GetStringValue(int index)
        {
            switch (index)
            {
                // Renders "True" or "False", the same text that bool.TryParse accepts in SetValue.
                case 0: return IsActive.ToString();
                case 1: return StrategyName;
                case 2: return Signal;
                default:
                    // Any index from 3 up to MaxCountColumns - 1 addresses an input cell, even
                    // past the current inputs. Only values outside 0..99 throw.
                    if(index < 0 || index >= MaxCountColumns) throw new IndexOutOfRangeException();
                    var t = index - 3;
                    // Each input spans CountColumnsGlobal (2) columns. Index 6 gives t = 3 and
                    // input 1, and t % 2 = 1 selects its Value. Index 5 gives t = 2, input 1 and
                    // its Name.
                    var ind = (int)Math.Floor(t / (double)InputInfo.CountColumnsGlobal);
                    // A cell of an input that does not exist yet reads as an empty string rather
                    // than throwing.
                    return _inputs.Count <= ind ? "" : _inputs[ind].GetStringValue((t % InputInfo.CountColumnsGlobal == 0) ? 0 : 1);
            }
        }

        /// <summary>Установить строковое значение в указанной ячейке</summary>
        /// <param name="index">Индекс ячейки</param>
        /// <param name="sValue">Строковое значение в ячейке</param>
        public bool SetValue(int index, string sValue)
        {
            var result = false;
            switch (index)
            {
                // TryParse writes straight into the backing field, so the notification is raised
                // by hand. An unparsable string sets the flag to false and returns false.
                case 0: result = bool.TryParse(sValue, out _isActive); OnPropertyChanged(() => IsActive); break;
                case 1: StrategyName = sValue; break;
                case 2: Signal = sValue; break;
                default:
                    if (index < 0 || index >= MaxCountColumns) throw new IndexOutOfRangeException();
                    var t = index - 3;
                    var ind = (int)Math.Floor(t / (double)InputInfo.CountColumnsGlobal);
                    while(_inputs.Count <= ind) _inputs.Add(new InputInfo());
                    // InputInfo.SetValue returns false for both of its cells, so only a successful
                    // parse of column 0 makes this method return true.
                    result = _inputs[ind].SetValue((t % InputInfo.CountColumnsGlobal == 0) ? 0 : 1, sValue);
                    break;
            }
            return result;
        }

        /// <summary>Отработать изменение значения</summary>
        public void OnHandleChanged()
        {
            OnPropertyChanged(() => IsActive);
            OnPropertyChanged(() => StrategyName);
            OnPropertyChanged(() => Signal);
            // Re-raising every cell and each input makes bound views re-read the values and rerun
            // IDataErrorInfo validation.
            _inputs.ForEach(item => item.OnHandleChanged());
        }

        /// <summary>Отработать добавление/удаление входа</summary>
        private void Inputs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled. Other actions attach and detach nothing.
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.OldItems != null && e.OldItems.Count > 0)
                    foreach (InputInfo sg in e.OldItems)
                    {
                        sg.PropertyChanged -= Input_PropertyChanged;
                        // A removed input is unhooked and disposed, which drops its reference back
                        // to this signal.
                        sg.Dispose();
                    }
                if (e.NewItems != null && e.NewItems.Count > 0)
                    foreach (InputInfo sg in e.NewItems)
                    {
                        sg.SetSignalInfo(this);
                        sg.PropertyChanged += Input_PropertyChanged;
                    }
            }
        }

        /// <summary>Отработать изменение свойства в входе</summary>
        private void Input_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>Очистить</summary>
        public void Dispose()
        {
            // The handler is detached before Clear, and each input is unhooked and disposed
            // explicitly instead. Afterwards _inputs and Editor are null, so the instance is not
            // usable.
            _inputs.CollectionChanged -= Inputs_CollectionChanged;
            foreach (var item in _inputs)
            {
                item.PropertyChanged -= Input_PropertyChanged;
                item.Dispose();
            }
            _inputs.Clear();
            _inputs = null;
            Editor = null;
        }

        private static string _errorEmpty = "Значение не указано";

        #endregion
    }
}
