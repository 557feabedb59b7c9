/*
 * Records an event identifier, a wspID and a name; the constructor stores all three, and each
 * property reads or replaces one field.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnWSCreatedEvent.
	/// </summary>
	public class OnWSCreatedEvent
	{
		/// <summary>
		/// Named eventID rather than cmdID, as in OnChartCreatedEvent.
		/// </summary>
		private ValueType _eventID;
		private ValueType _wspID;
		private string _name;

		public OnWSCreatedEvent(
			ValueType __eventID,
			ValueType __wspID,
			string __name)
		{
			_eventID = __eventID;
			_wspID = __wspID;
			_name = __name;
		}

		public ValueType eventID {
			get {
				return _eventID;
			}
			set {
				_eventID = value;
			}
		}

		public ValueType wspID {
			get {
				return _wspID;
			}
			set {
				_wspID = value;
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
		/// Three names in constructor order.
		/// </summary>
		public static string[] properties = { "eventID", 
											  "wspID",
											  "name"};
	}

}
