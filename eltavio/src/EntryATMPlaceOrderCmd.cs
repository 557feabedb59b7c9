/*
 * Command data linking an order to an ATM host and a position: a boxed command identifier, a boxed
 * atmHostID, a PositionID, an ETM_ATMStrategyType value and a CSimplePlacedOrder. Each is stored
 * as passed and exposed through get/set properties.
 */
using System;

namespace eltavio {
public class EntryATMPlaceOrderCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private System.ValueType _atmHostID = null;

	/// <summary>
	/// positionID and order are object references kept without copying, so changes made through
	/// other references show here.
	/// </summary>
	private PositionID _positionID = null;

	/// <summary>
	/// atmType is an enum, so unlike the other fields it cannot be null and has no unset state.
	/// </summary>
	private CSGeneratorEnums.ETM_ATMStrategyType _atmType;

	private CSimplePlacedOrder _order = null;

	#endregion

	public EntryATMPlaceOrderCmd(
    System.ValueType    __cmdID,
		System.ValueType	__atmHostID,
		PositionID	__positionID,
		CSGeneratorEnums.ETM_ATMStrategyType	__atmType,
		CSimplePlacedOrder	__order)
	{
        this._cmdID = __cmdID;
		this._atmHostID = __atmHostID;
		this._positionID = __positionID;
		this._atmType = __atmType;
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

	public PositionID positionID
	{
		get {
			return _positionID;
		}
		set {
			_positionID = value;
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

	public CSimplePlacedOrder order
	{
		get {
			return _order;
		}
		set {
			_order = value;
		}
	}

//  properties describing a real-class - 'def':'EntryATMPlaceOrderCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"atmHostID", 
		"positionID", 
		"atmType", 
		"order" 
    };
}

}
