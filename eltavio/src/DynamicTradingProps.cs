/*
 * Holds sixteen settings in one record: fourteen boxed values, one
 * CSGeneratorEnums.EnumOptimizationTimeType and the string m_reportsPath. The constructor takes
 * them in the order they are declared and stores each one unchanged. Every property is a plain
 * get/set with no range or consistency checks, so any limits among related values are left to the
 * code that reads them. The static properties array repeats the names in that same order.
 */
using System;

namespace eltavio {
public class DynamicTradingProps {

    #region Class.variables

    private System.ValueType _m_enable = null;

	/// <summary>
	/// The enum field has no null initializer because an enum cannot be null; unlike the boxed
	/// fields it always holds some EnumOptimizationTimeType value, and the constructor always sets
	/// it.
	/// </summary>
	private CSGeneratorEnums.EnumOptimizationTimeType _m_optTimeType;

	/// <summary>
	/// m_timeOfDay and m_optTimeUnits are boxed, with no unit or type fixed here; a reader must
	/// unbox to whichever struct the caller boxed, otherwise the cast throws InvalidCastException.
	/// </summary>
	private System.ValueType _m_timeOfDay = null;

	private System.ValueType _m_optTimeUnits = null;

	private System.ValueType _m_stopOptimizeSessionStart = null;

	private System.ValueType _m_confirmation = null;

	private System.ValueType _m_applyAuto = null;

	private System.ValueType _m_criterionPcntCheck = null;

	private System.ValueType _m_save_results = null;

	/// <summary>
	/// m_MaxCores and m_processorCoresDecreaseFromMax are stored independently: nothing stops the
	/// decrease from exceeding the maximum, or either value from being zero or negative.
	/// </summary>
	private System.ValueType _m_MaxCores = null;

	private System.ValueType _m_processorCoresDecreaseFromMax = null;

	/// <summary>
	/// m_maxTimeHours is unchecked, so a zero, negative or null value is stored as given;
	/// m_applyOnMaxTimeExceeded sits beside it with no link enforced here.
	/// </summary>
	private System.ValueType _m_maxTimeHours = null;

	private System.ValueType _m_applyOnMaxTimeExceeded = null;

	private System.ValueType _m_useManyTimesOptimization = null;

	/// <summary>
	/// m_everyMinutesAfterLastOptimization is kept whatever m_useManyTimesOptimization holds; the
	/// class does not clear or ignore one based on the other.
	/// </summary>
	private System.ValueType _m_everyMinutesAfterLastOptimization = null;

	private string _m_reportsPath = null;

	#endregion

	/// <summary>
	/// Arguments must follow the declaration order exactly. Fourteen parameters share the
	/// System.ValueType type, so swapping two of them still compiles and quietly puts the values in
	/// the wrong fields.
	/// </summary>
	public DynamicTradingProps(
    System.ValueType    __m_enable,
		CSGeneratorEnums.EnumOptimizationTimeType	__m_optTimeType,
		System.ValueType	__m_timeOfDay,
		System.ValueType	__m_optTimeUnits,
		System.ValueType	__m_stopOptimizeSessionStart,
		System.ValueType	__m_confirmation,
		System.ValueType	__m_applyAuto,
		System.ValueType	__m_criterionPcntCheck,
		System.ValueType	__m_save_results,
		System.ValueType	__m_MaxCores,
		System.ValueType	__m_processorCoresDecreaseFromMax,
		System.ValueType	__m_maxTimeHours,
		System.ValueType	__m_applyOnMaxTimeExceeded,
		System.ValueType	__m_useManyTimesOptimization,
		System.ValueType	__m_everyMinutesAfterLastOptimization,
		string				__m_reportsPath)
	{
        this._m_enable = __m_enable;
		this._m_optTimeType = __m_optTimeType;
		this._m_timeOfDay = __m_timeOfDay;
		this._m_optTimeUnits = __m_optTimeUnits;
		this._m_stopOptimizeSessionStart = __m_stopOptimizeSessionStart;
		this._m_confirmation = __m_confirmation;
		this._m_applyAuto = __m_applyAuto;
		this._m_criterionPcntCheck = __m_criterionPcntCheck;
		this._m_save_results = __m_save_results;
		this._m_MaxCores = __m_MaxCores;
		this._m_processorCoresDecreaseFromMax = __m_processorCoresDecreaseFromMax;
		this._m_maxTimeHours = __m_maxTimeHours;
		this._m_applyOnMaxTimeExceeded = __m_applyOnMaxTimeExceeded;
		this._m_useManyTimesOptimization = __m_useManyTimesOptimization;
		this._m_everyMinutesAfterLastOptimization = __m_everyMinutesAfterLastOptimization;
		this._m_reportsPath = __m_reportsPath;
	}

	public System.ValueType m_enable
	{
		get {
			return _m_enable;
		}
		set {
			_m_enable = value;
		}
	}

	public CSGeneratorEnums.EnumOptimizationTimeType m_optTimeType
	{
		get {
			return _m_optTimeType;
		}
		set {
			_m_optTimeType = value;
		}
	}

	public System.ValueType m_timeOfDay
	{
		get {
			return _m_timeOfDay;
		}
		set {
			_m_timeOfDay = value;
		}
	}

	public System.ValueType m_optTimeUnits
	{
		get {
			return _m_optTimeUnits;
		}
		set {
			_m_optTimeUnits = value;
		}
	}

	public System.ValueType m_stopOptimizeSessionStart
	{
		get {
			return _m_stopOptimizeSessionStart;
		}
		set {
			_m_stopOptimizeSessionStart = value;
		}
	}

	public System.ValueType m_confirmation
	{
		get {
			return _m_confirmation;
		}
		set {
			_m_confirmation = value;
		}
	}

	public System.ValueType m_applyAuto
	{
		get {
			return _m_applyAuto;
		}
		set {
			_m_applyAuto = value;
		}
	}

	public System.ValueType m_criterionPcntCheck
	{
		get {
			return _m_criterionPcntCheck;
		}
		set {
			_m_criterionPcntCheck = value;
		}
	}

	public System.ValueType m_save_results
	{
		get {
			return _m_save_results;
		}
		set {
			_m_save_results = value;
		}
	}

	public System.ValueType m_MaxCores
	{
		get {
			return _m_MaxCores;
		}
		set {
			_m_MaxCores = value;
		}
	}

	public System.ValueType m_processorCoresDecreaseFromMax
	{
		get {
			return _m_processorCoresDecreaseFromMax;
		}
		set {
			_m_processorCoresDecreaseFromMax = value;
		}
	}

	public System.ValueType m_maxTimeHours
	{
		get {
			return _m_maxTimeHours;
		}
		set {
			_m_maxTimeHours = value;
		}
	}

	public System.ValueType m_applyOnMaxTimeExceeded
	{
		get {
			return _m_applyOnMaxTimeExceeded;
		}
		set {
			_m_applyOnMaxTimeExceeded = value;
		}
	}

	public System.ValueType m_useManyTimesOptimization
	{
		get {
			return _m_useManyTimesOptimization;
		}
		set {
			_m_useManyTimesOptimization = value;
		}
	}

	public System.ValueType m_everyMinutesAfterLastOptimization
	{
		get {
			return _m_everyMinutesAfterLastOptimization;
		}
		set {
			_m_everyMinutesAfterLastOptimization = value;
		}
	}

	public string m_reportsPath
	{
		get {
			return _m_reportsPath;
		}
		set {
			_m_reportsPath = value;
		}
	}

//  properties describing a real-class - 'def':'DynamicTradingProps'
    public static string[] properties = 
    { 
        "m_enable", 
		"m_optTimeType", 
		"m_timeOfDay", 
		"m_optTimeUnits", 
		"m_stopOptimizeSessionStart", 
		"m_confirmation", 
		"m_applyAuto", 
		"m_criterionPcntCheck", 
		"m_save_results", 
		"m_MaxCores", 
		"m_processorCoresDecreaseFromMax", 
		"m_maxTimeHours", 
		"m_applyOnMaxTimeExceeded", 
		"m_useManyTimesOptimization", 
		"m_everyMinutesAfterLastOptimization", 
		"m_reportsPath" 
    };
}

}
