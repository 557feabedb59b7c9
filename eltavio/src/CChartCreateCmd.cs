/*
 * Bundles a command identifier, a chart identifier and a name; the constructor fills all three and
 * the properties read or overwrite them without validation.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for CChartCreateCmd.
	/// </summary>
	public class CChartCreateCmd
	{
		private ValueType _cmdID;
		/// <summary>
		/// Boxed like cmdID, so a reader must unbox it to the exact type that was stored.
		/// </summary>
		private ValueType _chartID;
		private string _name;

		public CChartCreateCmd(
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
		/// Property names as strings, in constructor parameter order.
		/// </summary>
		public static string[] properties = { "cmdID", 
											  "chartID",
											  "name"};
	}

}
