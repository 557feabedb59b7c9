using System;

namespace eltavio
{
	public class OnSettingsATDisconnect
	{
		public OnSettingsATDisconnect(System.ValueType __eventID)
		{
			this._eventID = __eventID;
		}
		public System.ValueType eventID
		{
			get
			{
				return this._eventID;
			}

			set
			{
				this._eventID = value;
			}
		}
		private System.ValueType _eventID;
		/// <summary>
		/// ToGarmeRa reads eventID through this list. Renaming the property leaves the slot empty.
		/// </summary>
		public static string[] properties = {"eventID"};
	}
}
