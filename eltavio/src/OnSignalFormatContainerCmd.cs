/*
 * Pairs a boxed command identifier with a CSignalFormatContainerACTIONS value taken from
 * CSGeneratorEnums.
 */
using System;
using CSGeneratorEnums;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnSignalFormatContainerCmd.
	/// </summary>
	public class OnSignalFormatContainerCmd
	{
		private ValueType _cmdID;
		/// <summary>
		/// Unlike cmdID, this field is strongly typed, so only values of that type can be assigned.
		/// </summary>
		private CSignalFormatContainerACTIONS _action;

		public OnSignalFormatContainerCmd(
			ValueType __cmdID,
			CSignalFormatContainerACTIONS __action)
		{
			_cmdID = __cmdID;
			_action = __action;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public CSignalFormatContainerACTIONS action {
			get {
				return _action;
			}
			set {
				_action = value;
			}
		}

		/// <summary>
		/// Two names, cmdID then action, in constructor order.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"action"};

	}

}
