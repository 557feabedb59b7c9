/*
 * Pairs a boxed command identifier with an EBrakeStrategyEvent value; both come in through the
 * constructor and can later be replaced through their setters.
 */
using System;
using CSGeneratorEnums;

namespace eltavio
{
	/// <summary>
	/// Summary description for BrakeStrategy.
	/// Emergency brake button was pressed.
	/// </summary>
	public class BrakeStrategy
	{
		/// <summary>
		/// Typed as ValueType, so any boxed struct or null fits; nothing here restricts the kind.
		/// </summary>
		private ValueType _cmdID;
		private EBrakeStrategyEvent _eventType;
		
		public BrakeStrategy(
			ValueType __cmdID,
			EBrakeStrategyEvent __eventType)
		{
			_cmdID = __cmdID;
			_eventType = __eventType;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public EBrakeStrategyEvent eventType {
			get {
				return _eventType;
			}
			set {
				_eventType = value;
			}
		}

		/// <summary>
		/// Names listed in the same order as the constructor parameters.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"eventType"};
	}

}
