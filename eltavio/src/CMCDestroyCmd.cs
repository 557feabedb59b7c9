/*
 * Carries a command identifier and a process identifier, both boxed, with plain get/set
 * properties.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for CMCDestroyCmd.
	/// </summary>
	public class CMCDestroyCmd
	{
		private ValueType _cmdID;
		/// <summary>
		/// Same field name and type as in CMCCreateCmd, but this class has no product name.
		/// </summary>
		private ValueType _processID;

		public CMCDestroyCmd(
			ValueType __cmdID,
			ValueType __processID)
		{
			_cmdID = __cmdID;
			_processID = __processID;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public ValueType processID {
			get {
				return _processID;
			}
			set {
				_processID = value;
			}
		}

		/// <summary>
		/// Two entries matching the two properties.
		/// </summary>
		public static string[] properties = { "cmdID", 
											   "processID"};
	}

}
