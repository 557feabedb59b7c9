/*
 * Has the same three fields and properties as OnWSCreatedEvent (an event identifier, a wspID and a
 * name), all set by the constructor.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnWSDestroyedEvent.
	/// </summary>
	public class OnWSDestroyedEvent
	{
		private ValueType _eventID;
		private ValueType _wspID;
		/// <summary>
		/// No validation; null passes through.
		/// </summary>
		private string _name;

		public OnWSDestroyedEvent(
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
