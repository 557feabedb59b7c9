/*
 * Collects five values: a command identifier, a wspID, a name, an eViewTypes frame type and an
 * isOnStartup value. The constructor assigns all five in parameter order, and each property is a
 * direct get/set with no checks.
 */
using System;
using CSGeneratorEnums;

namespace eltavio
{
	/// <summary>
	/// Summary description for CWSPCreateCmd.
	/// </summary>
	public class CWSPCreateCmd
	{
		private ValueType _cmdID;
		private ValueType _wspID;
		private string _name;
		/// <summary>
		/// The only field not boxed as ValueType; its type comes from CSGeneratorEnums.
		/// </summary>
		private eViewTypes _typeOfFrame;
		/// <summary>
		/// Stored as ValueType rather than bool, so consumers unbox it themselves.
		/// </summary>
		private ValueType _isOnStartup;

		public CWSPCreateCmd(
			ValueType __cmdID,
			ValueType __wspID,
			string __name,
			eViewTypes __typeOfFrame,
			ValueType __isOnStartup)
		{
			_cmdID = __cmdID;
			_wspID = __wspID;
			_name = __name;
			_typeOfFrame = __typeOfFrame;
			_isOnStartup = __isOnStartup;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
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

		public eViewTypes typeOfFrame {
			get {
				return _typeOfFrame;
			}
			set {
				_typeOfFrame = value;
			}
		}

		public ValueType isOnStartup {
			get {
				return _isOnStartup;
			}
			set {
				_isOnStartup = value;
			}
		}

		/// <summary>
		/// Five names in constructor order, matching the public properties exactly.
		/// </summary>
		public static string[] properties = { "cmdID", 
											  "wspID",
											  "name", 
											  "typeOfFrame",
											  "isOnStartup"};
	}

}
