/*
 * Holds one boxed command identifier, which the constructor sets and a read-write property exposes
 * with no checks.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for ApplyTemplateCmd.
	/// </summary>
	public class ApplyTemplateCmd
	{
		private ValueType _cmdID;

		public ApplyTemplateCmd(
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
		/// The single entry matches the cmdID property name.
		/// </summary>
		public static string[] properties = { 
			"cmdID"};
	}

}
