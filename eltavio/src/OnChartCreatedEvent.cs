/*
 * Records an event identifier, a wspID, a chartID and a name. Unlike the command classes, its
 * first value is named eventID rather than cmdID. The constructor assigns all four fields in
 * order, and the properties pass them through unchanged.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnChartCreatedEvent.
	/// </summary>
	public class OnChartCreatedEvent
	{
		/// <summary>
		/// Boxed ValueType; null and any struct type are accepted.
		/// </summary>
		private ValueType _eventID;
		private ValueType _wspID;
		private ValueType _chartID;
		private string _name;

		public OnChartCreatedEvent(
			ValueType __eventID,
			ValueType __wspID,
			ValueType __chartID,
			string __name)
		{
			_eventID = __eventID;
			_wspID = __wspID;
			_chartID = __chartID;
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

		public ValueType chartID {
			get {
				return _chartID;
			}
			set {
				_chartID = value;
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
		/// Four names in constructor order, starting with eventID.
		/// </summary>
		public static string[] properties = { "eventID", 
											  "wspID", 
											  "chartID",
											  "name"};
	}

}
