/*
 * Stores a single boxed command identifier, set by the constructor and replaceable later.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for UpdateSignalPrioritesEvent.
	/// </summary>
	public class UpdateSignalPrioritesEvent
	{
		private ValueType _cmdID;

		public UpdateSignalPrioritesEvent(
			ValueType __cmdID)
		{
			_cmdID = __cmdID;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		/// <summary>
		/// Names the cmdID property.
		/// </summary>
		public static string[] properties = { 
			"cmdID"};
	}

}
