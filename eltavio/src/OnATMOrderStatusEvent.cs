/*
 * Event record combining a boxed event identifier, a boxed atmHostID, a boxed mcID and a
 * CMTStrategyOrder. All are stored unchanged by the constructor and exposed as get/set properties,
 * and the static properties array names them in that order.
 */
using System;

namespace eltavio {
public class OnATMOrderStatusEvent {

    #region Class.variables

    private System.ValueType _eventID = null;

	private System.ValueType _atmHostID = null;

	private System.ValueType _mcID = null;

	/// <summary>
	/// The order is held by reference, so changes made to the CMTStrategyOrder after the event is
	/// built are visible to readers of order.
	/// </summary>
	private CMTStrategyOrder _order = null;

	#endregion

	public OnATMOrderStatusEvent(
    System.ValueType    __eventID,
		System.ValueType	__atmHostID,
		System.ValueType	__mcID,
		CMTStrategyOrder	__order)
	{
        this._eventID = __eventID;
		this._atmHostID = __atmHostID;
		this._mcID = __mcID;
		this._order = __order;
	}

	public System.ValueType eventID
	{
		get {
			return _eventID;
		}
		set {
			_eventID = value;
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

	public System.ValueType mcID
	{
		get {
			return _mcID;
		}
		set {
			_mcID = value;
		}
	}

	public CMTStrategyOrder order
	{
		get {
			return _order;
		}
		set {
			_order = value;
		}
	}

//  properties describing a real-class - 'def':'OnATMOrderStatusEvent'
    public static string[] properties = 
    { 
        "eventID", 
		"atmHostID", 
		"mcID", 
		"order" 
    };
}

}
