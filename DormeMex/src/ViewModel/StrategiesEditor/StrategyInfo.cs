/*
 * Represents one strategy as a three-column grid row: active flag, name and broker. The owning
 * StrategiesEditorVM, assigned through SetStrategiesEditor, is queried for duplicate names and
 * known brokers, but only once the name or broker is non-blank. OnHandleChanged keeps _oldName as
 * the last name that passed validation and reports name changes to the editor through
 * ChangeStrategyName. It holds back an invalid name in _errorName until the next call.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using DormeMex.Interfaces;
using SimplesNET;

namespace DormeMex.ViewModel.StrategiesEditor
{
    /// <summary>Стратегия</summary>
    public class StrategyInfo : Notify, IGridItemAdapter, IDataErrorInfo, IDisposable
    {
        /// <summary>Редактор коллекции</summary>
        public StrategiesEditorVM Editor { get; private set; }

        /// <summary>Признак активности текущей стратегии</summary>
        public bool IsActive { get { return _isActive; } set { _isActive = value; OnPropertyChanged(() => IsActive); } }
        private bool _isActive;

        /// <summary>Имя стратегии</summary>
        public string InitName { get { return _initName; } }
        
        /// <summary>Имя стратегии</summary>
        public string Name { get { return _name; } set { _name = value; OnPropertyChanged(() => Name); } }
        private string _name = "";
        /// <summary>
        /// _oldName holds the last name that passed validation, and _errorName holds a name that
        /// failed. _initName keeps the name given to the constructor and stays null after the
        /// parameterless one.
        /// </summary>
        private string _oldName;
        private string _errorName;
        private readonly string _initName;

        /// <summary>Имя брокера</summary>
        public string Broker { get { return _broker; }
            set
            {
                if (_broker != value)
                {
                    // The flag is true unless both the old and new values are blank. Brokers is
                    // therefore re-raised whenever its filter text may have changed, e.g. "" to
                    // "ABC", but not "" to " ".
                    var beforeIsEmpty = !string.IsNullOrWhiteSpace(_broker) || !string.IsNullOrWhiteSpace(value);
                    _broker = value;
                    OnPropertyChanged(() => Broker);
                    if (beforeIsEmpty)
                        OnPropertyChanged(() => Brokers);
                }
            }
        }
        private string _broker = "";

        /// <summary>Признак расширяемости возможны новые инпуты</summary>
        public bool IsAvaibleExtension { get { return false; } }

        /// <summary>Количество Input'ов сигнала</summary>
        public static int CountColumnsGlobal { get { return 3; } }

        /// <summary>Количество Input'ов сигнала</summary>
        public int CountColumns { get { return CountColumnsGlobal; } }

        /// <summary>Коллекция брокеров</summary>
        public System.Collections.Generic.IEnumerable<string> Brokers { get { return Editor?.GetBrokers(Broker, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.ByWords) ?? new string[0]; } }

        /// <summary>Входы сигнала пусты</summary>
        public bool IsEmpty
        {
            get
            {
                var isEmpty = true;
                // The loop starts at column 1 because column 0 renders as "True" or "False" and is
                // never blank. So emptiness means that both name and broker are blank.
                for (var i = 1; i < CountColumns; i++)
                    if (!string.IsNullOrWhiteSpace(GetStringValue(i)))
                    {
                        isEmpty = false;
                        break;
                    }
                return isEmpty;
            }
        }

        /// <summary>Пустой конструктор</summary>
        public StrategyInfo() { }

        /// <summary>Конструктор с именем стратегии</summary>
        public StrategyInfo(string name) { _initName = _oldName = _name = name; }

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
                // Column names are matched case-insensitively. Columns other than Name and Broker
                // report no error.
                if (string.Equals(columnName, GetPropertyName(() => Name), StringComparison.InvariantCultureIgnoreCase))
                    GetHasErrorName(out error);
                else if (string.Equals(columnName, GetPropertyName(() => Broker), StringComparison.InvariantCultureIgnoreCase))
                    GetHasErrorBroker(out error);
                return error;
            }
        }

        /// <summary>Наличие ошибки в имени</summary>
        private bool GetHasErrorName(out string error, bool? isEmpty = null)
        {
            error = string.Empty;
            if (!isEmpty.HasValue) isEmpty = IsEmpty;
            if (!isEmpty.Value)
            {
                // More than one full, case-insensitive match counts as a duplicate, so a single
                // match is accepted. Take(2) stops after the second hit. Editor must be set before
                // a non-empty row is validated.
                if (string.IsNullOrWhiteSpace(_name))
                    error = _errorEmpty;
                else if (Editor.GetStrategies(_name, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Full).Take(2).ToArray().Length > 1)
                    error = "Имя стратегии должно быть уникальным";
            }
            return !string.IsNullOrWhiteSpace(error);
        }

        /// <summary>Наличие ошибки в имени брокера</summary>
        private bool GetHasErrorBroker(out string error, bool? isEmpty = null)
        {
            error = string.Empty;
            if (!isEmpty.HasValue) isEmpty = IsEmpty;
            if (!isEmpty.Value)
            {
                // The broker must be non-blank and match exactly one broker known to the editor.
                // Zero matches and several full matches both give the not-found error.
                if (string.IsNullOrWhiteSpace(_broker))
                    error = _errorEmpty;
                else if (Editor.GetBrokers(_broker, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Full).Take(2).ToArray().Length != 1)
                    error = "Брокер не найдена";
            }
            return !string.IsNullOrWhiteSpace(error);
        }

        /// <summary>Наличие ошибки в ячейках объекта</summary>
        /// <param name="isCheckApply">Проверить на применение</param>
        public bool GetHasErrors(bool isCheckApply)
        {
            string error;
            bool isEmpty = IsEmpty;
            var hasError = GetHasErrorName(out error, isEmpty);
            // The broker is checked only when the name passed, so at most one error is found.
            if (!hasError) hasError = GetHasErrorBroker(out error, isEmpty);
            return hasError;
        }

        /// <summary>Установить редактор коллекции</summary>
        public void SetStrategiesEditor(StrategiesEditorVM editor) { Editor = editor; }

        /// <summary>Получить строковое значение в указанной ячейке</summary>
        /// <param name="index">Индекс ячейки</param>
        public string GetStringValue(int index)
        {
            switch (index)
            {
                case 0: return IsActive.ToString();
                case 1: return Name;
                case 2: return Broker;
                default: throw new IndexOutOfRangeException();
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
                // Parses straight into the backing field, so no notification is raised here. An
                // unparsable string leaves the flag false and returns false. Only this column can
                // make the result true.
                case 0: result = bool.TryParse(sValue, out _isActive); break;
                case 1: Name = sValue; break;
                case 2: Broker = sValue; break;
                default: throw new IndexOutOfRangeException();
            }
            return result;
        }

        /// <summary>Проверить при внешнем изменении заполнение таблицы</summary>
        public void ChekAutoFill(int index)
        {
            // Only indices 0 to 2 are accepted. Beyond that the index is not used, and every valid
            // column triggers the same full refresh.
            if (index < 0 || index > 2) throw new IndexOutOfRangeException();

            OnHandleChanged();
        }

        /// <summary>Отработать изменение значения</summary>
        public void OnHandleChanged()
        {
            OnPropertyChanged(() => IsActive);
            if (!string.IsNullOrWhiteSpace(_errorName))
            {
                // A name rejected on the previous call is first withdrawn by reporting it with a
                // blank new name, and is then forgotten.
                Editor?.ChangeStrategyName(_errorName, string.Empty);
                _errorName = string.Empty;
            }
            // The comparison is ordinal, so a case-only change also counts as a rename.
            if (!string.Equals(_name , _oldName))
            {
                string error;
                var hasError = GetHasErrorName(out error, IsEmpty);
                if (!hasError)
                {
                    // A valid new name is reported as a rename and then committed. With _oldName
                    // "A" and _name "B", this calls ChangeStrategyName("A", "B"), and _oldName
                    // becomes "B".
                    Editor?.ChangeStrategyName(_oldName, _name);
                    _oldName = _name;
                }
                else
                {
                    // An invalid name is not committed. It is stored in _errorName and announced
                    // only as a new name, and the old name is reported with a blank replacement.
                    // _oldName keeps its value, so a later valid edit renames from it.
                    _errorName = _name;
                    if (!string.IsNullOrWhiteSpace(_name)) Editor?.ChangeStrategyName(string.Empty, _name);
                    if (!string.IsNullOrWhiteSpace(_oldName)) Editor?.ChangeStrategyName(_oldName, string.Empty);
                }
            }
            else if (!string.IsNullOrWhiteSpace(_name)) Editor?.ChangeStrategyName(string.Empty, _name);
            
            // Raising Name and Broker after the editor calls makes bound cells re-read their
            // values and revalidate.
            OnPropertyChanged(() => Name);
            OnPropertyChanged(() => Broker);
        }

        /// <summary>Очистить</summary>
        public void Dispose()
        {
            // Only the editor link is dropped, and the row keeps its values.
            Editor = null;
        }

        private static string _errorEmpty = "Значение не указано";

        #endregion
    }
}
