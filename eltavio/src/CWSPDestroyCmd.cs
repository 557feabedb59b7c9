/*
 * Holds a command identifier, a wspID and a name: the same first three values as CWSPCreateCmd but
 * without a frame type or startup flag.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for CWSPDestroyCmd.
	/// </summary>
	public class CWSPDestroyCmd
	{
		private ValueType _cmdID;
		private ValueType _wspID;
		private string _name;

		public CWSPDestroyCmd(
			ValueType __cmdID,
			ValueType __wspID,
			string __name)
		{
			_cmdID = __cmdID;
			_wspID = __wspID;
			_name = __name;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public ValueType wspID {
			get {
				return _wspID;
			}
			set {
				_wspID = value;
			}
		}

		public string name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}

		/// <summary>
		/// Three names in constructor order.
		/// </summary>
		public static string[] properties = { "cmdID", 
											  "wspID",
											  "name"};
	}

}
