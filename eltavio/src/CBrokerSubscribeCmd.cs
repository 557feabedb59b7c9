/*
 * Pairs a boxed command identifier with a symbol string. The constructor stores both as given, and
 * the properties read or replace them, accepting null or empty values.
 */
using System;

namespace eltavio {
public class CBrokerSubscribeCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private string _symbol = null;

	#endregion

	public CBrokerSubscribeCmd(
    System.ValueType    __cmdID,
		string				__symbol)
	{
        this._cmdID = __cmdID;
		this._symbol = __symbol;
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

//  properties describing a real-class - 'def':'CBrokerSubscribeCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"symbol" 
    };
}

}
