/*
 * Command data for one order: the symbol, the account name, a boxed command identifier, a boxed
 * orderID and a COrder. The constructor stores all of them unchanged, and the get/set properties
 * expose them with no validation.
 */
using System;

namespace eltavio {
public class CBrokerPlaceOrderCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private string _symbol = null;

	private string _accountName = null;

	/// <summary>
	/// orderID is passed separately from the COrder, so the two are not checked against each other;
	/// the order object is held by reference, not copied.
	/// </summary>
	private System.ValueType _orderID = null;

	private COrder _order = null;

	#endregion

	public CBrokerPlaceOrderCmd(
    System.ValueType    __cmdID,
		string				__symbol,
		string				__accountName,
		System.ValueType	__orderID,
		COrder				__order)
	{
        this._cmdID = __cmdID;
		this._symbol = __symbol;
		this._accountName = __accountName;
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

	public string symbol
	{
		get {
			return _symbol;
		}
		set {
			_symbol = value;
		}
	}

	public string accountName
	{
		get {
			return _accountName;
		}
		set {
			_accountName = value;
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

//  properties describing a real-class - 'def':'CBrokerPlaceOrderCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"symbol", 
		"accountName", 
		"orderID", 
		"order" 
    };
}

}
