/*
 * Carries a command identifier and the text of a menu entry, as the constructor stores them.
 */
using System;

namespace eltavio
{
	/// <summary>
	/// Summary description for OnMainMenuChoice.
	/// </summary>
	public class OnMainMenuChoice
	{
		private ValueType _cmdID;

		/// <summary>
		/// Any string, including null, is kept as passed.
		/// </summary>
		private string _menuText;

		public OnMainMenuChoice(
			ValueType __cmdID,
			string __menuText)
		{
			_cmdID = __cmdID;
			_menuText = __menuText;
		}

		public ValueType cmdID {
			get {
				return _cmdID;
			}
			set {
				_cmdID = value;
			}
		}

		public string menuText {
			get {
				return _menuText;
			}
			set {
				_menuText = value;
			}
		}

		/// <summary>
		/// Names both properties in constructor order.
		/// </summary>
		public static string[] properties = { 
			"cmdID",
			"menuText"};
	}

}
