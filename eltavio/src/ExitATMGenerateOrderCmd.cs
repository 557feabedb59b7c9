/*
 * Holds the same kinds of values as EntryATMPlaceOrderCmd, with an ATMID string in place of a
 * PositionID: a boxed command identifier, a boxed atmHostID, an ETM_ATMStrategyType, the ATMID and
 * a CSimplePlacedOrder. The constructor stores them unchanged, and the static properties array
 * names them in constructor order.
 */
using System;

namespace eltavio {
public class ExitATMGenerateOrderCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private System.ValueType _atmHostID = null;

	private CSGeneratorEnums.ETM_ATMStrategyType _atmType;

	private string _ATMID = null;

	private CSimplePlacedOrder _order = null;

	#endregion

	/// <summary>
	/// atmType comes before ATMID here, while EntryATMPlaceOrderCmd takes positionID before
	/// atmType, so callers must follow each constructor's own parameter order.
	/// </summary>
	public ExitATMGenerateOrderCmd(
    System.ValueType    __cmdID,
		System.ValueType	__atmHostID,
		CSGeneratorEnums.ETM_ATMStrategyType	__atmType,
		string				__ATMID,
		CSimplePlacedOrder	__order)
	{
        this._cmdID = __cmdID;
		this._atmHostID = __atmHostID;
		this._atmType = __atmType;
		this._ATMID = __ATMID;
		this._order = __order;
	}

	public System.ValueType cmdID
	{
		get {
			return _cmdID;
		}
		set {
			_cmdID = value;
		}
	}

	public System.ValueType atmHostID
	{
		get {
			return _atmHostID;
		}
		set {
			_atmHostID = value;
		}
	}

	public CSGeneratorEnums.ETM_ATMStrategyType atmType
	{
		get {
			return _atmType;
		}
		set {
			_atmType = value;
		}
	}

	public string ATMID
	{
		get {
			return _ATMID;
		}
		set {
			_ATMID = value;
		}
	}

	public CSimplePlacedOrder order
	{
		get {
			return _order;
		}
		set {
			_order = value;
		}
	}

//  properties describing a real-class - 'def':'ExitATMGenerateOrderCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"atmHostID", 
		"atmType", 
		"ATMID", 
		"order" 
    };
}

}
