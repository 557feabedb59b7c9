/*
 * Snapshot record for one symbol and account: a boxed event identifier, the mp, avgEntryPrice and
 * openPL values as boxed structs, plus a currency string. The constructor copies all seven
 * arguments in order, and the properties read or replace them without checks. The static
 * properties array lists the names in that same order.
 */
using System;

namespace eltavio {
public class CBrokerMPStatus {

    #region Class.variables

    private System.ValueType _eventID = null;

	private string _symbol = null;

	private string _accountName = null;

	/// <summary>
	/// The numeric fields are boxed as System.ValueType and start as null, so code reading them
	/// must test for null and unbox to the stored type; a boxed int cannot be unboxed as a double.
	/// </summary>
	private System.ValueType _mp = null;

	private System.ValueType _avgEntryPrice = null;

	private System.ValueType _openPL = null;

	private string _currency = null;

	#endregion

	public CBrokerMPStatus(
    System.ValueType    __eventID,
		string				__symbol,
		string				__accountName,
		System.ValueType	__mp,
		System.ValueType	__avgEntryPrice,
		System.ValueType	__openPL,
		string				__currency)
	{
        this._eventID = __eventID;
		this._symbol = __symbol;
		this._accountName = __accountName;
		this._mp = __mp;
		this._avgEntryPrice = __avgEntryPrice;
		this._openPL = __openPL;
		this._currency = __currency;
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

	public System.ValueType mp
	{
		get {
			return _mp;
		}
		set {
			_mp = value;
		}
	}

	public System.ValueType avgEntryPrice
	{
		get {
			return _avgEntryPrice;
		}
		set {
			_avgEntryPrice = value;
		}
	}

	public System.ValueType openPL
	{
		get {
			return _openPL;
		}
		set {
			_openPL = value;
		}
	}

	public string currency
	{
		get {
			return _currency;
		}
		set {
			_currency = value;
		}
	}

//  properties describing a real-class - 'def':'CBrokerMPStatus'
    public static string[] properties = 
    { 
        "eventID", 
		"symbol", 
		"accountName", 
		"mp", 
		"avgEntryPrice", 
		"openPL", 
		"currency" 
    };
}

}
