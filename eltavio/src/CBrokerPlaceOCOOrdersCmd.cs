/*
 * Command data for a group of orders on one symbol and account: a boxed command identifier, an ids
 * array and a COrder array, each kept as passed. The static properties array lists the five names
 * in constructor order.
 */
using System;

namespace eltavio {
public class CBrokerPlaceOCOOrdersCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private string _symbol = null;

	private string _accountName = null;

	/// <summary>
	/// The two arrays are separate and unchecked: their lengths may differ, either may be null, and
	/// both are kept by reference rather than copied.
	/// </summary>
	private System.ValueType[] _ids = null;

	private COrder[] _orders = null;

	#endregion

	public CBrokerPlaceOCOOrdersCmd(
    System.ValueType    __cmdID,
		string				__symbol,
		string				__accountName,
		System.ValueType[]	__ids,
		COrder[]			__orders)
	{
        this._cmdID = __cmdID;
		this._symbol = __symbol;
		this._accountName = __accountName;
		this._ids = __ids;
		this._orders = __orders;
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

	public System.ValueType[] ids
	{
		get {
			return _ids;
		}
		set {
			_ids = value;
		}
	}

	public COrder[] orders
	{
		get {
			return _orders;
		}
		set {
			_orders = value;
		}
	}

//  properties describing a real-class - 'def':'CBrokerPlaceOCOOrdersCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"symbol", 
		"accountName", 
		"ids", 
		"orders" 
    };
}

}
