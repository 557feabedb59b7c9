/*
 * Event record with a boxed event identifier and a boxed status, both stored unchanged by the
 * constructor and exposed as plain get/set properties.
 */
using System;

namespace eltavio {
public class CBrokerConnectionStatus {

    #region Class.variables

    private System.ValueType _eventID = null;

	/// <summary>
	/// Typed only as System.ValueType, so a reader must unbox to the exact type that was stored or
	/// the cast throws.
	/// </summary>
	private System.ValueType _status = null;

	#endregion

	public CBrokerConnectionStatus(
    System.ValueType    __eventID,
		System.ValueType	__status)
	{
        this._eventID = __eventID;
		this._status = __status;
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

	public System.ValueType status
	{
		get {
			return _status;
		}
		set {
			_status = value;
		}
	}

//  properties describing a real-class - 'def':'CBrokerConnectionStatus'
    public static string[] properties = 
    { 
        "eventID", 
		"status" 
    };
}

}
