/*
 * Event record reporting an order's state for one symbol and account. It carries a boxed orderID
 * and a string brokerOrderID side by side, along with an ocoID string and boxed filled, avgPrice
 * and fillPrice values. The constructor stores all nine arguments unchanged, and the static
 * properties array lists their names in constructor parameter order.
 */
using System;

namespace eltavio {
public class CBrokerOrderStatus {

    #region Class.variables

    private System.ValueType _eventID = null;

	private string _symbol = null;

	private string _accountName = null;

	/// <summary>
	/// orderID is a boxed value while brokerOrderID is a string, so comparing them needs a
	/// conversion; they are separate fields and nothing here keeps them consistent.
	/// </summary>
	private System.ValueType _orderID = null;

	private string _brokerOrderID = null;

	private string _ocoID = null;

	/// <summary>
	/// filled, avgPrice and fillPrice stay null until set, so a reader must handle null before
	/// unboxing them.
	/// </summary>
	private System.ValueType _filled = null;

	private System.ValueType _avgPrice = null;

	private System.ValueType _fillPrice = null;

	#endregion

	public CBrokerOrderStatus(
    System.ValueType    __eventID,
		string				__symbol,
		string				__accountName,
		System.ValueType	__orderID,
		string				__brokerOrderID,
		string				__ocoID,
		System.ValueType	__filled,
		System.ValueType	__avgPrice,
		System.ValueType	__fillPrice)
	{
        this._eventID = __eventID;
		this._symbol = __symbol;
		this._accountName = __accountName;
		this._orderID = __orderID;
		this._brokerOrderID = __brokerOrderID;
		this._ocoID = __ocoID;
		this._filled = __filled;
		this._avgPrice = __avgPrice;
		this._fillPrice = __fillPrice;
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

	public string brokerOrderID
	{
		get {
			return _brokerOrderID;
		}
		set {
			_brokerOrderID = value;
		}
	}

	public string ocoID
	{
		get {
			return _ocoID;
		}
		set {
			_ocoID = value;
		}
	}

	public System.ValueType filled
	{
		get {
			return _filled;
		}
		set {
			_filled = value;
		}
	}

	public System.ValueType avgPrice
	{
		get {
			return _avgPrice;
		}
		set {
			_avgPrice = value;
		}
	}

	public System.ValueType fillPrice
	{
		get {
			return _fillPrice;
		}
		set {
			_fillPrice = value;
		}
	}

//  properties describing a real-class - 'def':'CBrokerOrderStatus'
    public static string[] properties = 
    { 
        "eventID", 
		"symbol", 
		"accountName", 
		"orderID", 
		"brokerOrderID", 
		"ocoID", 
		"filled", 
		"avgPrice", 
		"fillPrice" 
    };
}

}
