/*
 * Holds a command identifier and an error message string.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnStrategyCalcErrorEvent.
	/// </summary>
	public class OnStrategyCalcErrorEvent
	{
		private ValueType _cmdID;

		/// <summary>
		/// Stored as given; this class does not build or format the message.
		/// </summary>
		private string _errorMsg;

		public OnStrategyCalcErrorEvent(
			ValueType __cmdID,
			string __errorMsg)
		{
			_cmdID = __cmdID;
			_errorMsg = __errorMsg;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public string errorMsg {
			get {
				return _errorMsg;
			}
			set {
				_errorMsg = value;
			}
		}

		/// <summary>
		/// Both property names, matching constructor order.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"errorMsg"};
	}

}
