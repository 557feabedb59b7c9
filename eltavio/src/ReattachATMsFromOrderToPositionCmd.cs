/*
 * Command data pairing a boxed command identifier and a boxed mcID with a CManualOrder, each
 * stored unchanged by the constructor and exposed as get/set properties.
 */
using System;

namespace eltavio {
public class ReattachATMsFromOrderToPositionCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private System.ValueType _mcID = null;

	/// <summary>
	/// The CManualOrder is kept by reference and may be null, since no check is made here.
	/// </summary>
	private CManualOrder _order = null;

	#endregion

	public ReattachATMsFromOrderToPositionCmd(
    System.ValueType    __cmdID,
		System.ValueType	__mcID,
		CManualOrder	__order)
	{
        this._cmdID = __cmdID;
		this._mcID = __mcID;
		this._order = __order;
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

	public System.ValueType mcID
	{
		get {
			return _mcID;
		}
		set {
			_mcID = value;
		}
	}

	public CManualOrder order
	{
		get {
			return _order;
		}
		set {
			_order = value;
		}
	}

//  properties describing a real-class - 'def':'ReattachATMsFromOrderToPositionCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"mcID", 
		"order" 
    };
}

}
