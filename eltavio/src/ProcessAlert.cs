using System;

namespace eltavio
{
	public class ProcessAlert
	{
		public ProcessAlert(System.ValueType __cmdID)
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
		/// ToGarmeRa logs cmdID from this list. Renaming the property empties that slot.
		/// </summary>
		public static string[] properties = {"cmdID"};
	}
}
