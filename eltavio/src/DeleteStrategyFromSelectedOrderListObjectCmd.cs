/*
 * Carries only a command identifier; no other data travels with this object.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for DeleteStrategyFromSelectedOrderListObjectCmd.
	/// </summary>
	public class DeleteStrategyFromSelectedOrderListObjectCmd
	{
		private ValueType _cmdID;

		public DeleteStrategyFromSelectedOrderListObjectCmd(
			ValueType __cmdID)
		{
			_cmdID = __cmdID;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		/// <summary>
		/// Names the single cmdID property as a string.
		/// </summary>
		public static string[] properties = { 
			"cmdID"};
	}

}
