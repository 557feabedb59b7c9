/*
 * Holds a command identifier and a name string, both settable after construction.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnChartCtxMenu.
	/// </summary>
	public class OnChartCtxMenu
	{

		private ValueType _cmdID;
		/// <summary>
		/// Null or empty strings pass through unchanged.
		/// </summary>
		private string _name;

		public OnChartCtxMenu(
			ValueType __cmdID,
			string __name)
		{
			_cmdID = __cmdID;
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

		public string name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}

		/// <summary>
		/// Two entries matching the properties.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"name"};
	}


}
