/*
 * Command data carrying a boxed command identifier, an ATMID string, a boxed atmHostID and a boxed
 * TragetQuantity. The constructor stores them in that order, and the static properties array
 * repeats the same order.
 */
using System;

namespace eltavio {
public class CreateATMStrategyMASTERCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private string _ATMID = null;

	private System.ValueType _atmHostID = null;

	/// <summary>
	/// TragetQuantity is spelled this way in the field, the property and the properties array
	/// alike, so any code that looks the property up by name must use this exact spelling.
	/// </summary>
	private System.ValueType _TragetQuantity = null;

	#endregion

	public CreateATMStrategyMASTERCmd(
    System.ValueType    __cmdID,
		string				__ATMID,
		System.ValueType	__atmHostID,
		System.ValueType	__TragetQuantity)
	{
        this._cmdID = __cmdID;
		this._ATMID = __ATMID;
		this._atmHostID = __atmHostID;
		this._TragetQuantity = __TragetQuantity;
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

	public string ATMID
	{
		get {
			return _ATMID;
		}
		set {
			_ATMID = value;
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

	public System.ValueType TragetQuantity
	{
		get {
			return _TragetQuantity;
		}
		set {
			_TragetQuantity = value;
		}
	}

//  properties describing a real-class - 'def':'CreateATMStrategyMASTERCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"ATMID", 
		"atmHostID", 
		"TragetQuantity" 
    };
}

}
