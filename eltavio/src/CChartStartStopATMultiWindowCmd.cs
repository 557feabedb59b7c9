/*
 * Holds a command identifier and a turnOn flag, both stored as boxed ValueType values.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for CChartStartStopATMultiWindowCmd.
	/// </summary>
	public class CChartStartStopATMultiWindowCmd
	{
		private ValueType _cmdID;
		/// <summary>
		/// Not typed bool, so readers must unbox it; any boxed struct or null can be stored.
		/// </summary>
		private ValueType _turnOn;

		public CChartStartStopATMultiWindowCmd(
			ValueType __cmdID,
			ValueType __turnOn)
		{
			_cmdID = __cmdID;
			_turnOn = __turnOn;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public ValueType turnOn {
			get {
				return _turnOn;
			}
			set {
				_turnOn = value;
			}
		}

		/// <summary>
		/// Names both properties in constructor order.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"turnOn"};
	}

}
