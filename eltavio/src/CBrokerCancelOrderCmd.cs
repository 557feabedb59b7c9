/*
 * Pairs a boxed command identifier with the boxed identifier of an order. Both are stored as
 * given, and the static properties array names them in constructor order.
 */
using System;

namespace eltavio {
public class CBrokerCancelOrderCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private System.ValueType _orderID = null;

	#endregion

	public CBrokerCancelOrderCmd(
    System.ValueType    __cmdID,
		System.ValueType	__orderID)
	{
        this._cmdID = __cmdID;
		this._orderID = __orderID;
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

//  properties describing a real-class - 'def':'CBrokerCancelOrderCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"orderID" 
    };
}

}
