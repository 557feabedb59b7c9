using System;

namespace eltavio
{
	public class ApplyInputsFromOptimizationReport
	{
		public ApplyInputsFromOptimizationReport(System.ValueType __cmdID)
		{
			this._cmdID = __cmdID;
		}
		public System.ValueType cmdID
		{
			get
			{
				return this._cmdID;
			}

			set
			{
				this._cmdID = value;
			}
		}
		private System.ValueType _cmdID;
		/// <summary>
		/// ToGarmeRa reads cmdID through this list. Renaming the property leaves the slot empty.
		/// </summary>
		public static string[] properties = {"cmdID"};
	}
}
