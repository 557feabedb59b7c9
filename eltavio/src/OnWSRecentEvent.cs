/*
 * Carries a traderObjectID, an event identifier, a menu item and a file name. Its first three
 * fields match the first three of OnTBMenuEvent, but it has a fileName where that class has a
 * profile name, and no CTBState. All four are assigned in the constructor and exposed through
 * plain properties.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnWSRecentEvent.
	/// </summary>
	public class OnWSRecentEvent
	{
		private ValueType _traderObjectID;
		private ValueType _eventID;
		private string _menuItem;
		/// <summary>
		/// Stored as passed; no path or existence check is made.
		/// </summary>
		private string _fileName;

		public OnWSRecentEvent(
			ValueType __traderObjectID,
			ValueType __eventID,
			string __menuItem,
			string __fileName)
		{
			_traderObjectID = __traderObjectID;
			_eventID = __eventID;
			_menuItem = __menuItem;
			_fileName = __fileName;
		}

		public ValueType traderObjectID {
			get {
				return _traderObjectID;
			}
			set {
				_traderObjectID = value;
			}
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

		public string fileName {
			get {
				return _fileName;
			}
			set {
				_fileName = value;
			}
		}

		/// <summary>
		/// Four names in constructor order.
		/// </summary>
		public static string[] properties = { "traderObjectID",
											  "eventID",
											  "menuItem",
											  "fileName"};
	}

}
