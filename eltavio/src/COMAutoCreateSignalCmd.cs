/*
 * Holds a command identifier and a signal name, which the constructor sets together.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for COMAutoCreateSignalCmd.
	/// </summary>
	public class COMAutoCreateSignalCmd
	{
		private ValueType _cmdID;

		private string _signalName;

		/// <summary>
		/// Declared ahead of the constructor, yet the properties array still lists it second, after
		/// cmdID.
		/// </summary>
		public string signalName {
			get {
				return _signalName;
			}
			set {
				_signalName = value;
			}
		}

		public COMAutoCreateSignalCmd(
			ValueType __cmdID,
			string __signalName)
		{
			_cmdID = __cmdID;
			_signalName = __signalName;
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
		/// Order follows the constructor parameters, not the declaration order of the properties.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"signalName"};
	}

}
