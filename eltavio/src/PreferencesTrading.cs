/*
 * Holds one set of trading preferences as a mutable record. Every value sits in a private field,
 * arrives through the single constructor, and is read or replaced through a plain get/set property
 * of the same name. The static properties array lists those names as strings in the same order as
 * the fields and constructor parameters, so properties[i] names the (i+1)th constructor argument.
 * No member checks, converts or links values. Setting one property never touches another.
 */
using System;
using CSGeneratorEnums;

namespace eltavio
{
	public class PreferencesTrading
	{
		/// <summary>
		/// Its null initializer runs first and the static constructor replaces it right after, so
		/// normal access sees the filled array. As a single public static array it is shared by
		/// every instance, and writing to an element changes the name list for all of them.
		/// </summary>
		public static string[] properties = null;
		/// <summary>
		/// Fields typed System.ValueType hold a boxed struct or null. If a boxed int is stored,
		/// reading it needs an unbox to that exact type. (int)ShowErrorPopUp works, but
		/// (long)ShowErrorPopUp throws InvalidCastException even though int widens to long.
		/// Unboxing a null field to a non-nullable type throws NullReferenceException.
		/// </summary>
		private System.ValueType _ShowErrorPopUp;
		private System.ValueType _SoundAlert;
		private System.ValueType _ReqOrderConfirmation;
		private System.ValueType _ReqClosePosition;
		private System.ValueType _ReqReversePosition;
		private System.ValueType _ReqFlatEveryPosition;
		private System.ValueType _ReqHKOrderConfirm;
		private System.ValueType _AvgPriceFromBroker;
		private System.ValueType _DelayDblClick;
		/// <summary>
		/// Enum fields store their value directly, not boxed. C# lets any integer be cast to an
		/// enum type, so the constructor and setters accept values outside the named members
		/// without complaint.
		/// </summary>
		private CSGeneratorEnums.EExitStrategiesMode _ATMExitStrategiesMode;
		private CSGeneratorEnums.EPriceOrdersEmulation _StopOrderEmulateMode;
		private CSGeneratorEnums.EPriceOrdersEmulation _StopLimitOrderEmulateMode;
		private CSGeneratorEnums.EPriceOrdersEmulation _LimitOrderEmulateMode;
		private CSGeneratorEnums.ECancelCloseATMode _StopATCancelOrdersMode;
		private CSGeneratorEnums.ECancelCloseATMode _StopATClosePositionMode;
		private CSGeneratorEnums.ECloseATOnEnvironmentProblems _FinishATOnGDI;
		private CSGeneratorEnums.ECloseATOnEnvironmentProblems _FinishATOnMemory;
		private CSGeneratorEnums.tagTSCURRENCY _PreferredCurrency;
		/// <summary>
		/// FinishATOnHibernate is boxed like the first group, even though the two fields before it
		/// are enums. Its type comes only from whatever struct the caller boxed.
		/// </summary>
		private System.ValueType _FinishATOnHibernate;
		/// <summary>
		/// These settings are kept as text, including those whose names end in _ms. Nothing here
		/// parses them, so an empty, null or non-numeric string is stored as is. Any conversion to
		/// a number, with its own failure cases, is left to whoever reads the property.
		/// </summary>
		private string _NoneSign;
		private string _OPT_Checks;
		private string _OPTMaxExecTime_ms;
		private string _OPTTimeout_ms;
		private string _OrderGenerate_Checks;
		private string _OrderGenerateTimeout_ms;
		private string _OrderMaxTimeline_ms;
		private string _StrategyCalcDelay_Checks;
		private string _StrategyCalcDelayStopATTimeout_ms;
		private string _StrategyCalcDelayWarnTimeout_ms;
		private string _StudyServer_Checks;
		private string _StudyServerTimeout_ms;
		private string _UIChecker_Checks;
		private string _UICheckerTimeout_ms;
		/// <summary>
		/// The last six values go back to boxed storage. Each keeps whatever struct type the caller
		/// boxed, so two instances may hold different types under the same property.
		/// </summary>
		private System.ValueType _ModifyCancelTimeOutAlert;
		private System.ValueType _ModifyCancelTimeOut;
		private System.ValueType _OrderStatusDelayAlert;
		private System.ValueType _OrderStatusDelayWarning;
		private System.ValueType _PlaceTimeOutAlert;
		private System.ValueType _PlaceTimeOut;

		/// <summary>
		/// Runs once, before the first instance is created or any static member is referenced, so
		/// the name list is ready before anything can read it.
		/// </summary>
		static PreferencesTrading()
		{
			// The length must equal the number of entries below: 39, indexes 0 to 38. Adding a
			// preference means raising this size, appending a name at the next index, and keeping
			// the field, constructor parameter and property in that same position. Otherwise a
			// write past the end throws IndexOutOfRangeException, or a slot stays null.
			properties = new string[39];
			properties[0] = "ShowErrorPopUp";
			properties[1] = "SoundAlert";
			properties[2] = "ReqOrderConfirmation";
			properties[3] = "ReqClosePosition";
			properties[4] = "ReqReversePosition";
			properties[5] = "ReqFlatEveryPosition";
			properties[6] = "ReqHKOrderConfirm";
			properties[7] = "AvgPriceFromBroker";
			properties[8] = "DelayDblClick";
			// Index 9 starts the enum-typed entries. ATMExitStrategiesMode is the tenth
			// constructor parameter and the tenth field.
			properties[9] = "ATMExitStrategiesMode";
			properties[10] = "StopOrderEmulateMode";
			properties[11] = "StopLimitOrderEmulateMode";
			properties[12] = "LimitOrderEmulateMode";
			properties[13] = "StopATCancelOrdersMode";
			properties[14] = "StopATClosePositionMode";
			properties[15] = "FinishATOnGDI";
			properties[16] = "FinishATOnMemory";
			properties[17] = "PreferredCurrency";
			properties[18] = "FinishATOnHibernate";
			// From index 19 come the string entries, NoneSign through UICheckerTimeout_ms at 32,
			// followed by the boxed values at 33 to 38.
			properties[19] = "NoneSign";
			properties[20] = "OPT_Checks";
			properties[21] = "OPTMaxExecTime_ms";
			properties[22] = "OPTTimeout_ms";
			properties[23] = "OrderGenerate_Checks";
			properties[24] = "OrderGenerateTimeout_ms";
			properties[25] = "OrderMaxTimeline_ms";
			properties[26] = "StrategyCalcDelay_Checks";
			properties[27] = "StrategyCalcDelayStopATTimeout_ms";
			properties[28] = "StrategyCalcDelayWarnTimeout_ms";
			properties[29] = "StudyServer_Checks";
			properties[30] = "StudyServerTimeout_ms";
			properties[31] = "UIChecker_Checks";
			properties[32] = "UICheckerTimeout_ms";
			properties[33] = "ModifyCancelTimeOutAlert";
			properties[34] = "ModifyCancelTimeOut";
			properties[35] = "OrderStatusDelayAlert";
			properties[36] = "OrderStatusDelayWarning";
			properties[37] = "PlaceTimeOutAlert";
			properties[38] = "PlaceTimeOut";
		}

		/// <summary>
		/// Copies each argument into its field without checks, so nulls, empty strings and
		/// out-of-range enum values are all kept. Arguments are purely positional. Swapping two
		/// parameters of the same type still compiles and stores the values under the wrong names,
		/// for example two of the three EPriceOrdersEmulation modes or two of the many string
		/// settings.
		/// </summary>
		public PreferencesTrading(System.ValueType __ShowErrorPopUp, System.ValueType __SoundAlert, System.ValueType __ReqOrderConfirmation, System.ValueType __ReqClosePosition, System.ValueType __ReqReversePosition, System.ValueType __ReqFlatEveryPosition, System.ValueType __ReqHKOrderConfirm, System.ValueType __AvgPriceFromBroker, System.ValueType __DelayDblClick, CSGeneratorEnums.EExitStrategiesMode __ATMExitStrategiesMode, CSGeneratorEnums.EPriceOrdersEmulation __StopOrderEmulateMode, CSGeneratorEnums.EPriceOrdersEmulation __StopLimitOrderEmulateMode, CSGeneratorEnums.EPriceOrdersEmulation __LimitOrderEmulateMode, CSGeneratorEnums.ECancelCloseATMode __StopATCancelOrdersMode, CSGeneratorEnums.ECancelCloseATMode __StopATClosePositionMode, CSGeneratorEnums.ECloseATOnEnvironmentProblems __FinishATOnGDI, CSGeneratorEnums.ECloseATOnEnvironmentProblems __FinishATOnMemory, CSGeneratorEnums.tagTSCURRENCY __PreferredCurrency, System.ValueType __FinishATOnHibernate, string __NoneSign, string __OPT_Checks, string __OPTMaxExecTime_ms, string __OPTTimeout_ms, string __OrderGenerate_Checks, string __OrderGenerateTimeout_ms, string __OrderMaxTimeline_ms, string __StrategyCalcDelay_Checks, string __StrategyCalcDelayStopATTimeout_ms, string __StrategyCalcDelayWarnTimeout_ms, string __StudyServer_Checks, string __StudyServerTimeout_ms, string __UIChecker_Checks, string __UICheckerTimeout_ms, System.ValueType __ModifyCancelTimeOutAlert, System.ValueType __ModifyCancelTimeOut, System.ValueType __OrderStatusDelayAlert, System.ValueType __OrderStatusDelayWarning, System.ValueType __PlaceTimeOutAlert, System.ValueType __PlaceTimeOut)
		{
			this._ShowErrorPopUp = __ShowErrorPopUp;
			this._SoundAlert = __SoundAlert;
			this._ReqOrderConfirmation = __ReqOrderConfirmation;
			this._ReqClosePosition = __ReqClosePosition;
			this._ReqReversePosition = __ReqReversePosition;
			this._ReqFlatEveryPosition = __ReqFlatEveryPosition;
			this._ReqHKOrderConfirm = __ReqHKOrderConfirm;
			this._AvgPriceFromBroker = __AvgPriceFromBroker;
			this._DelayDblClick = __DelayDblClick;
			this._ATMExitStrategiesMode = __ATMExitStrategiesMode;
			this._StopOrderEmulateMode = __StopOrderEmulateMode;
			this._StopLimitOrderEmulateMode = __StopLimitOrderEmulateMode;
			this._LimitOrderEmulateMode = __LimitOrderEmulateMode;
			this._StopATCancelOrdersMode = __StopATCancelOrdersMode;
			this._StopATClosePositionMode = __StopATClosePositionMode;
			this._FinishATOnGDI = __FinishATOnGDI;
			this._FinishATOnMemory = __FinishATOnMemory;
			this._PreferredCurrency = __PreferredCurrency;
			this._FinishATOnHibernate = __FinishATOnHibernate;
			this._NoneSign = __NoneSign;
			this._OPT_Checks = __OPT_Checks;
			this._OPTMaxExecTime_ms = __OPTMaxExecTime_ms;
			this._OPTTimeout_ms = __OPTTimeout_ms;
			this._OrderGenerate_Checks = __OrderGenerate_Checks;
			this._OrderGenerateTimeout_ms = __OrderGenerateTimeout_ms;
			this._OrderMaxTimeline_ms = __OrderMaxTimeline_ms;
			this._StrategyCalcDelay_Checks = __StrategyCalcDelay_Checks;
			this._StrategyCalcDelayStopATTimeout_ms = __StrategyCalcDelayStopATTimeout_ms;
			this._StrategyCalcDelayWarnTimeout_ms = __StrategyCalcDelayWarnTimeout_ms;
			this._StudyServer_Checks = __StudyServer_Checks;
			this._StudyServerTimeout_ms = __StudyServerTimeout_ms;
			this._UIChecker_Checks = __UIChecker_Checks;
			this._UICheckerTimeout_ms = __UICheckerTimeout_ms;
			this._ModifyCancelTimeOutAlert = __ModifyCancelTimeOutAlert;
			this._ModifyCancelTimeOut = __ModifyCancelTimeOut;
			this._OrderStatusDelayAlert = __OrderStatusDelayAlert;
			this._OrderStatusDelayWarning = __OrderStatusDelayWarning;
			this._PlaceTimeOutAlert = __PlaceTimeOutAlert;
			this._PlaceTimeOut = __PlaceTimeOut;
		}

		/// <summary>
		/// Each accessor pair reads or replaces its field directly. The setter accepts any boxed
		/// struct, so assigning a bool after an int changes the type that later unboxing must use.
		/// </summary>
		public System.ValueType ShowErrorPopUp
		{
			get
			{
				return _ShowErrorPopUp;
			}
			set
			{
				_ShowErrorPopUp = value;
			}
		}
		public System.ValueType SoundAlert
		{
			get
			{
				return _SoundAlert;
			}
			set
			{
				_SoundAlert = value;
			}
		}
		public System.ValueType ReqOrderConfirmation
		{
			get
			{
				return _ReqOrderConfirmation;
			}
			set
			{
				_ReqOrderConfirmation = value;
			}
		}
		public System.ValueType ReqClosePosition
		{
			get
			{
				return _ReqClosePosition;
			}
			set
			{
				_ReqClosePosition = value;
			}
		}
		public System.ValueType ReqReversePosition
		{
			get
			{
				return _ReqReversePosition;
			}
			set
			{
				_ReqReversePosition = value;
			}
		}
		public System.ValueType ReqFlatEveryPosition
		{
			get
			{
				return _ReqFlatEveryPosition;
			}
			set
			{
				_ReqFlatEveryPosition = value;
			}
		}
		public System.ValueType ReqHKOrderConfirm
		{
			get
			{
				return _ReqHKOrderConfirm;
			}
			set
			{
				_ReqHKOrderConfirm = value;
			}
		}
		public System.ValueType AvgPriceFromBroker
		{
			get
			{
				return _AvgPriceFromBroker;
			}
			set
			{
				_AvgPriceFromBroker = value;
			}
		}
		public System.ValueType DelayDblClick
		{
			get
			{
				return _DelayDblClick;
			}
			set
			{
				_DelayDblClick = value;
			}
		}
		/// <summary>
		/// Enum-typed properties return the stored value itself, so no unboxing is needed, and
		/// casting to the underlying integer gives the raw number.
		/// </summary>
		public CSGeneratorEnums.EExitStrategiesMode ATMExitStrategiesMode
		{
			get
			{
				return _ATMExitStrategiesMode;
			}
			set
			{
				_ATMExitStrategiesMode = value;
			}
		}
		public CSGeneratorEnums.EPriceOrdersEmulation StopOrderEmulateMode
		{
			get
			{
				return _StopOrderEmulateMode;
			}
			set
			{
				_StopOrderEmulateMode = value;
			}
		}
		public CSGeneratorEnums.EPriceOrdersEmulation StopLimitOrderEmulateMode
		{
			get
			{
				return _StopLimitOrderEmulateMode;
			}
			set
			{
				_StopLimitOrderEmulateMode = value;
			}
		}
		public CSGeneratorEnums.EPriceOrdersEmulation LimitOrderEmulateMode
		{
			get
			{
				return _LimitOrderEmulateMode;
			}
			set
			{
				_LimitOrderEmulateMode = value;
			}
		}
		public CSGeneratorEnums.ECancelCloseATMode StopATCancelOrdersMode
		{
			get
			{
				return _StopATCancelOrdersMode;
			}
			set
			{
				_StopATCancelOrdersMode = value;
			}
		}
		public CSGeneratorEnums.ECancelCloseATMode StopATClosePositionMode
		{
			get
			{
				return _StopATClosePositionMode;
			}
			set
			{
				_StopATClosePositionMode = value;
			}
		}
		public CSGeneratorEnums.ECloseATOnEnvironmentProblems FinishATOnGDI
		{
			get
			{
				return _FinishATOnGDI;
			}
			set
			{
				_FinishATOnGDI = value;
			}
		}
		public CSGeneratorEnums.ECloseATOnEnvironmentProblems FinishATOnMemory
		{
			get
			{
				return _FinishATOnMemory;
			}
			set
			{
				_FinishATOnMemory = value;
			}
		}
		public CSGeneratorEnums.tagTSCURRENCY PreferredCurrency
		{
			get
			{
				return _PreferredCurrency;
			}
			set
			{
				_PreferredCurrency = value;
			}
		}
		public System.ValueType FinishATOnHibernate
		{
			get
			{
				return _FinishATOnHibernate;
			}
			set
			{
				_FinishATOnHibernate = value;
			}
		}
		/// <summary>
		/// String properties return the stored string reference. Strings are immutable, so a caller
		/// cannot alter the stored text through it, only replace it with the setter.
		/// </summary>
		public string NoneSign
		{
			get
			{
				return _NoneSign;
			}
			set
			{
				_NoneSign = value;
			}
		}
		public string OPT_Checks
		{
			get
			{
				return _OPT_Checks;
			}
			set
			{
				_OPT_Checks = value;
			}
		}
		public string OPTMaxExecTime_ms
		{
			get
			{
				return _OPTMaxExecTime_ms;
			}
			set
			{
				_OPTMaxExecTime_ms = value;
			}
		}
		public string OPTTimeout_ms
		{
			get
			{
				return _OPTTimeout_ms;
			}
			set
			{
				_OPTTimeout_ms = value;
			}
		}
		public string OrderGenerate_Checks
		{
			get
			{
				return _OrderGenerate_Checks;
			}
			set
			{
				_OrderGenerate_Checks = value;
			}
		}
		public string OrderGenerateTimeout_ms
		{
			get
			{
				return _OrderGenerateTimeout_ms;
			}
			set
			{
				_OrderGenerateTimeout_ms = value;
			}
		}
		public string OrderMaxTimeline_ms
		{
			get
			{
				return _OrderMaxTimeline_ms;
			}
			set
			{
				_OrderMaxTimeline_ms = value;
			}
		}
		public string StrategyCalcDelay_Checks
		{
			get
			{
				return _StrategyCalcDelay_Checks;
			}
			set
			{
				_StrategyCalcDelay_Checks = value;
			}
		}
		public string StrategyCalcDelayStopATTimeout_ms
		{
			get
			{
				return _StrategyCalcDelayStopATTimeout_ms;
			}
			set
			{
				_StrategyCalcDelayStopATTimeout_ms = value;
			}
		}
		public string StrategyCalcDelayWarnTimeout_ms
		{
			get
			{
				return _StrategyCalcDelayWarnTimeout_ms;
			}
			set
			{
				_StrategyCalcDelayWarnTimeout_ms = value;
			}
		}
		public string StudyServer_Checks
		{
			get
			{
				return _StudyServer_Checks;
			}
			set
			{
				_StudyServer_Checks = value;
			}
		}
		public string StudyServerTimeout_ms
		{
			get
			{
				return _StudyServerTimeout_ms;
			}
			set
			{
				_StudyServerTimeout_ms = value;
			}
		}
		public string UIChecker_Checks
		{
			get
			{
				return _UIChecker_Checks;
			}
			set
			{
				_UIChecker_Checks = value;
			}
		}
		public string UICheckerTimeout_ms
		{
			get
			{
				return _UICheckerTimeout_ms;
			}
			set
			{
				_UICheckerTimeout_ms = value;
			}
		}
		public System.ValueType ModifyCancelTimeOutAlert
		{
			get
			{
				return _ModifyCancelTimeOutAlert;
			}
			set
			{
				_ModifyCancelTimeOutAlert = value;
			}
		}
		public System.ValueType ModifyCancelTimeOut
		{
			get
			{
				return _ModifyCancelTimeOut;
			}
			set
			{
				_ModifyCancelTimeOut = value;
			}
		}
		public System.ValueType OrderStatusDelayAlert
		{
			get
			{
				return _OrderStatusDelayAlert;
			}
			set
			{
				_OrderStatusDelayAlert = value;
			}
		}
		public System.ValueType OrderStatusDelayWarning
		{
			get
			{
				return _OrderStatusDelayWarning;
			}
			set
			{
				_OrderStatusDelayWarning = value;
			}
		}
		public System.ValueType PlaceTimeOutAlert
		{
			get
			{
				return _PlaceTimeOutAlert;
			}
			set
			{
				_PlaceTimeOutAlert = value;
			}
		}
		/// <summary>
		/// This is the last entry, at index 38 in properties. A preference added after it goes at
		/// index 39, with the array size raised to 40.
		/// </summary>
		public System.ValueType PlaceTimeOut
		{
			get
			{
				return _PlaceTimeOut;
			}
			set
			{
				_PlaceTimeOut = value;
			}
		}
	}
}
