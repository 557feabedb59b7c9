/*
 * Wraps a single boxed command identifier, which the constructor stores unchanged and the property
 * reads or replaces; null is stored as is.
 */
using System;

namespace eltavio {
public class CBrokerConnectCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	#endregion

	public CBrokerConnectCmd(
    System.ValueType    __cmdID)
	{
        this._cmdID = __cmdID;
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

//  properties describing a real-class - 'def':'CBrokerConnectCmd'
    public static string[] properties = 
    { 
        "cmdID" 
    };
}

}
