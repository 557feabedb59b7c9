/*
 * Pairs a command identifier with an isSwitchToOn value, both boxed as ValueType.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for SwitchSignalCmd.
	/// </summary>
	public class SwitchSignalCmd
	{
		private ValueType _cmdID;
		/// <summary>
		/// Unboxing to the wrong type throws InvalidCastException, so readers must match the type
		/// the sender stored.
		/// </summary>
		private ValueType _isSwitchToOn;

		public SwitchSignalCmd(
			ValueType __cmdID,
			ValueType __isSwitchToOn)
		{
			_cmdID = __cmdID;
			_isSwitchToOn = __isSwitchToOn;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public ValueType isSwitchToOn {
			get {
				return _isSwitchToOn;
			}
			set {
				_isSwitchToOn = value;
			}
		}

		/// <summary>
		/// Names both properties in constructor order.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"isSwitchToOn"};
	}

}
