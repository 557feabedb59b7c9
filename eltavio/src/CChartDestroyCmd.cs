/*
 * Holds the same three values as CChartCreateCmd (command identifier, chart identifier and name),
 * filled by the constructor and replaceable through setters.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for CChartDestroyCmd.
	/// </summary>
	public class CChartDestroyCmd
	{
		private ValueType _cmdID;
		private ValueType _chartID;
		/// <summary>
		/// Null is accepted here and in the setter.
		/// </summary>
		private string _name;

		public CChartDestroyCmd(
			ValueType __cmdID,
			ValueType __chartID,
			string __name)
		{
			_cmdID = __cmdID;
			_chartID = __chartID;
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

		public ValueType chartID {
			get {
				return _chartID;
			}
			set {
				_chartID = value;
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
		/// String names matching the three properties, in constructor order.
		/// </summary>
		public static string[] properties = { "cmdID", 
											  "chartID",
											  "name"};
	}

}
