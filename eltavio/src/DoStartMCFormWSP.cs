/*
 * Pairs a command identifier with a wspPath string; the constructor stores both unchanged.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for DoStartMCFormWSP.
	/// </summary>
	public class DoStartMCFormWSP
	{
		private ValueType _cmdID;
		/// <summary>
		/// Kept as given; no path checks or normalization occur here.
		/// </summary>
		private string _wspPath;

		public DoStartMCFormWSP(
			ValueType __cmdID,
			string __wspPath)
		{
			_cmdID = __cmdID;
			_wspPath = __wspPath;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public string wspPath {
			get {
				return _wspPath;
			}
			set {
				_wspPath = value;
			}
		}

		/// <summary>
		/// Both property names in constructor order.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"wspPath"};
	}

}
