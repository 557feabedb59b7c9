/*
 * Defines two data holders. CTBState groups symbol, order type, quantity, stop and limit prices,
 * account, time in force and its date, ask, bid, and buy and sell titles. OnTBMenuEvent carries a
 * traderObjectID, an event identifier, a menu item and a profile name together with one CTBState.
 * The event keeps the reference it is given, so changes made through that state object are visible
 * through the event's state property. Each class exposes a static properties array of its own
 * property names, and the event's array lists state as one entry rather than the inner names.
 */
using System;
using CSGeneratorEnums;

namespace eltavio
{
	/// <summary>
	/// Summary description for CTBState.
	/// </summary>
	public class CTBState
	{
		private string _symbolName;
		/// <summary>
		/// Comes from CSGeneratorEnums, as does the type of the tif field.
		/// </summary>
		private EMCOrderType _orderType;
		/// <summary>
		/// Boxed; nothing here checks for positive or whole values.
		/// </summary>
		private ValueType _quantity;
		/// <summary>
		/// Stop and limit prices are independent boxed values; no relation to orderType is
		/// enforced.
		/// </summary>
		private ValueType _stopPrice;
		private ValueType _limitPrice;
		private string _accountName;
		private MTPA_OrdrTimeInForce _tif;
		/// <summary>
		/// Boxed separately from tif; this class does not tie the date to any tif value.
		/// </summary>
		private ValueType _tifDate;
		/// <summary>
		/// Ask and bid are stored as given, with no check that bid is at or below ask.
		/// </summary>
		private ValueType _ask;
		private ValueType _bid;
		private string _buyTitle;
		private string _sellTitle;

		/// <summary>
		/// Twelve parameters are assigned one-to-one to fields in the same order; swapping two
		/// ValueType arguments, such as stopPrice and limitPrice, still compiles without error.
		/// </summary>
		public CTBState(
			string __symbolName,
			EMCOrderType __orderType,
			ValueType __quantity,
			ValueType __stopPrice,
			ValueType __limitPrice,
			string __accountName,
			MTPA_OrdrTimeInForce __tif,
			ValueType __tifDate,
			ValueType __ask,
			ValueType __bid,
			string __buyTitle,
			string __sellTitle)
		{
			_symbolName = __symbolName;
			_orderType = __orderType;
			_quantity = __quantity;
			_stopPrice = __stopPrice;
			_limitPrice = __limitPrice;
			_accountName = __accountName;
			_tif = __tif;
			_tifDate = __tifDate;
			_ask = __ask;
			_bid = __bid;
			_buyTitle = __buyTitle;
			_sellTitle = __sellTitle;
		}

		public string symbolName {
			get {
				return _symbolName;
			}
			set {
				_symbolName = value;
			}
		}

		public EMCOrderType orderType {
			get {
				return _orderType;
			}
			set {
				_orderType = value;
			}
		}

		public ValueType quantity {
			get {
				return _quantity;
			}
			set {
				_quantity = value;
			}
		}

		public ValueType stopPrice {
			get {
				return _stopPrice;
			}
			set {
				_stopPrice = value;
			}
		}

		public ValueType limitPrice {
			get {
				return _limitPrice;
			}
			set {
				_limitPrice = value;
			}
		}

		public string accountName {
			get {
				return _accountName;
			}
			set {
				_accountName = value;
			}
		}

		public MTPA_OrdrTimeInForce tif {
			get {
				return _tif;
			}
			set {
				_tif = value;
			}
		}

		public ValueType tifDate {
			get {
				return _tifDate;
			}
			set {
				_tifDate = value;
			}
		}

		public ValueType ask {
			get {
				return _ask;
			}
			set {
				_ask = value;
			}
		}

		public ValueType bid {
			get {
				return _bid;
			}
			set {
				_bid = value;
			}
		}

		public string buyTitle {
			get {
				return _buyTitle;
			}
			set {
				_buyTitle = value;
			}
		}

		public string sellTitle {
			get {
				return _sellTitle;
			}
			set {
				_sellTitle = value;
			}
		}

		/// <summary>
		/// Twelve names in constructor parameter order.
		/// </summary>
		public static string[] properties = { "symbolName", 
											  "orderType", 
											  "quantity",
											  "stopPrice",
											  "limitPrice",
											  "accountName",
											  "tif",
											  "tifDate",
											  "ask",
											  "bid",
											  "buyTitle",
											  "sellTitle"};
	}

	/// <summary>
	/// Summary description for OnTBMenuEvent.
	/// </summary>
	public class OnTBMenuEvent
	{
		private ValueType _traderObjectID;
		private ValueType _eventID;
		private string _menuItem;
		private string _profileName;
		/// <summary>
		/// CTBState is a class, so this holds the passed reference, not a copy; edits made through
		/// the original object show here.
		/// </summary>
		private CTBState _state;

		/// <summary>
		/// A null __state is accepted and stored.
		/// </summary>
		public OnTBMenuEvent(
			ValueType __traderObjectID,
			ValueType __eventID,
			string __menuItem,
			string __profileName,
			CTBState __state)
		{
			_traderObjectID = __traderObjectID;
			_eventID = __eventID;
			_menuItem = __menuItem;
			_profileName = __profileName;
			_state = __state;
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

		public string profileName {
			get {
				return _profileName;
			}
			set {
				_profileName = value;
			}
		}

		public CTBState state {
			get {
				return _state;
			}
			set {
				_state = value;
			}
		}

		/// <summary>
		/// state appears as one name; the inner CTBState names are in CTBState.properties.
		/// </summary>
		public static string[] properties = { "traderObjectID",
											  "eventID",
											  "menuItem",
											  "profileName",
											  "state"};
	}

}
