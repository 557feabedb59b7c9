/*
 * Event record with only a boxed event identifier and a boxed atmHostID, both stored by the
 * constructor and readable or replaceable through properties without checks.
 */
using System;

namespace eltavio {
public class MasterStrategyRebalanceEvent {

    #region Class.variables

    private System.ValueType _eventID = null;

	private System.ValueType _atmHostID = null;

	#endregion

	/// <summary>
	/// Both arguments accept null, which is stored as given.
	/// </summary>
	public MasterStrategyRebalanceEvent(
    System.ValueType    __eventID,
		System.ValueType	__atmHostID)
	{
        this._eventID = __eventID;
		this._atmHostID = __atmHostID;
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

	public System.ValueType atmHostID
	{
		get {
			return _atmHostID;
		}
		set {
			_atmHostID = value;
		}
	}

//  properties describing a real-class - 'def':'MasterStrategyRebalanceEvent'
    public static string[] properties = 
    { 
        "eventID", 
		"atmHostID" 
    };
}

}
