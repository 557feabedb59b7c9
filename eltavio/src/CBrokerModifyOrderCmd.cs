/*
 * Command data made of a boxed command identifier, a boxed order identifier and a COrder object,
 * each stored as passed and exposed by get/set properties.
 */
using System;

namespace eltavio {
public class CBrokerModifyOrderCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private System.ValueType _orderID = null;

	/// <summary>
	/// The COrder is held by reference, so edits made to it after construction are seen by whoever
	/// reads order.
	/// </summary>
	private COrder _order = null;

	#endregion

	public CBrokerModifyOrderCmd(
    System.ValueType    __cmdID,
		System.ValueType	__orderID,
		COrder				__order)
	{
        this._cmdID = __cmdID;
		this._orderID = __orderID;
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

	public System.ValueType orderID
	{
		get {
			return _orderID;
		}
		set {
			_orderID = value;
		}
	}

	public COrder order
	{
		get {
			return _order;
		}
		set {
			_order = value;
		}
	}

//  properties describing a real-class - 'def':'CBrokerModifyOrderCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"orderID", 
		"order" 
    };
}

}
