/*
 * Carries four values: a command identifier, a chart identifier, a second command identifier for
 * the chart, and a name. The constructor assigns each field in parameter order, and every property
 * is a plain get/set pass-through.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for CChartManagerCmd.
	/// </summary>
	public class CChartManagerCmd
	{
		private ValueType _cmdID;
		private ValueType _chartID;
		/// <summary>
		/// Separate from cmdID; both are boxed ValueType and nothing ties their values together.
		/// </summary>
		private ValueType _chartCmdID;
		private string _name;

		public CChartManagerCmd(
			ValueType __cmdID,
			ValueType __chartID,
			ValueType __chartCmdID,
			string __name)
		{
			_cmdID = __cmdID;
			_chartID = __chartID;
			_chartCmdID = __chartCmdID;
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

		public ValueType chartCmdID {
			get {
				return _chartCmdID;
			}
			set {
				_chartCmdID = value;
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
		/// Four names, one per property, in the same order as the constructor arguments.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"chartID",
			"chartCmdID",
			"name"};
	}

}
