/*
 * Wraps a single boxed command identifier that the constructor stores unchanged and the property
 * reads or replaces, so the static properties array lists just that one name.
 */
using System;

namespace eltavio {
public class CBrokerDisconnectCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	#endregion

	public CBrokerDisconnectCmd(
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

//  properties describing a real-class - 'def':'CBrokerDisconnectCmd'
    public static string[] properties = 
    { 
        "cmdID" 
    };
}

}
