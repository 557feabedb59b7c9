/*
 * Command data holding a boxed command identifier, a boxed chartID and a boxed turnOn value, each
 * set by the constructor and replaceable through its property.
 */
using System;

namespace eltavio {
public class CChartATSwitchCmd {

    #region Class.variables

    private System.ValueType _cmdID = null;

	private System.ValueType _chartID = null;

	/// <summary>
	/// turnOn is typed System.ValueType rather than bool, so it may be null and must be unboxed to
	/// the exact stored type when read.
	/// </summary>
	private System.ValueType _turnOn = null;

	#endregion

	public CChartATSwitchCmd(
    System.ValueType    __cmdID,
		System.ValueType	__chartID,
		System.ValueType	__turnOn)
	{
        this._cmdID = __cmdID;
		this._chartID = __chartID;
		this._turnOn = __turnOn;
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

	public System.ValueType chartID
	{
		get {
			return _chartID;
		}
		set {
			_chartID = value;
		}
	}

	public System.ValueType turnOn
	{
		get {
			return _turnOn;
		}
		set {
			_turnOn = value;
		}
	}

//  properties describing a real-class - 'def':'CChartATSwitchCmd'
    public static string[] properties = 
    { 
        "cmdID", 
		"chartID", 
		"turnOn" 
    };
}

}
