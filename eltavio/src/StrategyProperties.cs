/*
 * Holds one set of strategy settings as a mutable record of 33 values. Each value arrives through
 * the constructor, lives in a private field, and is exposed through a get/set property with the
 * same name, m_ prefix included. The static properties array lists those 33 names in the
 * constructor's parameter order, so properties[i] names the (i+1)th argument. CommissionName is
 * text, three values are enums, and the rest are boxed into System.ValueType. No member validates,
 * converts or relates values, and an instance can be shared by reference, as StrategyATSwitchOnCmd
 * does.
 */
using System;
using CSGeneratorEnums;

namespace eltavio
{
	public class StrategyProperties
	{
		/// <summary>
		/// The static constructor replaces this null before the type is first used. The array is
		/// shared by all instances.
		/// </summary>
		public static string[] properties = null;
		private string _CommissionName;
		/// <summary>
		/// Boxed fields keep the exact struct type the caller stored, and unboxing must name that
		/// type. If m_dSlippage holds a boxed double, (double)m_dSlippage works but
		/// (float)m_dSlippage throws InvalidCastException. Convert after unboxing instead, as in
		/// (float)(double)m_dSlippage. A null field unboxed to a non-nullable type throws
		/// NullReferenceException.
		/// </summary>
		private System.ValueType _m_dSlippage;
		private System.ValueType _m_lSlippageType;
		private System.ValueType _m_ulBarReference;
		private System.ValueType _m_dInitCapital;
		private System.ValueType _m_dInterestRate;
		private System.ValueType _m_bEnablePositionLimit;
		private System.ValueType _m_ulAllowEntryCount;
		/// <summary>
		/// Enum fields store values unboxed. C# allows casting any integer to an enum, so neither
		/// the constructor nor the setter limits these to named members.
		/// </summary>
		private CSGeneratorEnums.EPositionLimitType _m_lLimitType;
		private System.ValueType _m_ulMaximumPerPosition;
		private CSGeneratorEnums.ETradeSizeType _m_lTradeSizeType;
		private System.ValueType _m_ulFixedContracts;
		private System.ValueType _m_dDollarsPerTrade;
		private System.ValueType _m_ulRoundDown;
		private System.ValueType _m_ulMinimumContracts;
		private System.ValueType _m_dPercentOfEquity;
		private CSGeneratorEnums.EBackTestingMode _m_uBTMode;
		private System.ValueType _m_lAskIndex;
		private System.ValueType _m_lBidIndex;
		/// <summary>
		/// From here to the end every field is boxed. Related-looking values such as
		/// m_bLIBAvailable and m_LIB_Enabled are stored independently, and nothing here keeps them
		/// consistent.
		/// </summary>
		private System.ValueType _m_bLIBAvailable;
		private System.ValueType _m_LIB_Enabled;
		private System.ValueType _m_LIB_unavailable_reason;
		private System.ValueType _m_LIB_Res_type;
		private System.ValueType _m_LIB_Res_size;
		private System.ValueType _m_LIBSkipIdenticalTicks;
		private System.ValueType _m_BTOFAMode;
		private System.ValueType _m_BTOFAPoints;
		private System.ValueType _m_BTOFA_TIF;
		private System.ValueType _m_LIBTimeDetalization;
		private System.ValueType _m_Currency;
		private System.ValueType _m_CalcPnLInSymbolCurrency;
		private System.ValueType _m_CalcRealTimeAsHistory;
		private System.ValueType _m_IgnoreTickCache;

		static StrategyProperties()
		{
			// Size 33 must match the entries below, indexes 0 to 32. A new setting needs the size
			// raised and its name placed where its field and constructor parameter sit.
			properties = new string[33];
			properties[0] = "CommissionName";
			properties[1] = "m_dSlippage";
			properties[2] = "m_lSlippageType";
			properties[3] = "m_ulBarReference";
			properties[4] = "m_dInitCapital";
			properties[5] = "m_dInterestRate";
			properties[6] = "m_bEnablePositionLimit";
			properties[7] = "m_ulAllowEntryCount";
			properties[8] = "m_lLimitType";
			properties[9] = "m_ulMaximumPerPosition";
			// Index 10 pairs with the eleventh constructor argument, the second of the three
			// enum-typed values. properties[8] and properties[16] name the other two.
			properties[10] = "m_lTradeSizeType";
			properties[11] = "m_ulFixedContracts";
			properties[12] = "m_dDollarsPerTrade";
			properties[13] = "m_ulRoundDown";
			properties[14] = "m_ulMinimumContracts";
			properties[15] = "m_dPercentOfEquity";
			properties[16] = "m_uBTMode";
			properties[17] = "m_lAskIndex";
			properties[18] = "m_lBidIndex";
			properties[19] = "m_bLIBAvailable";
			properties[20] = "m_LIB_Enabled";
			properties[21] = "m_LIB_unavailable_reason";
			properties[22] = "m_LIB_Res_type";
			properties[23] = "m_LIB_Res_size";
			properties[24] = "m_LIBSkipIdenticalTicks";
			properties[25] = "m_BTOFAMode";
			properties[26] = "m_BTOFAPoints";
			properties[27] = "m_BTOFA_TIF";
			properties[28] = "m_LIBTimeDetalization";
			properties[29] = "m_Currency";
			properties[30] = "m_CalcPnLInSymbolCurrency";
			properties[31] = "m_CalcRealTimeAsHistory";
			properties[32] = "m_IgnoreTickCache";
		}

		/// <summary>
		/// Assigns each argument to its field without checks, so null, empty or out-of-range inputs
		/// are stored unchanged. Most parameters share the ValueType type, so the compiler cannot
		/// catch two swapped arguments. Passing the m_dInitCapital value in the m_dSlippage
		/// position, for example, compiles and stores it under m_dSlippage.
		/// </summary>
		public StrategyProperties(string __CommissionName, System.ValueType __m_dSlippage, System.ValueType __m_lSlippageType, System.ValueType __m_ulBarReference, System.ValueType __m_dInitCapital, System.ValueType __m_dInterestRate, System.ValueType __m_bEnablePositionLimit, System.ValueType __m_ulAllowEntryCount, CSGeneratorEnums.EPositionLimitType __m_lLimitType, System.ValueType __m_ulMaximumPerPosition, CSGeneratorEnums.ETradeSizeType __m_lTradeSizeType, System.ValueType __m_ulFixedContracts, System.ValueType __m_dDollarsPerTrade, System.ValueType __m_ulRoundDown, System.ValueType __m_ulMinimumContracts, System.ValueType __m_dPercentOfEquity, CSGeneratorEnums.EBackTestingMode __m_uBTMode, System.ValueType __m_lAskIndex, System.ValueType __m_lBidIndex, System.ValueType __m_bLIBAvailable, System.ValueType __m_LIB_Enabled, System.ValueType __m_LIB_unavailable_reason, System.ValueType __m_LIB_Res_type, System.ValueType __m_LIB_Res_size, System.ValueType __m_LIBSkipIdenticalTicks, System.ValueType __m_BTOFAMode, System.ValueType __m_BTOFAPoints, System.ValueType __m_BTOFA_TIF, System.ValueType __m_LIBTimeDetalization, System.ValueType __m_Currency, System.ValueType __m_CalcPnLInSymbolCurrency, System.ValueType __m_CalcRealTimeAsHistory, System.ValueType __m_IgnoreTickCache)
		{
			this._CommissionName = __CommissionName;
			this._m_dSlippage = __m_dSlippage;
			this._m_lSlippageType = __m_lSlippageType;
			this._m_ulBarReference = __m_ulBarReference;
			this._m_dInitCapital = __m_dInitCapital;
			this._m_dInterestRate = __m_dInterestRate;
			this._m_bEnablePositionLimit = __m_bEnablePositionLimit;
			this._m_ulAllowEntryCount = __m_ulAllowEntryCount;
			this._m_lLimitType = __m_lLimitType;
			this._m_ulMaximumPerPosition = __m_ulMaximumPerPosition;
			this._m_lTradeSizeType = __m_lTradeSizeType;
			this._m_ulFixedContracts = __m_ulFixedContracts;
			this._m_dDollarsPerTrade = __m_dDollarsPerTrade;
			this._m_ulRoundDown = __m_ulRoundDown;
			this._m_ulMinimumContracts = __m_ulMinimumContracts;
			this._m_dPercentOfEquity = __m_dPercentOfEquity;
			this._m_uBTMode = __m_uBTMode;
			this._m_lAskIndex = __m_lAskIndex;
			this._m_lBidIndex = __m_lBidIndex;
			this._m_bLIBAvailable = __m_bLIBAvailable;
			this._m_LIB_Enabled = __m_LIB_Enabled;
			this._m_LIB_unavailable_reason = __m_LIB_unavailable_reason;
			this._m_LIB_Res_type = __m_LIB_Res_type;
			this._m_LIB_Res_size = __m_LIB_Res_size;
			this._m_LIBSkipIdenticalTicks = __m_LIBSkipIdenticalTicks;
			this._m_BTOFAMode = __m_BTOFAMode;
			this._m_BTOFAPoints = __m_BTOFAPoints;
			this._m_BTOFA_TIF = __m_BTOFA_TIF;
			this._m_LIBTimeDetalization = __m_LIBTimeDetalization;
			this._m_Currency = __m_Currency;
			this._m_CalcPnLInSymbolCurrency = __m_CalcPnLInSymbolCurrency;
			this._m_CalcRealTimeAsHistory = __m_CalcRealTimeAsHistory;
			this._m_IgnoreTickCache = __m_IgnoreTickCache;
		}

		/// <summary>
		/// CommissionName is the only text value. The property returns the stored string reference,
		/// which cannot be changed in place, only replaced through the setter.
		/// </summary>
		public string CommissionName
		{
			get
			{
				return _CommissionName;
			}
			set
			{
				_CommissionName = value;
			}
		}
		/// <summary>
		/// Each ValueType property returns the field's box as is. Setting a value of a different
		/// struct type changes which type later unboxing must use.
		/// </summary>
		public System.ValueType m_dSlippage
		{
			get
			{
				return _m_dSlippage;
			}
			set
			{
				_m_dSlippage = value;
			}
		}
		public System.ValueType m_lSlippageType
		{
			get
			{
				return _m_lSlippageType;
			}
			set
			{
				_m_lSlippageType = value;
			}
		}
		public System.ValueType m_ulBarReference
		{
			get
			{
				return _m_ulBarReference;
			}
			set
			{
				_m_ulBarReference = value;
			}
		}
		public System.ValueType m_dInitCapital
		{
			get
			{
				return _m_dInitCapital;
			}
			set
			{
				_m_dInitCapital = value;
			}
		}
		public System.ValueType m_dInterestRate
		{
			get
			{
				return _m_dInterestRate;
			}
			set
			{
				_m_dInterestRate = value;
			}
		}
		public System.ValueType m_bEnablePositionLimit
		{
			get
			{
				return _m_bEnablePositionLimit;
			}
			set
			{
				_m_bEnablePositionLimit = value;
			}
		}
		public System.ValueType m_ulAllowEntryCount
		{
			get
			{
				return _m_ulAllowEntryCount;
			}
			set
			{
				_m_ulAllowEntryCount = value;
			}
		}
		public CSGeneratorEnums.EPositionLimitType m_lLimitType
		{
			get
			{
				return _m_lLimitType;
			}
			set
			{
				_m_lLimitType = value;
			}
		}
		public System.ValueType m_ulMaximumPerPosition
		{
			get
			{
				return _m_ulMaximumPerPosition;
			}
			set
			{
				_m_ulMaximumPerPosition = value;
			}
		}
		public CSGeneratorEnums.ETradeSizeType m_lTradeSizeType
		{
			get
			{
				return _m_lTradeSizeType;
			}
			set
			{
				_m_lTradeSizeType = value;
			}
		}
		public System.ValueType m_ulFixedContracts
		{
			get
			{
				return _m_ulFixedContracts;
			}
			set
			{
				_m_ulFixedContracts = value;
			}
		}
		public System.ValueType m_dDollarsPerTrade
		{
			get
			{
				return _m_dDollarsPerTrade;
			}
			set
			{
				_m_dDollarsPerTrade = value;
			}
		}
		public System.ValueType m_ulRoundDown
		{
			get
			{
				return _m_ulRoundDown;
			}
			set
			{
				_m_ulRoundDown = value;
			}
		}
		public System.ValueType m_ulMinimumContracts
		{
			get
			{
				return _m_ulMinimumContracts;
			}
			set
			{
				_m_ulMinimumContracts = value;
			}
		}
		public System.ValueType m_dPercentOfEquity
		{
			get
			{
				return _m_dPercentOfEquity;
			}
			set
			{
				_m_dPercentOfEquity = value;
			}
		}
		/// <summary>
		/// Returns the enum value directly, with no unboxing needed.
		/// </summary>
		public CSGeneratorEnums.EBackTestingMode m_uBTMode
		{
			get
			{
				return _m_uBTMode;
			}
			set
			{
				_m_uBTMode = value;
			}
		}
		public System.ValueType m_lAskIndex
		{
			get
			{
				return _m_lAskIndex;
			}
			set
			{
				_m_lAskIndex = value;
			}
		}
		public System.ValueType m_lBidIndex
		{
			get
			{
				return _m_lBidIndex;
			}
			set
			{
				_m_lBidIndex = value;
			}
		}
		public System.ValueType m_bLIBAvailable
		{
			get
			{
				return _m_bLIBAvailable;
			}
			set
			{
				_m_bLIBAvailable = value;
			}
		}
		public System.ValueType m_LIB_Enabled
		{
			get
			{
				return _m_LIB_Enabled;
			}
			set
			{
				_m_LIB_Enabled = value;
			}
		}
		public System.ValueType m_LIB_unavailable_reason
		{
			get
			{
				return _m_LIB_unavailable_reason;
			}
			set
			{
				_m_LIB_unavailable_reason = value;
			}
		}
		public System.ValueType m_LIB_Res_type
		{
			get
			{
				return _m_LIB_Res_type;
			}
			set
			{
				_m_LIB_Res_type = value;
			}
		}
		public System.ValueType m_LIB_Res_size
		{
			get
			{
				return _m_LIB_Res_size;
			}
			set
			{
				_m_LIB_Res_size = value;
			}
		}
		public System.ValueType m_LIBSkipIdenticalTicks
		{
			get
			{
				return _m_LIBSkipIdenticalTicks;
			}
			set
			{
				_m_LIBSkipIdenticalTicks = value;
			}
		}
		public System.ValueType m_BTOFAMode
		{
			get
			{
				return _m_BTOFAMode;
			}
			set
			{
				_m_BTOFAMode = value;
			}
		}
		public System.ValueType m_BTOFAPoints
		{
			get
			{
				return _m_BTOFAPoints;
			}
			set
			{
				_m_BTOFAPoints = value;
			}
		}
		public System.ValueType m_BTOFA_TIF
		{
			get
			{
				return _m_BTOFA_TIF;
			}
			set
			{
				_m_BTOFA_TIF = value;
			}
		}
		public System.ValueType m_LIBTimeDetalization
		{
			get
			{
				return _m_LIBTimeDetalization;
			}
			set
			{
				_m_LIBTimeDetalization = value;
			}
		}
		public System.ValueType m_Currency
		{
			get
			{
				return _m_Currency;
			}
			set
			{
				_m_Currency = value;
			}
		}
		public System.ValueType m_CalcPnLInSymbolCurrency
		{
			get
			{
				return _m_CalcPnLInSymbolCurrency;
			}
			set
			{
				_m_CalcPnLInSymbolCurrency = value;
			}
		}
		public System.ValueType m_CalcRealTimeAsHistory
		{
			get
			{
				return _m_CalcRealTimeAsHistory;
			}
			set
			{
				_m_CalcRealTimeAsHistory = value;
			}
		}
		/// <summary>
		/// This is the final entry, at index 32 in properties. Anything appended after it takes
		/// index 33 and needs the array size raised to 34.
		/// </summary>
		public System.ValueType m_IgnoreTickCache
		{
			get
			{
				return _m_IgnoreTickCache;
			}
			set
			{
				_m_IgnoreTickCache = value;
			}
		}
	}
}
