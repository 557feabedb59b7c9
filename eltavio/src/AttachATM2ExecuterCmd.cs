/*
 * Carries one command's data: a boxed command identifier, a boxed host identifier and an array of
 * ATM identifiers. The constructor stores them as passed, and the get/set properties read or
 * replace them without checks.
 */
using System;

namespace eltavio {
public class AttachATM2ExecuterCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private System.ValueType _atmHostID = null;

	/// <summary>
	/// The array is kept by reference, so later changes the caller makes to it show through this
	/// property.
	/// </summary>
	private string[] _ATMIDs_for_attachATMIDs = null;

	#endregion

	public AttachATM2ExecuterCmd(
    System.ValueType    __cmdID,
		System.ValueType	__atmHostID,
		string[]			__ATMIDs_for_attachATMIDs)
	{
        this._cmdID = __cmdID;
		this._atmHostID = __atmHostID;
		this._ATMIDs_for_attachATMIDs = __ATMIDs_for_attachATMIDs;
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

	public System.ValueType atmHostID
	{
		get {
			return _atmHostID;
		}
		set {
			_atmHostID = value;
		}
	}

	public string[] ATMIDs_for_attachATMIDs
	{
		get {
			return _ATMIDs_for_attachATMIDs;
		}
		set {
			_ATMIDs_for_attachATMIDs = value;
		}
	}

//  properties describing a real-class - 'def':'AttachATM2ExecuterCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"atmHostID", 
		"ATMIDs_for_attachATMIDs" 
    };
}

}
