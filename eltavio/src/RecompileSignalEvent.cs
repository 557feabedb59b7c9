/*
 * Pairs a command identifier with an isStart value, both stored as boxed ValueType.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for RecompileSignalEvent.
	/// </summary>
	public class RecompileSignalEvent
	{
		private ValueType _cmdID;
		/// <summary>
		/// Not typed bool, so a reader must unbox it to whatever type the sender stored.
		/// </summary>
		private ValueType _isStart;

		public RecompileSignalEvent(
			ValueType __cmdID,
			ValueType __isStart)
		{
			_cmdID = __cmdID;
			_isStart = __isStart;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public ValueType isStart {
			get {
				return _isStart;
			}
			set {
				_isStart = value;
			}
		}

		/// <summary>
		/// Both names in constructor order.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"isStart"};
	}

}
