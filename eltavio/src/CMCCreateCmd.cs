/*
 * Groups a command identifier, a process identifier and a product name; the constructor stores all
 * three and the setters let them be replaced afterward.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for CMCCreateCmd.
	/// </summary>
	public class CMCCreateCmd
	{
		private ValueType _cmdID;
		/// <summary>
		/// Boxed, so an int stored here must be unboxed as int and not as another numeric type, or
		/// the cast throws.
		/// </summary>
		private ValueType _processID;
		private string _productName;

		public CMCCreateCmd(
			ValueType __cmdID,
			ValueType __processID,
			string __productName)
		{
			_cmdID = __cmdID;
			_processID = __processID;
			_productName = __productName;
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

		public string productName {
			get {
				return _productName;
			}
			set {
				_productName = value;
			}
		}

		/// <summary>
		/// String names of the three properties, listed as the constructor takes them.
		/// </summary>
		public static string[] properties = { "cmdID", 
											   "processID",
											   "productName"};
	}

}
