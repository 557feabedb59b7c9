/*
 * Holds one command identifier as a boxed ValueType with a read-write property.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for CreateSignalCmd.
	/// </summary>
	public class CreateSignalCmd
	{
		private ValueType _cmdID;

		public CreateSignalCmd(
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
		/// One name, matching the property.
		/// </summary>
		public static string[] properties = { 
			"cmdID"};
	}

}
