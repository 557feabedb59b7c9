/*
 * Wraps a single CManualOrder, which the constructor stores and the order property replaces; it
 * carries no cmdID, so the static properties array lists only order.
 */
namespace eltavio {
public class OnOrderUserModifyATMTrailingStopExecutorCmd {

    #region Class.variables

    private CManualOrder _order = null;

	#endregion

	public OnOrderUserModifyATMTrailingStopExecutorCmd(
		CManualOrder	__order)
	{
		this._order = __order;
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

//  properties describing a real-class - 'def':'OnOrderUserModifyATMTrailingStopExecutorCmd'
    public static string[] properties = 
    { 
        "order" 
    };
}

}
