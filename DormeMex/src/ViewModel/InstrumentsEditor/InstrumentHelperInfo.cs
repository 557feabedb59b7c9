/*
 * Holds one editable grid row that describes a trading instrument as eleven string fields, and
 * converts a valid row into a portfolio instrument. Each field setter snapshots IsEmpty before the
 * change and compares it afterwards through BeginEdit and EndEdit, so the parent InstrumentInfo
 * hears when the row switches between empty and filled. Suggestion lists, validators and auto-fill
 * all query the editor reached through that parent, so SetInstrumentInfo has to be called before
 * those members return anything useful. Validation runs per column through IDataErrorInfo, or for
 * the whole row through GetHasErrors, which ToInstrument calls before it builds its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DormeMex.Interfaces;
using SimplesNET;
using ResourceUtils = PowerLanguage.ResourceUtils;
using StringEx = PowerLanguage.StringEx;
using PowerLanguage;
using SourceGrid=global::SourceGrid;
using DormeMex.ViewInstruments;

namespace DormeMex.ViewModel.InstrumentsEditor {
	/// <summary>
	///  Вспомогательный класс для установки значений элемента редактирования инструментов из формата строки
	/// </summary>
	public class InstrumentHelperInfo : Notify, IGridItemAdapter, IDataErrorInfo, IDisposable {
		/// <summary>
		/// Невалидная(не выбрана)/Валидная(выбрана) кнопка расширения интерфейса 
		/// </summary>
		public bool IsAvaibleExtension { get { return (false);} }
		/// <summary>
		/// Количесвто выводимых колонок GLOBAL
		/// </summary>
		public static int CountColumnsGlobal {
			// The count is the enum's COUNT member cast to int. IsEmpty loops over every index
			// below it and calls GetStringValue, so any such index without a case there makes
			// IsEmpty throw IndexOutOfRangeException.
			get { return((int)EColumnIndex.COUNT);	}
		}
		/// <summary>
		/// Количесвто выводимых колонок
		/// </summary>
		public int CountColumns {
			// Instance view of the static count, so every row reports the same number of columns.
			get { return(CountColumnsGlobal);	}
		}
		/// <summary>
		/// Количесвто выводимых колонок максимальное GLOBAL
		/// </summary>
		public int MaxCountColumns {
			// Always equals CountColumns; the maximum never differs from the current count.
			get { return (CountColumns); }
		}
		/// <summary>
		/// Указатель на управляющий класс
		/// </summary>
		public InstrumentInfo IInfo { get; private set; }
		/// <summary>
		/// Указатель на редактор
		/// </summary>
		public InstrumentsEditorVM Editor { get { return (IInfo != null ? IInfo.Editor : null); } }

		/// <summary>
		///  Список с подходящими инструментами
		/// </summary>
		public IEnumerable<string> Instruments {
			// Suggests instruments whose names start with the current Instrument text, compared
			// case-insensitively and narrowed by the other three identifying fields, capped at 50
			// by the argument passed. With no editor the null-conditional call yields null, and
			// the empty array stands in.
			get { return (Editor?.GetInstruments(Instrument, DataSource, Exchange, Category
				, 50,StringComparison.InvariantCultureIgnoreCase, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith, true) ??
				new string[0]); }
		}
		/// <summary>
		///  Список с подходящими источниками данных
		/// </summary>
		public IEnumerable<string> DataSources {
			// Unlike Instruments and Exchanges, this call passes no result limit, so the list is
			// bounded only by what the editor returns.
			get { return (Editor?.GetDataSources(DataSource, Instrument, Exchange, Category
				, StringComparison.InvariantCultureIgnoreCase, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith, true) ??
				new string[0]); }
		}
		/// <summary>
		///  Список с подходящими биржами
		/// </summary>
		public IEnumerable<string> Exchanges {
			get { return (Editor?.GetExchanges(Exchange, Instrument, DataSource, Category
				, 50, StringComparison.InvariantCultureIgnoreCase, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith, true) ??
				new string[0]); }
		}
		/// <summary>
		///  Список с подходящими категориями
		/// </summary>
		public IEnumerable<string> Categories {
			// The three narrowing fields are passed in a different order here than in the other
			// lookups, matching this method's own parameter order.
			get { return (Editor?.GetCategories(Category, Instrument, Exchange, DataSource
				, StringComparison.InvariantCultureIgnoreCase, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith, true) ??
				new string[0]); }
		}
		/// <summary>
		/// Список с подходящими резолюциями
		/// </summary>
		public IEnumerable<string> Resolutions {
			// This list and the four below it filter only by their own field's text as a prefix.
			// They ignore the instrument, source, exchange and category, and pass no result limit.
			get { return (Editor?.GetResolutions(ResolutionType, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith)
				?? new string[0]); }
		}
		/// <summary>
		/// Список с подходящими типами графиков
		/// </summary>
		public IEnumerable<string> ChartTypes {
			get { return (Editor?.GetChartTypes(ChartType, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith)
				?? new string[0]); }
		}
		/// <summary>
		/// Список с подходящими типами цен
		/// </summary>
		public IEnumerable<string> QuoteFields {
			get { return (Editor?.GetQuoteFields(QuoteField, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith)
				?? new string[0]); }
		}
		/// <summary>
		/// Список с подходящими сессиями
		/// </summary>
		public IEnumerable<string> Sessions {
			get { return (Editor?.GetSessions(Session, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith)
				?? new string[0]); }
		}
		/// <summary>
		/// Список с подходящими представлениями размеров
		/// </summary>
		public IEnumerable<string> BuildVolumes {
			get { return (Editor?.GetBuildVolumes(BuildVolume, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith)
				?? new string[0]); }
		}

		#region fields
		/// <summary>
		/// Every field starts as an empty string rather than null, so a new row is blank to IsEmpty
		/// and to each validator.
		/// </summary>
		private string _dataSource = "";
		private string _instrument = "";
		private string _exchange = "";
		private string _category = "";
		private string _chartType = "";
		private string _resolutionType = "";
		private string _resolutionSize = "";
		private string _resolutionParams = "";
		private string _quoteField = "";
		private string _session = "";
		private string _buildVolume="";
		/// <summary>
		/// Shared message for a required field that is blank on a row that is otherwise filled.
		/// </summary>
		private static string _errorEmpty = "Значение не указано";
		#endregion
		#region prop's
		/// <summary>
		/// Источник данных
		/// </summary>
		public string DataSource {
			get { return (_dataSource); }
			set {
				// Snapshots IsEmpty here so that EndEdit can tell the parent when this assignment
				// turns the row from empty to filled or back.
				BeginEdit();
				
				// Assigning the same value raises no notifications, but EndEdit below still runs
				// and clears the snapshot.
				if(_dataSource == value) {}
				else {
					// The suggestion list is refreshed unless both the old and the new value are
					// blank. For example, changing "" to " " updates the field but skips the list
					// refresh, while "" to "A" refreshes both.
					bool need_update_ds = !(string.IsNullOrWhiteSpace(_dataSource) && string.IsNullOrWhiteSpace(value));
					_dataSource = value;
					OnPropertyChanged(() => DataSource);
					if(need_update_ds) {
						OnPropertyChanged(() => DataSources);
					}
				}

				// Must follow BeginEdit in the same setter, because EndEdit relies on the snapshot
				// taken there and resets it to null.
				EndEdit();
			}
		}
		/// <summary>
		/// Символ инструмента
		/// </summary>
		public string Instrument {
			get { return (_instrument); }
			set {
				// Same pattern as DataSource: snapshot, change check, field notification, a list
				// refresh unless both values are blank, then EndEdit.
				BeginEdit();
				if(_instrument == value){}
				else {
					bool need_update_is = !(string.IsNullOrWhiteSpace(_instrument) && string.IsNullOrWhiteSpace(value));
					_instrument = value;
					OnPropertyChanged(() => Instrument);
					if(need_update_is) {
						OnPropertyChanged(() => Instruments);
					}
				}

				EndEdit();
			}
		}
		/// <summary>
		/// Биржа
		/// </summary>
		public string Exchange {
			get { return (_exchange); }
			set {
				BeginEdit();

				if(_exchange == value) {}
				else {
					bool need_update_e = !(string.IsNullOrWhiteSpace(_exchange) && string.IsNullOrWhiteSpace(value));
					_exchange = value;
					OnPropertyChanged(() => Exchange);
					if(need_update_e) {
						OnPropertyChanged(() => Exchanges);
					}
				}
				
				EndEdit();
			}
		}
		/// <summary>
		/// Категория
		/// </summary>
		public string Category {
			get { return (_category); }
			set {
				BeginEdit();

				if(_category == value) {}
				else {
					bool need_update_c = !(string.IsNullOrWhiteSpace(_category) && string.IsNullOrWhiteSpace(value));
					_category = value;
					OnPropertyChanged(() => Category);
					if(need_update_c) {
						OnPropertyChanged(() => Categories);
					}
				}
				
				EndEdit();
			}
		}
		/// <summary>
		/// Тип графика
		/// </summary>
		public string ChartType {
			get { return (_chartType); }
			set {
				BeginEdit();
				
				if(_chartType == value) {}
				else {
					bool need_update_ct = !(string.IsNullOrWhiteSpace(_chartType) && string.IsNullOrWhiteSpace(value));
					_chartType = value;
					OnPropertyChanged(() => ChartType);
					if(need_update_ct) {
						OnPropertyChanged(() => ChartTypes);
					}
				}
				
				EndEdit();
			}
		}
		/// <summary>
		/// Резолюция
		/// </summary>
		public string ResolutionType {
			get { return (_resolutionType); }
			set {
				BeginEdit();

				if(_resolutionType == value) {}
				else {
					bool need_update_rt = !(string.IsNullOrWhiteSpace(_resolutionType) && string.IsNullOrWhiteSpace(value));
					_resolutionType = value;
					OnPropertyChanged(() => ResolutionType);
					if(need_update_rt) {
						OnPropertyChanged(() => Resolutions);
					}
				}

				EndEdit();
			}
		}
		/// <summary>
		/// Размер резолюции
		/// </summary>
		public string ResolutionSize {
			get{return(_resolutionSize);}
			// Unlike the list-backed fields, this setter has no equality check, so every
			// assignment raises PropertyChanged even for an unchanged value. There is no
			// suggestion list to refresh, and the text is validated only when it is read through
			// the IDataErrorInfo indexer.
			set {
				BeginEdit();

				_resolutionSize = value;
				OnPropertyChanged(()=>ResolutionSize);

				EndEdit();
			}
		}
		/// <summary>
		/// Параметры графика
		/// </summary>
		public string ResolutionParams {
			get { return (_resolutionParams); }
			set {
				// Same pattern as ResolutionSize: the value is stored and announced on every
				// assignment, with no list to refresh.
				BeginEdit();

				_resolutionParams = value;
				OnPropertyChanged(()=>ResolutionParams);

				EndEdit();
			}
		}
		/// <summary>
		/// Типы цен
		/// </summary>
		public string QuoteField {
			get { return (_quoteField); }
			set {
				BeginEdit();

				if(_quoteField == value) {}
				else {
					bool need_update_qf = !(string.IsNullOrWhiteSpace(_quoteField) && string.IsNullOrWhiteSpace(value));
					_quoteField = value;
					OnPropertyChanged(() => QuoteField);
					if(need_update_qf) {
						OnPropertyChanged(() => QuoteFields);
					}
				}
				
				EndEdit();
			}
		}
		/// <summary>
		/// Сессия
		/// </summary>
		public string Session {
			get { return (_session); }
			set {
				BeginEdit();

				if(_session == value) {}
				else {
					bool need_update_s = !(string.IsNullOrWhiteSpace(_session) && string.IsNullOrWhiteSpace(value));
					_session = value;
					OnPropertyChanged(() => Session);
					if(need_update_s) {
						OnPropertyChanged(() => Sessions);
					}
				}

				EndEdit();
			}
		}
		/// <summary>
		/// Представление размера
		/// </summary>
		public string BuildVolume {
			get { return (_buildVolume); }
			set {
				BeginEdit();
				
				if(_buildVolume == value) {}
				else {
					bool need_update_bv = !(string.IsNullOrWhiteSpace(_buildVolume) && string.IsNullOrWhiteSpace(value));
					_buildVolume = value;
					OnPropertyChanged(() => BuildVolume);
					if(need_update_bv) {
						OnPropertyChanged(() => BuildVolumes);
					}
				}
				
				EndEdit();
			}
		}
		/// <summary>
		/// Невалидное(пустое)/Валидное(не пустое) значение
		/// </summary>
		public bool IsEmpty {
			// The row is empty when every column except SESSION is blank. For example, a row with
			// only Session filled still counts as empty, so the validators report nothing for it
			// and ToInstrument returns the default value.
			get {
				bool r = true;
				for(int i=0; i < CountColumns; ++i) {
					if(i == (int)EColumnIndex.SESSION)continue;
					if(!string.IsNullOrWhiteSpace(GetStringValue(i))) {
						r = false;
						break;
					}
				}

				return (r);
			}
		}
		#endregion
		#region index'er's
		/// <summary>
		/// Индексатор колонок
		/// </summary>
		public string this[int index] {
			// Read-only access by column index; an unknown index throws, just as GetStringValue
			// does.
			get { return (GetStringValue(index)); }
		}
		#endregion
		#region InstrumentInfo.Add
		/// <summary>
		/// Номер в списке
		/// </summary>
		public int Index { get { return (IInfo != null ? IInfo.GetIndex(this) : -1); } }
		#endregion

		public InstrumentHelperInfo(){
		}

		#region IDataErrorInfo
		#region this[string columnName]
		/// <summary>
		/// The row never reports an error as a whole; errors appear only per column through the
		/// string indexer.
		/// </summary>
		public string Error {
			get { return (string.Empty); }
		}
		/// <summary>
		/// Метод проверки валидности заполнения данных в таблице 
		/// по имени Property
		/// </summary>
		public string this[string columnName] {
			// Column names are matched case-insensitively against this class's property names, and
			// an unknown name yields an empty string. Passing null for isEmpty makes each check
			// compute IsEmpty on its own, and the Instrument check passes false for isCheckApply
			// so that its database lookup runs.
			get {
				string error = string.Empty;
				if(string.Equals(columnName, GetPropertyName(() => Instrument), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorInstrument(out error, null, false);
				}
				else if(string.Equals(columnName, GetPropertyName(() => DataSource), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorDataSource(out error, null);
				}
				else if(string.Equals(columnName, GetPropertyName(() => Exchange), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorExchange(out error, null);
				}
				else if(string.Equals(columnName, GetPropertyName(() => Category), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorCategory(out error, null);
				}
				else if(string.Equals(columnName, GetPropertyName(() => ChartType), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorChartType(out error, null);
				}
				else if(string.Equals(columnName, GetPropertyName(() => ResolutionType), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorResolutionType(out error, null);
				}
				else if(string.Equals(columnName, GetPropertyName(() => ResolutionSize), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorResolutionSize(out error, null);
				}
				else if(string.Equals(columnName, GetPropertyName(() => ResolutionParams), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorResolutionParams(out error, null);
				}
				else if(string.Equals(columnName, GetPropertyName(() => QuoteField), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorQuoteField(out error, null);
				}
				else if(string.Equals(columnName, GetPropertyName(() => Session), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorSession(out error, null);
				}
				else if(string.Equals(columnName, GetPropertyName(() => BuildVolume), StringComparison.InvariantCultureIgnoreCase)) {
					GetHasErrorBuildVolume(out error, null);
				}

				return (error);
			}
		}
		#endregion
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по имени инструмента
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorInstrument(out string error, bool? isEmpty, bool isCheckApply) {
			error = string.Empty;
			// The nullable parameter lets GetHasErrors compute IsEmpty once and pass it to all
			// eleven checks.
			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			if(!isEmpty.Value) {
				//пусто
				if(string.IsNullOrWhiteSpace(_instrument)) { error = _errorEmpty; }
				else if(_instrument.Trim(' ').IndexOf(" ") > -1) { error = "Неверный формат инструмента."; }
				else if(!isCheckApply) {
					var find_instruments = Editor.GetInstruments(
						_instrument, _dataSource, _exchange, _category, 2, StringComparison.InvariantCultureIgnoreCase, StringComparison.InvariantCultureIgnoreCase
						, StringUtils.EStringContainsType.Equal
						).ToArray();
					// This message reads as a warning, but because error is not blank the method
					// still returns true.
					if(find_instruments.Length == 0) { error = "Символ не найден в базе, но будет добавлен"; }
					else if(find_instruments.Length > 1) { error = "Указаны не полные данные"; }
				}
			}
			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по источнику данных
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorDataSource(out string error, bool? isEmpty) {
			error = string.Empty;
			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			if(!isEmpty.Value) {
				if(string.IsNullOrWhiteSpace(_dataSource)) { error = _errorEmpty; }
				else {
					var find_ds = Editor.GetDataSources(
						_dataSource, null, null, null, StringComparison.InvariantCultureIgnoreCase, StringComparison.InvariantCultureIgnoreCase
						, StringUtils.EStringContainsType.Equal
						).ToArray();
					if(find_ds.Length != 1) { error = "Источник данных не найден"; }
				}
			}
			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по бирже
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorExchange(out string error, bool? isEmpty) {
			error = string.Empty;
			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			if(!isEmpty.Value) {
				if(string.IsNullOrWhiteSpace(_exchange)) { error = _errorEmpty; }
				else {
					// The limit of 2 passed here is enough to tell zero, one and many matches
					// apart.
					var find_exchange = Editor.GetExchanges(
						_exchange, null, null, null, 2, StringComparison.InvariantCultureIgnoreCase, StringComparison.InvariantCultureIgnoreCase
						, StringUtils.EStringContainsType.Equal
						).ToArray();
					if(find_exchange.Length != 1) { error = "Биржа не найдена"; }
				}
			}

			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по категории
		/// </summary>	
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorCategory(out string error, bool? isEmpty) {
			error = string.Empty;

			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			if(!isEmpty.Value) {
				if(string.IsNullOrWhiteSpace(_category)) { error = _errorEmpty; }
				else {
					// Take(2) stops the enumeration after two matches, which is enough to decide
					// whether there is exactly one.
					var find_category = Editor.GetCategories(
						_category, null, null, null, StringComparison.InvariantCultureIgnoreCase, StringComparison.InvariantCultureIgnoreCase
						, StringUtils.EStringContainsType.Equal
						).Take(2).ToArray();
					if(find_category.Length != 1) { error = "Категория не найдена"; }
				}
			}

			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по типу графика
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorChartType(out string error, bool? isEmpty) {
			error = string.Empty;
			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			if(!isEmpty.Value) {
				if(string.IsNullOrWhiteSpace(_chartType)) { error = _errorEmpty; }
				else {
					var find_chart_type = Editor.GetChartTypes(_chartType, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Equal)
							.Take(2).ToArray();
					if(find_chart_type.Length != 1) { error = "Плагин резолюций не найден"; }
				}
			}

			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по резолюции
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorResolutionType(out string error, bool? isEmpty) {
			error = string.Empty;
			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			if(!isEmpty.Value) {
				if(string.IsNullOrWhiteSpace(_resolutionType)) { error = _errorEmpty; }
				else {
					var find_resolution_type = Editor.GetResolutions(_resolutionType, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Equal)
						.Take(2).ToArray();
					if(find_resolution_type.Length != 1) { error = "Резолюция не найдена"; }
				}
			}

			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по размеру резолюции
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorResolutionSize(out string error, bool? isEmpty) {
			error = string.Empty;

			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			
			if(!isEmpty.Value) {
				if(string.IsNullOrWhiteSpace(_resolutionSize)) { 
					error = _errorEmpty; 
				}
				else {
					int i;
					if(!int.TryParse(_resolutionSize, out i) || i < 1 || i > Int32.MaxValue) {
						error = string.Format("Не верно указан размер резолюции - необходимо указать число от 1 до {0}", Int32.MaxValue);
					}
				}
			}

			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по параметрам резолюции
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorResolutionParams(out string error, bool? isEmpty) {
			error = string.Empty;

			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по типу цены
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorQuoteField(out string error, bool? isEmpty) {
			error = string.Empty;

			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			if(!isEmpty.Value) {
				if(string.IsNullOrWhiteSpace(_quoteField)) { error = _errorEmpty; }
				else {
					var find_quote_field = Editor.GetQuoteFields(_quoteField, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Equal)
						.Take(2).ToArray();
					if(find_quote_field.Length != 1) { error = "Тип цен не найден"; }
				}
			}

			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по сессии
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorSession(out string error, bool? isEmpty) {
			error = string.Empty;

			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			if(!isEmpty.Value && !string.IsNullOrWhiteSpace(_session)) {

					var find_session = Editor.GetSessions(_session, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Equal).Take(2).ToArray();
					if(find_session.Length != 1) {
						error = "Сессия не найдена";
					}

			}
			
			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных в элементах таблицы по представлению размера
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		private bool GetHasErrorBuildVolume(out string error, bool? isEmpty) {
			error = string.Empty;

			if(!isEmpty.HasValue) isEmpty = IsEmpty;
			if(!isEmpty.Value) {
				if(string.IsNullOrWhiteSpace(_buildVolume)) { error = _errorEmpty; }
				else {
					var find_build_volumes = Editor.GetBuildVolumes(_buildVolume, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Equal)
						.Take(2).ToArray();
					if(find_build_volumes.Length != 1) { error = "Тип размеров не найден"; }
				}
			}

			return (!string.IsNullOrWhiteSpace(error));
		}
		/// <summary>
		/// Метод проверки валидности данных
		/// </summary>
		/// <returns>Присутствует ошибка или нет(true|false)</returns>
		public bool GetHasErrors(bool isCheckApply) {

			string error;
			var is_empty = IsEmpty;
			bool has_error =
				GetHasErrorInstrument(out error, is_empty, isCheckApply)
				|| GetHasErrorDataSource(out error, is_empty)
				|| GetHasErrorExchange(out error, is_empty)
				|| GetHasErrorCategory(out error, is_empty)
				|| GetHasErrorChartType(out error, is_empty)
				|| GetHasErrorResolutionType(out error, is_empty)
				|| GetHasErrorResolutionSize(out error, is_empty)
				|| GetHasErrorResolutionParams(out error, is_empty)
				|| GetHasErrorQuoteField(out error, is_empty)
				|| GetHasErrorSession(out error, is_empty)
				|| GetHasErrorBuildVolume(out error, is_empty)
				;

			return (has_error);
		}
		#endregion

		/// <summary>
		/// Конвертация в TradingInstrument
		/// </summary>
		/// <param name="isEmpty">Пустое Trading Instrument</param>
		/// <param name="isExistDataBase">Инструмент существует в БД</param>
		public PMAdapterInterface.portfolio.Instrument ToInstrument(out bool isEmpty, out bool isExistDataBase) {
			isEmpty = IsEmpty;
			isExistDataBase = false;
			PMAdapterInterface.portfolio.Instrument ins = default(PMAdapterInterface.portfolio.Instrument);

			if( !isEmpty && !GetHasErrors(true)) {
				// The exact lookup is repeated here because GetHasErrors(true) skipped it.
				// isExistDataBase is true only when it yields exactly one match.
				var find_instruments = Editor.GetInstruments(_instrument, _dataSource, _exchange, _category, 2,
					StringComparison.InvariantCultureIgnoreCase, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Equal);
				isExistDataBase = find_instruments.ToArray().Length == 1;

				// The chart type's id and plugin info come from the editor's record for the
				// selected name, which was confirmed to exist by the ChartType check.
				var chart_type = Editor.GetChartTypeInfo(ChartType);
				ins.ChartType = chart_type.Id;
				ins.PluginInfo = chart_type.PluginInfo;
				ins.PluginParams = ResolutionParams;
				// These two settings are fixed for every converted row and are not taken from any
				// column.
				ins.BreakOnSession = true;
				ins.BuildDayFromMinutes = false;
				ins.BVO = ResourceUtils.ToBuildVolumeOn(BuildVolume);
				ins.Category = ResourceUtils.ToSymbolCategory(Category);
				ins.DataFeed = DataSource;
				ins.Exchange = Exchange;
				ins.Name = Instrument;
				ins.QuoteField = ResourceUtils.ToRequestQuoteField(QuoteField);
				ins.SessionName = Session;
				// ResolutionSize has already passed the int check for values of at least 1, so
				// uint.Parse receives a number that fits.
				Resolution re = new Resolution(ResourceUtils.ToResolution(ResolutionType), uint.Parse(ResolutionSize));
				ins.Resolution = re;
			}
			else { isEmpty = true; }

			return (ins);
		}

		#region events
		/// <summary>
		/// Событие заставляющее перепроверить вопросики и обновить
		/// </summary>
		public void OnHandleChanged() {
			OnPropertyChanged(()=>DataSource);
			OnPropertyChanged(()=>Instrument);
			OnPropertyChanged(()=>Exchange);
			OnPropertyChanged(()=>Category);
			OnPropertyChanged(()=>ChartType);
			OnPropertyChanged(()=>ResolutionType);
			OnPropertyChanged(()=>ResolutionSize);
			OnPropertyChanged(()=>ResolutionParams);
			OnPropertyChanged(()=>QuoteField);
			OnPropertyChanged(()=>Session);
			OnPropertyChanged(()=>BuildVolume);
			
			IInfo.OnHandleChanged(false);

		}

		/// <summary>
		/// Emptiness snapshot taken by BeginEdit; it is null outside a setter.
		/// </summary>
		private bool? _isEmpty;
		private void BeginEdit() {
			_isEmpty=IsEmpty;
		}
		/// <summary>
		/// The parent is notified only when emptiness flipped. For example, typing the first
		/// character into a blank row turns IsEmpty from true to false and triggers
		/// CheckChangeCountActiveInstruments, while editing an already filled row does not.
		/// </summary>
		private void EndEdit() {
			if(_isEmpty.HasValue && _isEmpty.Value != IsEmpty && IInfo != null) {
				IInfo.CheckChangeCountActiveInstruments();
			}
			_isEmpty = null;
		}
		#endregion

		#region SetInstrumentInfo
		/// <summary>
		/// Установка версии родителя
		/// </summary>
		public void SetInstrumentInfo(InstrumentInfo iInfo) {
			IInfo = iInfo;
		}//SetInstrumentInfo
		#endregion
		#region GetStringValue
		/// <summary>
		/// Maps a column index to the matching property value; any index not listed throws
		/// IndexOutOfRangeException.
		/// </summary>
		public string GetStringValue(int index) {
			switch(index){
				case (int)EColumnIndex.INSTRUMENT: return(Instrument);
				case (int)EColumnIndex.DATAFEED: return(DataSource);
				case (int)EColumnIndex.EXCHANGE: return(Exchange);
				case (int)EColumnIndex.CATEGORY: return(Category);
				case (int)EColumnIndex.CHARTTYPE: return(ChartType);
				case (int)EColumnIndex.RESOLUTIONTYPE: return(ResolutionType);
				case (int)EColumnIndex.RESOLUTIONSIZE: return(ResolutionSize);
				case (int)EColumnIndex.RESOLUTIONPARAMS: return(ResolutionParams);
				case (int)EColumnIndex.QUOTEFIELD: return(QuoteField);
				case (int)EColumnIndex.SESSION: return(Session);
				case (int)EColumnIndex.BUILDVOLUMES: return(BuildVolume);
				default: throw(new IndexOutOfRangeException());
			}
		}

		/// <summary>
		/// Assigns through the property setters, so notifications and the BeginEdit/EndEdit
		/// bookkeeping run just as they do for direct property edits.
		/// </summary>
		public bool SetValue(int index, string sValue) {
			bool r = false;
			switch(index){
				case (int)EColumnIndex.INSTRUMENT: Instrument = sValue;	break;
				case (int)EColumnIndex.DATAFEED: DataSource = sValue; break; 
				case (int)EColumnIndex.EXCHANGE: Exchange = sValue; break;
				case (int)EColumnIndex.CATEGORY: Category = sValue; break;
				case (int)EColumnIndex.CHARTTYPE: ChartType = sValue; break;
				case (int)EColumnIndex.RESOLUTIONTYPE: ResolutionType = sValue; break;
				case (int)EColumnIndex.RESOLUTIONSIZE: ResolutionSize = sValue; break;
				case (int)EColumnIndex.RESOLUTIONPARAMS: ResolutionParams = sValue; break;
				case (int)EColumnIndex.QUOTEFIELD: QuoteField = sValue; break;
				case (int)EColumnIndex.SESSION: Session = sValue; break;
				case (int)EColumnIndex.BUILDVOLUMES: BuildVolume = sValue; break;

				default: throw(new IndexOutOfRangeException());
			}
			return(r);
		}
		#endregion
		#region clipboard support's
		/// <summary>
		/// Заполнение информации автоматом
		/// </summary>
		public void ChekAutoFill(int index) {
			switch(index){
			case (int)EColumnIndex.INSTRUMENT:
				if(!string.IsNullOrWhiteSpace(_instrument)) {
					// Parentheses are removed and the text is split on spaces with blanks dropped.
					// For example, "ABC (15 T C D)" becomes ABC, 15, T, C, D: the symbol, the
					// resolution size, the resolution name and the chart type words.
					var parse = _instrument
						.Replace("(", "").Replace(")", "")
						.Split(' ').Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();
					if(parse.Length > 1) {
						bool go_prosess = true;
						int resolution_size = 0;
						string resolution_type = null;
						string chart_type = null;
						// The second token must be a positive integer. If it is not, nothing from
						// the text is applied and Instrument keeps the full text as typed.
						go_prosess = int.TryParse(parse[1], out resolution_size) && resolution_size > 0;
						if(go_prosess) {
							if(parse.Length > 2) {
								string[] result_find = null;
								if(Editor!=null) {
									// An exact match is tried first and a ContainsFirstAny match
									// second. Take(2) lets an ambiguous name be rejected, because
									// exactly one result is required, and with no editor
									// result_find stays null and parsing stops.
									result_find = Editor.GetResolutions(parse[2], StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Equal).Take(2).ToArray();
									if(!result_find.Any()) {
										result_find = Editor.GetResolutions(parse[2], StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.ContainsFirstAny).Take(2).ToArray();
									}
								}
								go_prosess = result_find != null && result_find.Length == 1;
								if(go_prosess) {
									resolution_type = result_find[0];
								}
							}
							else if(string.IsNullOrWhiteSpace(_resolutionType) && Editor != null) {
								// With no resolution token and a blank resolution, the first entry
								// the editor lists for a null prefix is used. Finding none does
								// not stop the parse.
								var find_default_resolution = Editor.GetResolutions(null, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.StartWith)
									.Take(1).ToArray();
								if(find_default_resolution.Any()) {
									resolution_type = find_default_resolution[0];
								}
							}
						}
						if(go_prosess) {
							if(parse.Length > 3) {
								// The remaining tokens are joined back with single spaces so that
								// a chart type name made of several words can be matched.
								string parse_chart_type = String.Join(" ", parse.Skip(3));
								string[] result_find = null;
								if(Editor != null) {
									result_find = Editor.GetChartTypes(parse_chart_type, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.Equal).Take(2).ToArray();
									if(!result_find.Any()) {
										result_find = Editor.GetChartTypes(parse_chart_type, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.ContainsFirstAny).Take(2).ToArray();
									}
								}
								go_prosess = result_find != null && result_find.Length == 1;
								if(go_prosess){
									chart_type = result_find[0];
								}
							}
							else if(string.IsNullOrWhiteSpace(_chartType) && Editor != null) {
								// The default chart type is looked up with ContainsFirstAny and a
								// null filter, where the default resolution uses StartWith.
								var find_default_chart_type = Editor.GetChartTypes(null, StringComparison.InvariantCultureIgnoreCase, StringUtils.EStringContainsType.ContainsFirstAny)
									.Take(1).ToArray();
								if(find_default_chart_type.Any()) {
									chart_type = find_default_chart_type[0];
								}
							}
						}

						// The parsed values are applied only if every step succeeded. The symbol
						// is reduced to the first token and the size is normalised through int, so
						// "007" is stored as "7".
						if(go_prosess) {
							_instrument = parse[0];
							_resolutionSize = resolution_size.ToString();
							if(!string.IsNullOrWhiteSpace(resolution_type)) {
								_resolutionType = resolution_type;
							}
							if(!string.IsNullOrWhiteSpace(chart_type)) {
								_chartType = chart_type;
							}
						}
					}
					// These fills run whenever the symbol is non-blank, whether or not parsing
					// succeeded. Each one takes a value only when its list has exactly one entry.
					// The lists filter by the current values of the other fields, so a data source
					// filled here already narrows the exchange and category lists below.
					if(string.IsNullOrWhiteSpace(_dataSource)) {
						//пробуем получить автоматически
						var find_dss = DataSources.Take(2).ToArray();
						if(find_dss.Length == 1) {
							_dataSource = find_dss[0];
						}
					}

					if(string.IsNullOrWhiteSpace(_exchange)) {
						//пробуем получить автоматически
						var temp_exchanges = Exchanges.Take(2).ToArray();
						if(temp_exchanges.Length == 1) {
							_exchange = temp_exchanges[0];
						}
					}
					if(string.IsNullOrWhiteSpace(_category)) {
						//пробуем получить автоматически
						var find_ctgrs = Categories.Take(2).ToArray();
						if(find_ctgrs.Length == 1) {
							_category = find_ctgrs[0];
						}
					}
					// A blank strategy name on the parent is taken from the editor's previous
					// strategy for this parent, if that name is not blank.
					if(IInfo != null && string.IsNullOrWhiteSpace(IInfo.StrategyName)) {
						//пробуем получить автоматически
						string previous_strategy = Editor.GetPreviousStrategyName(IInfo);
						if(!string.IsNullOrWhiteSpace(previous_strategy)) {
							IInfo.StrategyName = previous_strategy;
						}
					}
					// Quote field, session and build volume are filled from the editor's current
					// choice for this row, and only when they are blank.
					if(string.IsNullOrWhiteSpace(_quoteField) && Editor != null) {
						_quoteField = Editor.GetActualQuoteField(this);
					}
					if(string.IsNullOrWhiteSpace(_session) && Editor != null) {
						_session = Editor.GetActualSession(this);
					}
					if(string.IsNullOrWhiteSpace(_buildVolume) && Editor != null) {
						_buildVolume = Editor.GetActualBuildVolume(this);
					}
				}
				break;

			// A filled data source lets a unique exchange and category be filled in, using the
			// same single-match rule as the symbol case.
			case (int)EColumnIndex.DATAFEED:
				if(!string.IsNullOrWhiteSpace(_dataSource)) {
					if(string.IsNullOrWhiteSpace(_exchange)) {
						//пробуем получить автоматически
						var temp_exchanges = Exchanges.Take(2).ToArray();
						if(temp_exchanges.Length == 1) {
							_exchange = temp_exchanges[0];
						}
					}
					if(string.IsNullOrWhiteSpace(_category)) {
						//пробуем получить автоматически
						var find_ctgrs = Categories.Take(2).ToArray();
						if(find_ctgrs.Length == 1) {
							_category = find_ctgrs[0];
						}
					}
				}
				break;
			// Mirror of the data source case: a filled exchange fills a unique data source and
			// category.
			case (int)EColumnIndex.EXCHANGE:
				if(!string.IsNullOrWhiteSpace(_exchange)) {
					if(string.IsNullOrWhiteSpace(_dataSource)) {
						//пробуем получить автоматически
						var find_dss = DataSources.Take(2).ToArray();
						if(find_dss.Length == 1) {
							_dataSource = find_dss[0];
						}
					}
					if(string.IsNullOrWhiteSpace(_category)) {
						//пробуем получить автоматически
						var find_ctgrs = Categories.Take(2).ToArray();
						if(find_ctgrs.Length == 1) {
							_category = find_ctgrs[0];
						}
					}
				}
				break;
			// A filled category fills a unique data source and exchange.
			case (int)EColumnIndex.CATEGORY:
				if(!string.IsNullOrWhiteSpace(_category)) {
					if(string.IsNullOrWhiteSpace(_dataSource)) {
						//пробуем получить автоматически
						var find_dss = DataSources.Take(2).ToArray();
						if(find_dss.Length == 1) {
							_dataSource = find_dss[0];
						}
					}
					if(string.IsNullOrWhiteSpace(_exchange)) {
						//пробуем получить автоматически
						var temp_exchanges = Exchanges.Take(2).ToArray();
						if(temp_exchanges.Length == 1) {
							_exchange = temp_exchanges[0];
						}
					}
				}
				break;
			// These columns trigger no auto-fill, but they still reach OnHandleChanged below.
			case (int)EColumnIndex.CHARTTYPE:
			case (int)EColumnIndex.RESOLUTIONTYPE:
			case (int)EColumnIndex.RESOLUTIONSIZE:
			case (int)EColumnIndex.RESOLUTIONPARAMS:
			case (int)EColumnIndex.QUOTEFIELD:
			case (int)EColumnIndex.SESSION:
			case (int)EColumnIndex.BUILDVOLUMES:
				break;
			default:throw(new IndexOutOfRangeException());
			}
			// Runs for every known column index, even when nothing was filled, so validation is
			// always shown again.
			OnHandleChanged();
		}
		#endregion
		#region IDisposeable
		/// <summary>
		/// Only detaches the parent, after which Editor is null and Index returns -1.
		/// </summary>
		public void Dispose() {
			IInfo = null;
		}
		#endregion
	}
}
