/*
 * A grid row view model that pairs a strategy name, held in column 0, with a fixed array of
 * instrument helpers whose cells follow it. The constructor creates all helpers, links each back
 * to this row and subscribes to their change events; the params constructor then copies values
 * into them as strings. Grid calls turn a flat column index into a helper slot and a local column.
 * Validation through IDataErrorInfo and GetHasErrors checks the strategy name against the attached
 * editor's strategy list, and only when some instrument is non-empty. SetInstrumentsEditor
 * attaches the editor, and Dispose unhooks and disposes the helpers.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.Generic;

using SimplesNET;
using DormeMex.Interfaces;

namespace DormeMex.ViewModel.InstrumentsEditor
{

    public class InstrumentInfo : Notify, IGridItemAdapter, IDataErrorInfo, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Error text used when instruments are filled but the strategy name is blank.
        /// </summary>
        static string _errorEmpty= "Значение не указано";

        string _strategyName = "";

        /// <summary>
        /// Every slot gets a helper here, so indexers and grid methods never see a null slot before
        /// Dispose.
        /// </summary>
        public InstrumentInfo()
        {
            _iInstruments = new InstrumentHelperInfo[MaxInstruments];

            for (int i = 0; i < MaxInstruments; i++)
            {
                _iInstruments[i] = new InstrumentHelperInfo();
                _iInstruments[i].SetInstrumentInfo(this);
                _iInstruments[i].PropertyChanged += InstrumentHelper_PropertyChanged;
            }
        }

        /// <summary>
        /// Copies each source helper cell by cell through its string value. A null entry is skipped
        /// but still uses up a slot, so (a, null, b) fills slots 0 and 2, and entries past
        /// MaxInstruments are ignored.
        /// </summary>
        public InstrumentInfo(params InstrumentHelperInfo[] instrumentHepler):this()
        {
            if (instrumentHepler != null)
            {
                int i = 0;
                foreach (var instrumentHepl in instrumentHepler)
                {
                    if (instrumentHepl != null)
                    {
                        for (int j = 0; j < instrumentHepl.CountColumns; j++)
                        {
                            _iInstruments[i].SetValue(j, instrumentHepl.GetStringValue(j));
                        }
                    }
                    i++;
                    if (i >= _iInstruments.Length)
                    {
                        break;
                    }
                }
            }
        }

        #endregion Constructors

        #region Public properties
        public bool IsAvaibleExtension=>true;

        /// <summary>Общее количество столбцов </summary>
        public int CountColumns => _iInstruments.Sum(s => s.CountColumns) + 1;

        public InstrumentsEditorVM Editor { get; private set; }

        #region strategyInfo
        public string StrategyName
        {
            get
            {
                return _strategyName;
            }
            set
            {
                if (_strategyName != value)
                {
                    // False only when both the old and new names are blank (for example "" to "
                    // "), in which case the filtered Strategies list is not re-announced.
                    var bVal = (!string.IsNullOrWhiteSpace(_strategyName) || !string.IsNullOrWhiteSpace(value));
                    _strategyName = value;
                    OnPropertyChanged(() => StrategyName);
                    if (bVal)
                    {
                        OnPropertyChanged(() => Strategies);
                    }
                }
            }
        }
        /// <summary>
        /// Lists the editor's strategies filtered by the current name, ignoring case; the list is
        /// empty when no editor is attached.
        /// </summary>
        public IEnumerable<string> Strategies => Editor?.GetStrategies(StrategyName, StringComparison.InvariantCultureIgnoreCase) ?? new string[0];

        #endregion strategyInfo

        InstrumentHelperInfo[] _iInstruments { get; set; }

        /// <summary>
        /// Counts up to the last non-empty helper, so gaps are included: with slots 0 and 3 filled
        /// the result is 4. With nothing filled it returns 1, not 0.
        /// </summary>
        public int CountActiveInstruments
        {
            get
            {
                var tInstr = _iInstruments.Where(i => !i.IsEmpty).ToArray();
                if (tInstr.Any())
                {
                    return _iInstruments.IndexOf(tInstr.Last()) + 1;
                }
                return 1;
            }
        }

        public static int MaxInstruments => 10;

        public bool IsEmpty => _iInstruments.All(i => i.IsEmpty);
        #endregion Public properties

        #region Indexers

        /// <summary>
        /// An index outside the array gives null instead of throwing.
        /// </summary>
        public InstrumentHelperInfo this[int instrumentIdx]
        {
            get
            {
                if (instrumentIdx >= 0 && instrumentIdx < _iInstruments.Length)
                {
                    return _iInstruments[instrumentIdx];
                }
                return null;
            }
        }

        #endregion Indexers

        #region Other    
        #region IDataErrorInfo
        public string Error
        {
            get{ return string.Empty;}
        }

        /// <summary>
        /// Only the StrategyName column is validated; any other column name yields an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = string.Empty;
                if (string.Equals(columnName, GetPropertyName(() => StrategyName), StringComparison.InvariantCultureIgnoreCase))
                {
                    GetHasErrorStrategyName(out error);
                }
               return error;
            }
        }
        #endregion IDataErrorInfo

        /// <summary>
        /// The caller may pass isEmpty to skip rescanning the helpers. A filled row needs a name
        /// that matches exactly one strategy in the editor's Contains search. Take(2) stops after a
        /// second match, and zero or several matches give the not-found message. With no editor the
        /// list is empty, so any non-blank name fails.
        /// </summary>
        private bool GetHasErrorStrategyName(out string error, bool? isEmpty = null)
        {
            error = string.Empty;
            if (!isEmpty.HasValue)
            {
                isEmpty = !_iInstruments.Where(i => !i.IsEmpty).Any();
            }
            if (!isEmpty.Value)
            {
                if (string.IsNullOrWhiteSpace(_strategyName))
                {
                    error = _errorEmpty;
                }
                else if ((Editor?.GetStrategies(_strategyName, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Contains) ?? new string[0])
                    .Take(2).ToArray().Length != 1)
                {
                    error = "Стратегия не найдена";
                }
            }
            return !string.IsNullOrWhiteSpace(error);
        }

        /// <summary>
        /// The strategy name is checked first. Helpers are checked only when the name is valid, the
        /// row is non-empty and isCheckApply is set. Empty helpers are never checked, and the loop
        /// stops at the first helper that reports errors.
        /// </summary>
        public bool GetHasErrors(bool isCheckApply)
        {
            string error;
            var actInstr = _iInstruments.Where(i => !i.IsEmpty).ToArray();
            var isEmpty = !actInstr.Any();
            bool bVal = GetHasErrorStrategyName(out error, isEmpty);
            if (!bVal && !isEmpty && isCheckApply)
            {
                foreach (var instrumentHelper in actInstr)
                {
                    bVal = instrumentHelper.GetHasErrors(isCheckApply);
                    if (bVal)
                    {
                        break;
                    }
                }
            }
            
            return bVal;
        }
        /// <summary>
        /// Получить индекс хелпера
        /// </summary>
        public int GetIndex(InstrumentHelperInfo instrumentHelper)
        {
            // Null gives -1 without searching the array.
            if (instrumentHelper == null)
            {
                return -1;
            }
            return _iInstruments.IndexOf(instrumentHelper);
        }

        /// <summary>Обработка события изменения характеристик инструмента , для случаев когда меняется через код
        /// </summary>
        public void OnHandleChanged()
        {
            OnHandleChanged(true);
        }

        /// <summary>
        /// Raising StrategyName makes bindings re-read the name and its validation error; with
        /// isHandleChild each helper refreshes too.
        /// </summary>
        public void OnHandleChanged(bool isHandleChild)
        {
            OnPropertyChanged(() => StrategyName);
            if (isHandleChild)
            {
                _iInstruments.ForEach(item => item.OnHandleChanged());
            }
        }

        /// <summary>
        /// Does nothing when no editor is attached.
        /// </summary>
        public void CheckChangeCountActiveInstruments()
        {
            if (Editor != null)
            {
                Editor.CheckChangeCountActiveInstruments();
            }
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old editor to the new one. Passing the
        /// same editor changes nothing, so the handler is never added twice, and passing null just
        /// detaches.
        /// </summary>
        public void SetInstrumentsEditor(InstrumentsEditorVM editor)
        {
            if (Editor != editor)
            {
                if (Editor != null)
                {
                    Editor.PropertyChanged -= Editor_PropertyChanged;
                }
                Editor = editor;
                if (Editor != null)
                {
                    Editor.PropertyChanged += Editor_PropertyChanged;
                }
            }
        }
        #endregion Other

        #region columngrid

        /// <summary>
        /// Index 0 is returned before the range check. Otherwise, with CountColumnsGlobal = 5,
        /// index 12 gives tInd 11 and slot 2; the loop reduces 11 to 6 to 1, so local column 1 of
        /// helper 2 is read. The loop works out tInd modulo CountColumnsGlobal.
        /// </summary>
        public string GetStringValue(int index)
        {
            if (index == 0)
            {
                return StrategyName;
            }
            else
            {
                if (index < 0 || index >= CountColumns)
                {
                    throw new IndexOutOfRangeException();
                }
                int tInd = index - 1;
                var i = (int)Math.Floor((double)tInd / InstrumentHelperInfo.CountColumnsGlobal);

                while (tInd > InstrumentHelperInfo.CountColumnsGlobal - 1)
                {
                    tInd -= InstrumentHelperInfo.CountColumnsGlobal;
                }

                return _iInstruments[i].GetStringValue(tInd);
            }
        }

        /// <summary>
        /// Uses the same index mapping as GetStringValue. The result comes from the helper; writing
        /// the strategy name column always returns false.
        /// </summary>
        public bool SetValue(int index, string sValue)
        {
            bool needChangeCellStyle = false;
            if (index == 0)
            {
                StrategyName = sValue;
            }
            else
            {
                if (index < 0 || index >= CountColumns)
                {
                    throw new IndexOutOfRangeException();
                }
                else
                {
                    int tInd = index - 1;
                    var i = (int)Math.Floor((double)tInd / InstrumentHelperInfo.CountColumnsGlobal);

                    while (tInd > InstrumentHelperInfo.CountColumnsGlobal - 1)
                    {
                        tInd -= InstrumentHelperInfo.CountColumnsGlobal;
                    }

                    needChangeCellStyle = _iInstruments[i].SetValue(tInd, sValue);
                }
            }
            return needChangeCellStyle;

        }

        /// <summary>
        /// Column 0 has no auto-fill. Other columns are mapped like GetStringValue and passed to
        /// that helper's ChekAutoFill.
        /// </summary>
        public void ChekAutoFill(int index)
        {
            if (index != 0)
            {
                if (index < 0 || index >= CountColumns)
                {
                    throw new IndexOutOfRangeException();
                }
                else
                {
                    int tInd = index - 1;
                    var i = (int)Math.Floor((double)tInd / InstrumentHelperInfo.CountColumnsGlobal);

                    while (tInd > InstrumentHelperInfo.CountColumnsGlobal - 1)
                    {
                        tInd -= InstrumentHelperInfo.CountColumnsGlobal;
                    }
                    _iInstruments[i].ChekAutoFill(tInd);
                }
            }
        }

        #endregion columngrid

        #region EventManager
        /// <summary>
        /// Empty body, so helper changes have no effect here; the constructor still subscribes it
        /// and Dispose removes it.
        /// </summary>
        void InstrumentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Empty body; SetInstrumentsEditor and Dispose keep its subscription paired with the
        /// current editor.
        /// </summary>
        void Editor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #endregion EventManager

        #region IDisposable
        /// <summary>
        /// Sets the helper array to null, so the row must not be used afterwards: members that read
        /// the array, including a second Dispose, would fail.
        /// </summary>
        public void Dispose()
        {
            foreach (var instrumentHelper in _iInstruments)
            {
                instrumentHelper.PropertyChanged -= InstrumentHelper_PropertyChanged;
                instrumentHelper.Dispose();
            }
            _iInstruments = null;
            if (Editor != null)
            {
                Editor.PropertyChanged -= Editor_PropertyChanged;
                Editor = null;
            }
        }

        #endregion IDisposable
    }
}
