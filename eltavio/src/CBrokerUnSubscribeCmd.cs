/*
 * Has the same shape as CBrokerSubscribeCmd: a boxed command identifier and a symbol, both stored
 * unchanged. The static properties array names them in constructor order.
 */
using System;

namespace eltavio {
public class CBrokerUnSubscribeCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private string _symbol = null;

	#endregion

	public CBrokerUnSubscribeCmd(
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

//  properties describing a real-class - 'def':'CBrokerUnSubscribeCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"symbol" 
    };
}

}
