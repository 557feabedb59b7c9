/*
 * Command data combining a boxed command identifier, an array of TrigerLevel entries, a boxed
 * atmHostID and an ATMID string, all stored as passed and exposed through get/set properties.
 */
using System;

namespace eltavio {
public class CreateATMStrategyTrailingStopExecutorCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	/// <summary>
	/// The trigers array is kept by reference, and its length and contents are not checked, so a
	/// null, empty or later-modified array reaches readers as it is.
	/// </summary>
	private TrigerLevel[] _trigers = null;

	private System.ValueType _atmHostID = null;

	private string _ATMID = null;

	#endregion

	public CreateATMStrategyTrailingStopExecutorCmd(
    System.ValueType    __cmdID,
		TrigerLevel[]		__trigers,
		System.ValueType	__atmHostID,
		string				__ATMID)
	{
        this._cmdID = __cmdID;
		this._trigers = __trigers;
		this._atmHostID = __atmHostID;
		this._ATMID = __ATMID;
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

	public TrigerLevel[] trigers
	{
		get {
			return _trigers;
		}
		set {
			_trigers = value;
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

	public string ATMID
	{
		get {
			return _ATMID;
		}
		set {
			_ATMID = value;
		}
	}

//  properties describing a real-class - 'def':'CreateATMStrategyTrailingStopExecutorCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"trigers", 
		"atmHostID", 
		"ATMID" 
    };
}

}
