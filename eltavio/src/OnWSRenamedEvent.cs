/*
 * Holds an event identifier, a wspID and a name, with the same layout as OnWSCreatedEvent.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnWSRenamedEvent.
	/// </summary>
	public class OnWSRenamedEvent
	{
		private ValueType _eventID;
		private ValueType _wspID;
		/// <summary>
		/// Whatever name the constructor or setter receives is kept unchanged.
		/// </summary>
		private string _name;

		public OnWSRenamedEvent(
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
