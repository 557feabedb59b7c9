/*
 * Stores only a boxed command identifier, assigned in the constructor and replaceable through its
 * setter.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for ChartManagerConnectionLostEventRecived.
	/// </summary>
	public class ChartManagerConnectionLostEventRecived
	{
		private ValueType _cmdID;

		public ChartManagerConnectionLostEventRecived(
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
		/// Lists the cmdID property by name.
		/// </summary>
		public static string[] properties = { 
			"cmdID"};
	}
}
