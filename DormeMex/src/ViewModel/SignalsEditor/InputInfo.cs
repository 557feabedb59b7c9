using System;
using System.ComponentModel;
using System.Linq.Expressions;
using DormeMex.Interfaces;
using SimplesNET;

namespace DormeMex.ViewModel.SignalsEditor
{
    /// <summary>Входа сигнала</summary>
    public class InputInfo : Notify, IGridItemAdapter, IDataErrorInfo, IDisposable
    {
        /// <summary>Сигнал, для которого опрошен вход</summary>
        public SignalInfo Signal { get; private set; }

        /// <summary>Имя входа</summary>
        public string Name { get { return _name; } set { _name = value; OnPropertyChanged(() => Name); } }
        /// <summary>
        /// Name and value start as empty strings so the emptiness and error checks never see null
        /// from a fresh input.
        /// </summary>
        private string _name = "";

        /// <summary>Значение для входа</summary>
        public string Value { get { return _value; } set { _value = value; OnPropertyChanged(() => Value); } }
        private string _value = "";

        /// <summary>Признак расширяемости возможны новые инпуты</summary>
        public bool IsAvaibleExtension { get { return false; } }

        /// <summary>Количество Input'ов сигнала</summary>
        public static int CountColumnsGlobal { get { return 2; } }

        /// <summary>Количество Input'ов сигнала</summary>
        public int CountColumns { get { return CountColumnsGlobal; } }

        /// <summary>Максимум количество Input'ов сигнала</summary>
        public int MaxCountColumns { get { return CountColumns; } }

        /// <summary>Входы сигнала пусты</summary>
        public bool IsEmpty
        {
            get
            {
                var isEmpty = true;
                // Unlike a strategy, every column of an input counts, so an input is empty only
                // when both its name and value are blank.
                for (var i = 0; i < CountColumns; i++)
                    if(!string.IsNullOrWhiteSpace(GetStringValue(i)))
                    {
                        isEmpty = false;
                        break;
                    }
                return isEmpty;
            }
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
                if (string.Equals(columnName, GetPropertyName(() => Name), StringComparison.InvariantCultureIgnoreCase))
                    GetHasErrorName(out error);
                else if (string.Equals(columnName, GetPropertyName(() => Value), StringComparison.InvariantCultureIgnoreCase))
                    GetHasErrorValue(out error);
                return error;
            }
        }

        /// <summary>Наличие ошибки в имени</summary>
        private bool GetHasErrorName(out string error, bool? isEmpty = null)
        {
            error = string.Empty;
            if (!isEmpty.HasValue) isEmpty = IsEmpty;
            // Blank inputs raise no errors, so trailing empty input pairs in a signal's row stay
            // valid.
            if (!isEmpty.Value)
            {
                if (string.IsNullOrWhiteSpace(_name))
                    error = _errorEmpty;
            }
            return !string.IsNullOrWhiteSpace(error);
        }

        /// <summary>Наличие ошибки в значении</summary>
        private bool GetHasErrorValue(out string error, bool? isEmpty = null)
        {
            error = string.Empty;
            if (!isEmpty.HasValue) isEmpty = IsEmpty;
            if (!isEmpty.Value)
            {
                if (string.IsNullOrWhiteSpace(_value))
                    error = _errorEmpty;
            }
            return !string.IsNullOrWhiteSpace(error);
        }

        /// <summary>Наличие ошибки в ячейках объекта</summary>
        /// <param name="isCheckApply">Проверить на применение</param>
        public bool GetHasErrors(bool isCheckApply)
        {
            string error;
            bool isEmpty = IsEmpty;
            // The name error, when present, hides the value check; only the first failing cell
            // decides the result.
            var hasError = GetHasErrorName(out error, isEmpty);
            if (!hasError) hasError = GetHasErrorValue(out error, isEmpty);
            return hasError;
        }

        /// <summary>Установить сигнал</summary>
        public void SetSignalInfo(SignalInfo signal) { Signal = signal; }

        /// <summary>Получить строковое значение в указанной ячейке</summary>
        /// <param name="index">Индекс ячейки</param>
        public string GetStringValue(int index)
        {
            switch (index)
            {
                case 0: return Name;
                case 1: return Value;
                default: throw new IndexOutOfRangeException();
            }
        }

        /// <summary>Установить строковое значение в указанной ячейке</summary>
        /// <param name="index">Индекс ячейки</param>
        /// <param name="sValue">Строковое значение в ячейке</param>
        public bool SetValue(int index, string sValue)
        {
            // Always returns false: text fields have nothing to parse, so the caller gets no
            // success flag from an input.
            var result = false;
            switch (index)
            {
                case 0: Name = sValue; break;
                case 1: Value = sValue; break;
                default: throw new IndexOutOfRangeException();
            }
            return result;
        }

        /// <summary>Отработать изменение значения</summary>
        public void OnHandleChanged()
        {
            // Re-raising both properties makes the grid query the error indexer again for each
            // cell.
            OnPropertyChanged(() => Name);
            OnPropertyChanged(() => Value);
        }

        /// <summary>Очистить</summary>
        public void Dispose()
        {
            Signal = null;
        }

        private static string _errorEmpty = "Значение не указано";

        #endregion
    }
}
