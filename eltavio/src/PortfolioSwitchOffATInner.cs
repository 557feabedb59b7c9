using System;

namespace eltavio
{
	public class PortfolioSwitchOffATInner
	{
		public PortfolioSwitchOffATInner(System.ValueType __eventID)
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
		/// GarmeRaObject.ToGarmeRa logs eventID from this list. Renaming the property empties its slot.
		/// </summary>
		public static string[] properties = {"eventID"};
	}
}
