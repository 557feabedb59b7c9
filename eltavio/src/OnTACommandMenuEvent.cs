/*
 * Holds three values: an event identifier, a menu item string and a command identifier. The
 * constructor takes them in that order, whereas the other classes here put the command identifier
 * first.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnTACommandMenuEvent.
	/// OnTACommandMenuEvent = Event triggered, when menu entry from framework clicked.
	/// </summary>
	public class OnTACommandMenuEvent
	{
		private ValueType _eventID;
		private string _menuItem;
		/// <summary>
		/// Distinct from eventID; both are boxed and independent of each other.
		/// </summary>
		private ValueType _commandID;

		public OnTACommandMenuEvent(
			ValueType __eventID,
			string __menuItem,
			ValueType __commandID)
		{
			_eventID = __eventID;
			_menuItem = __menuItem;
			_commandID = __commandID;
		}

		public ValueType eventID {
			get {
				return _eventID;
			}
			set {
				_eventID = value;
			}
		}

		public string menuItem {
			get {
				return _menuItem;
			}
			set {
				_menuItem = value;
			}
		}

		public ValueType commandID {
			get {
				return _commandID;
			}
			set {
				_commandID = value;
			}
		}

		/// <summary>
		/// Three names in constructor order: eventID, menuItem, commandID.
		/// </summary>
		public static string[] properties = { 
			"eventID",
			"menuItem",
			"commandID"};
	}

}
