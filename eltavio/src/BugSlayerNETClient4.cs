/*
 * Declares plain record classes that store identifiers, orders, prices, quantities, status values
 * and enums, with no logic beyond storing and returning what they are given. Each class has
 * private fields, a constructor that takes one argument per field and assigns it unchanged, and a
 * get/set property per field. Each class also has a public static string array named properties,
 * which a static constructor fills with the property names. In every class those names follow the
 * constructor parameter order, so properties[i] names the i-th constructor argument. Scalars are
 * held as System.ValueType, so they are boxed and must be unboxed to their exact stored type when
 * read.
 */
using System;
using System.Resources;
using ProductPathInfo;

namespace eltavio {
	#region internal structures
	/// <summary>
	/// Holds one ATInternalOrder with four boxed scalars. Neither the constructor nor the setters
	/// check range or null, so a null or negative filledQuantity is stored as given.
	/// </summary>
	public class ATFilledOrder {

		/// <summary>
		/// A ValueType field accepts any boxed struct, and reading it back needs the same struct
		/// type. Storing the int 7 and unboxing with (int) gives 7, but unboxing with (long) throws
		/// InvalidCastException.
		/// </summary>
		private ValueType _eventID;
		private ValueType _m_controller_id;
		private ATInternalOrder _order;
		private ValueType _filledPrice;
		private ValueType _filledQuantity;

		/// <summary>
		/// The length is fixed at five here. If a sixth name is written in the static constructor
		/// without enlarging this array, the write throws IndexOutOfRangeException. That error
		/// surfaces as TypeInitializationException the first time the class is used.
		/// </summary>
		public static String[] properties = new System.String[5];

		/// <summary>
		/// The runtime runs this once, before the first instance is created or a static member is
		/// read. As a result, properties is already filled whenever other code reads it.
		/// </summary>
		static ATFilledOrder() {
			String property = "eventID";
			properties[0] = property;
			property = "m_controller_id";
			properties[1] = property;
			property = "order";
			properties[2] = property;
			property = "filledPrice";
			properties[3] = property;
			property = "filledQuantity";
			properties[4] = property;
		} //static


		/// <summary>
		/// Each argument goes straight into its field with no validation, so null boxed values are
		/// kept as they are.
		/// </summary>
		public ATFilledOrder(ValueType __eventID, ValueType __m_controller_id, ATInternalOrder __order, ValueType __filledPrice, ValueType __filledQuantity) {
			_eventID = __eventID;
			_m_controller_id = __m_controller_id;
			_order = __order;
			_filledPrice = __filledPrice;
			_filledQuantity = __filledQuantity;
		} //ATFilledOrder


		public ValueType eventID {
			get { return _eventID; }
			set { _eventID = value; }
		}//get_eventID


		public ValueType m_controller_id {
			get { return _m_controller_id; }
			set { _m_controller_id = value; }
		}//get_m_controller_id


		public ATInternalOrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order


		public ValueType filledPrice {
			get { return _filledPrice; }
			set { _filledPrice = value; }
		}//get_filledPrice


		public ValueType filledQuantity {
			get { return _filledQuantity; }
			set { _filledQuantity = value; }
		}//get_filledQuantity

	}//ATFilledOrder


	/// <summary>
	/// Pairs an ATInternalOrder with a CSGeneratorEnums.OrderStatus and two boxed identifiers. Its
	/// properties array lists m_controller_id before eventID, the reverse of ATFilledOrder, because
	/// each class follows its own constructor order.
	/// </summary>
	public class ATOrderStatusEvent {

		private ValueType _m_controller_id;
		private ValueType _eventID;
		/// <summary>
		/// Status is typed as the enum rather than boxed, so it cannot be null and needs no cast
		/// when read.
		/// </summary>
		private CSGeneratorEnums.OrderStatus _Status;
		private ATInternalOrder _order;

		public static String[] properties = new System.String[4];

		static ATOrderStatusEvent() {
			String property = "m_controller_id";
			properties[0] = property;
			property = "eventID";
			properties[1] = property;
			property = "Status";
			properties[2] = property;
			property = "order";
			properties[3] = property;
		} //static


		/// <summary>
		/// The second argument is eventID, not m_controller_id. Both are ValueType, so swapping
		/// them still compiles and puts the values in the wrong fields without any error.
		/// </summary>
		public ATOrderStatusEvent(ValueType __m_controller_id, ValueType __eventID, CSGeneratorEnums.OrderStatus __Status, ATInternalOrder __order) {
			_m_controller_id = __m_controller_id;
			_eventID = __eventID;
			_Status = __Status;
			_order = __order;
		} //ATOrderStatusEvent


		public ValueType m_controller_id {
			get { return _m_controller_id; }
			set { _m_controller_id = value; }
		}//get_m_controller_id


		public ValueType eventID {
			get { return _eventID; }
			set { _eventID = value; }
		}//get_eventID


		public CSGeneratorEnums.OrderStatus Status {
			get { return _Status; }
			set { _Status = value; }
		}//get_Status


		public ATInternalOrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order

	}//ATOrderStatusEvent




	/// <summary>
	/// Carries two ATInternalOrder arrays, a reason enum and three boxed scalars. Nothing here
	/// relates generated_orders to orders_for_send, so they can differ in length and either can be
	/// null.
	/// </summary>
	public class CPlaceOrdersActionCmd {

		private ValueType _m_controller_id;
		private ValueType _packageID;
		private CSGeneratorEnums.EATActionReason _reason;
		private ValueType _m_need_confirm;
		/// <summary>
		/// Arrays are reference types, so the constructor and setter keep the caller's array
		/// itself. An element replaced through either reference is seen through the other.
		/// </summary>
		private ATInternalOrder[] _generated_orders;
		private ATInternalOrder[] _orders_for_send;

		public static String[] properties = new System.String[6];

		static CPlaceOrdersActionCmd() {
			String property = "m_controller_id";
			properties[0] = property;
			property = "packageID";
			properties[1] = property;
			property = "reason";
			properties[2] = property;
			property = "m_need_confirm";
			properties[3] = property;
			property = "generated_orders";
			properties[4] = property;
			property = "orders_for_send";
			properties[5] = property;
		} //static


		/// <summary>
		/// The six arguments fill properties[0] to properties[5] in order: m_controller_id,
		/// packageID, reason, m_need_confirm, generated_orders, orders_for_send.
		/// </summary>
		public CPlaceOrdersActionCmd(ValueType __m_controller_id, ValueType __packageID, CSGeneratorEnums.EATActionReason __reason, ValueType __m_need_confirm, ATInternalOrder[] __generated_orders, ATInternalOrder[] __orders_for_send) {
			_m_controller_id = __m_controller_id;
			_packageID = __packageID;
			_reason = __reason;
			_m_need_confirm = __m_need_confirm;
			_generated_orders = __generated_orders;
			_orders_for_send = __orders_for_send;
		} //CPlaceOrdersActionCmd


		public ValueType m_controller_id {
			get { return _m_controller_id; }
			set { _m_controller_id = value; }
		}//get_m_controller_id


		public ValueType packageID {
			get { return _packageID; }
			set { _packageID = value; }
		}//get_packageID


		public CSGeneratorEnums.EATActionReason reason {
			get { return _reason; }
			set { _reason = value; }
		}//get_reason


		public ValueType m_need_confirm {
			get { return _m_need_confirm; }
			set { _m_need_confirm = value; }
		}//get_m_need_confirm


		public ATInternalOrder[] generated_orders {
			get { return _generated_orders; }
			set { _generated_orders = value; }
		}//get_generated_orders


		public ATInternalOrder[] orders_for_send {
			get { return _orders_for_send; }
			set { _orders_for_send = value; }
		}//get_orders_for_send

	}//CPlaceOrdersActionCmd


	/// <summary>
	/// Has the same m_controller_id, packageID and reason fields as CPlaceOrdersActionCmd, but only
	/// one orders array and no m_need_confirm. That array is also kept by reference.
	/// </summary>
	public class CModifyOrdersActionCmd {

		private ValueType _m_controller_id;
		private ValueType _packageID;
		private CSGeneratorEnums.EATActionReason _reason;
		private ATInternalOrder[] _orders;

		public static String[] properties = new System.String[4];

		static CModifyOrdersActionCmd() {
			String property = "m_controller_id";
			properties[0] = property;
			property = "packageID";
			properties[1] = property;
			property = "reason";
			properties[2] = property;
			property = "orders";
			properties[3] = property;
		} //static


		/// <summary>
		/// The orders array is stored as passed. A null or empty array is accepted, and the getter
		/// returns it unchanged.
		/// </summary>
		public CModifyOrdersActionCmd(ValueType __m_controller_id, ValueType __packageID, CSGeneratorEnums.EATActionReason __reason, ATInternalOrder[] __orders) {
			_m_controller_id = __m_controller_id;
			_packageID = __packageID;
			_reason = __reason;
			_orders = __orders;
		} //CModifyOrdersActionCmd


		public ValueType m_controller_id {
			get { return _m_controller_id; }
			set { _m_controller_id = value; }
		}//get_m_controller_id


		public ValueType packageID {
			get { return _packageID; }
			set { _packageID = value; }
		}//get_packageID


		public CSGeneratorEnums.EATActionReason reason {
			get { return _reason; }
			set { _reason = value; }
		}//get_reason


		public ATInternalOrder[] orders {
			get { return _orders; }
			set { _orders = value; }
		}//get_orders

	}//CModifyOrdersActionCmd


	/// <summary>
	/// Holds only three boxed identifiers and no order. Its properties[0] is eventID, whereas
	/// CPlaceOrdersActionCmd has m_controller_id at index 0.
	/// </summary>
	public class AbortByRejectLimitEvent {

		private ValueType _eventID;
		private ValueType _packageID;
		private ValueType _m_controller_id;

		public static String[] properties = new System.String[3];

		static AbortByRejectLimitEvent() {
			String property = "eventID";
			properties[0] = property;
			property = "packageID";
			properties[1] = property;
			property = "m_controller_id";
			properties[2] = property;
		} //static


		public AbortByRejectLimitEvent(ValueType __eventID, ValueType __packageID, ValueType __m_controller_id) {
			_eventID = __eventID;
			_packageID = __packageID;
			_m_controller_id = __m_controller_id;
		} //AbortByRejectLimitEvent


		public ValueType eventID {
			get { return _eventID; }
			set { _eventID = value; }
		}//get_eventID


		public ValueType packageID {
			get { return _packageID; }
			set { _packageID = value; }
		}//get_packageID


		public ValueType m_controller_id {
			get { return _m_controller_id; }
			set { _m_controller_id = value; }
		}//get_m_controller_id

	}//AbortByRejectLimitEvent


	/// <summary>
	/// Holds a COrder array and a separate ValueType array named ids, both kept by reference.
	/// Nothing here compares their lengths or rejects null.
	/// </summary>
	public class OCOOrdersPlaced2tradingPluginEvent {

		private ValueType _cmdID;
		private ValueType _m_controller_id;
		private COrder[] _orders;
		/// <summary>
		/// Each element of ids is boxed on its own, so elements can hold different struct types. A
		/// reader must unbox each one with the type it was stored as.
		/// </summary>
		private ValueType[] _ids;
		private ValueType _profileID;

		public static String[] properties = new System.String[5];

		static OCOOrdersPlaced2tradingPluginEvent() {
			String property = "cmdID";
			properties[0] = property;
			property = "m_controller_id";
			properties[1] = property;
			property = "orders";
			properties[2] = property;
			property = "ids";
			properties[3] = property;
			property = "profileID";
			properties[4] = property;
		} //static


		public OCOOrdersPlaced2tradingPluginEvent(ValueType __cmdID, ValueType __m_controller_id, COrder[] __orders, ValueType[] __ids, ValueType __profileID) {
			_cmdID = __cmdID;
			_m_controller_id = __m_controller_id;
			_orders = __orders;
			_ids = __ids;
			_profileID = __profileID;
		} //OCOOrdersPlaced2tradingPluginEvent


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType m_controller_id {
			get { return _m_controller_id; }
			set { _m_controller_id = value; }
		}//get_m_controller_id


		public COrder[] orders {
			get { return _orders; }
			set { _orders = value; }
		}//get_orders


		public ValueType[] ids {
			get { return _ids; }
			set { _ids = value; }
		}//get_ids


		public ValueType profileID {
			get { return _profileID; }
			set { _profileID = value; }
		}//get_profileID

	}//OCOOrdersPlaced2tradingPluginEvent


	/// <summary>
	/// The order property here is named _order, its backing field is __order, and properties[3]
	/// holds the text "_order". The listed names match the property names only as long as both are
	/// renamed together.
	/// </summary>
	public class OrderPlaced2tradingPluginEvent {

		private ValueType _cmdID;
		private ValueType _mcID;
		private ValueType _m_is_fromBroker_mcID;
		private COrder __order;
		private ValueType _profileID;

		public static String[] properties = new System.String[5];

		static OrderPlaced2tradingPluginEvent() {
			String property = "cmdID";
			properties[0] = property;
			property = "mcID";
			properties[1] = property;
			property = "m_is_fromBroker_mcID";
			properties[2] = property;
			property = "_order";
			properties[3] = property;
			property = "profileID";
			properties[4] = property;
		} //static


		/// <summary>
		/// The parameter ___order has one more leading underscore than the field __order, which
		/// keeps the two names apart in the assignment.
		/// </summary>
		public OrderPlaced2tradingPluginEvent(ValueType __cmdID, ValueType __mcID, ValueType __m_is_fromBroker_mcID, COrder ___order, ValueType __profileID) {
			_cmdID = __cmdID;
			_mcID = __mcID;
			_m_is_fromBroker_mcID = __m_is_fromBroker_mcID;
			__order = ___order;
			_profileID = __profileID;
		} //OrderPlaced2tradingPluginEvent


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public ValueType m_is_fromBroker_mcID {
			get { return _m_is_fromBroker_mcID; }
			set { _m_is_fromBroker_mcID = value; }
		}//get_m_is_fromBroker_mcID


		/// <summary>
		/// This property name starts with an underscore, unlike the order properties of most other
		/// classes here. Code written against order will not find it on this type.
		/// </summary>
		public COrder _order {
			get { return __order; }
			set { __order = value; }
		}//get__order


		public ValueType profileID {
			get { return _profileID; }
			set { _profileID = value; }
		}//get_profileID

	}//OrderPlaced2tradingPluginEvent


	/// <summary>
	/// Holds three boxed identifiers: cmdID, mcID and profileID. ModifyOrder2EmulatorCmd has the
	/// same fields, constructor and properties list, so only the class tells the two apart.
	/// </summary>
	public class ModifyOrder2PluginCmd {

		private ValueType _cmdID;
		private ValueType _mcID;
		private ValueType _profileID;

		public static String[] properties = new System.String[3];

		static ModifyOrder2PluginCmd() {
			String property = "cmdID";
			properties[0] = property;
			property = "mcID";
			properties[1] = property;
			property = "profileID";
			properties[2] = property;
		} //static


		public ModifyOrder2PluginCmd(ValueType __cmdID, ValueType __mcID, ValueType __profileID) {
			_cmdID = __cmdID;
			_mcID = __mcID;
			_profileID = __profileID;
		} //ModifyOrder2PluginCmd


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public ValueType profileID {
			get { return _profileID; }
			set { _profileID = value; }
		}//get_profileID

	}//ModifyOrder2PluginCmd


	/// <summary>
	/// Matches ModifyOrder2PluginCmd field for field. A field added to one class is not added to
	/// the other.
	/// </summary>
	public class ModifyOrder2EmulatorCmd {

		private ValueType _cmdID;
		private ValueType _mcID;
		private ValueType _profileID;

		public static String[] properties = new System.String[3];

		static ModifyOrder2EmulatorCmd() {
			String property = "cmdID";
			properties[0] = property;
			property = "mcID";
			properties[1] = property;
			property = "profileID";
			properties[2] = property;
		} //static


		public ModifyOrder2EmulatorCmd(ValueType __cmdID, ValueType __mcID, ValueType __profileID) {
			_cmdID = __cmdID;
			_mcID = __mcID;
			_profileID = __profileID;
		} //ModifyOrder2EmulatorCmd


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public ValueType profileID {
			get { return _profileID; }
			set { _profileID = value; }
		}//get_profileID

	}//ModifyOrder2EmulatorCmd


	/// <summary>
	/// Holds a COrder and three boxed identifiers. Unlike OrderPlaced2tradingPluginEvent, profileID
	/// comes before _order, so properties[2] is profileID and properties[3] is _order. There is no
	/// m_is_fromBroker_mcID.
	/// </summary>
	public class OrderPlaced2EmulatorEvent {

		private ValueType _cmdID;
		private ValueType _mcID;
		private ValueType _profileID;
		private COrder __order;

		public static String[] properties = new System.String[4];

		static OrderPlaced2EmulatorEvent() {
			String property = "cmdID";
			properties[0] = property;
			property = "mcID";
			properties[1] = property;
			property = "profileID";
			properties[2] = property;
			property = "_order";
			properties[3] = property;
		} //static


		/// <summary>
		/// The constructor takes profileID third and the order fourth, the reverse of the last two
		/// arguments of OrderPlaced2tradingPluginEvent.
		/// </summary>
		public OrderPlaced2EmulatorEvent(ValueType __cmdID, ValueType __mcID, ValueType __profileID, COrder ___order) {
			_cmdID = __cmdID;
			_mcID = __mcID;
			_profileID = __profileID;
			__order = ___order;
		} //OrderPlaced2EmulatorEvent


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public ValueType profileID {
			get { return _profileID; }
			set { _profileID = value; }
		}//get_profileID


		public COrder _order {
			get { return __order; }
			set { __order = value; }
		}//get__order

	}//OrderPlaced2EmulatorEvent


	/// <summary>
	/// The largest record here, with thirteen fields. They mix boxed scalars, four strings, a
	/// COrder and a CSGeneratorEnums.MTPA_OrdrsStatus value.
	/// </summary>
	public class ATPOrderStatus {

		private ValueType _eventID;
		private ValueType _realID;
		private ValueType _mcID;
		private String _brokerOrderID;
		private COrder _order;
		private CSGeneratorEnums.MTPA_OrdrsStatus _status;
		private String _symbol;
		private String _accountName;
		private String _ocoID;
		/// <summary>
		/// filled, avgPrice and fillPrice are three independent boxed values. Nothing here derives
		/// one from another, so changing fillPrice or filled leaves avgPrice as it was.
		/// </summary>
		private ValueType _filled;
		private ValueType _avgPrice;
		private ValueType _fillPrice;
		private ValueType _profileID;

		/// <summary>
		/// Thirteen slots, indexed 0 to 12. The static constructor fills every slot, with eventID
		/// at 0 and profileID at 12.
		/// </summary>
		public static String[] properties = new System.String[13];

		static ATPOrderStatus() {
			String property = "eventID";
			properties[0] = property;
			property = "realID";
			properties[1] = property;
			property = "mcID";
			properties[2] = property;
			property = "brokerOrderID";
			properties[3] = property;
			property = "order";
			properties[4] = property;
			property = "status";
			properties[5] = property;
			property = "symbol";
			properties[6] = property;
			property = "accountName";
			properties[7] = property;
			property = "ocoID";
			properties[8] = property;
			property = "filled";
			properties[9] = property;
			property = "avgPrice";
			properties[10] = property;
			property = "fillPrice";
			properties[11] = property;
			property = "profileID";
			properties[12] = property;
		} //static


		/// <summary>
		/// Several parameters share a type, such as the four strings brokerOrderID, symbol,
		/// accountName and ocoID, or the boxed filled, avgPrice and fillPrice. Swapped arguments
		/// therefore compile and land in the wrong fields. For example, symbol must be the seventh
		/// argument and accountName the eighth.
		/// </summary>
		public ATPOrderStatus(ValueType __eventID, ValueType __realID, ValueType __mcID, String __brokerOrderID, COrder __order, CSGeneratorEnums.MTPA_OrdrsStatus __status, String __symbol, String __accountName, String __ocoID, ValueType __filled, ValueType __avgPrice, ValueType __fillPrice, ValueType __profileID) {
			_eventID = __eventID;
			_realID = __realID;
			_mcID = __mcID;
			_brokerOrderID = __brokerOrderID;
			_order = __order;
			_status = __status;
			_symbol = __symbol;
			_accountName = __accountName;
			_ocoID = __ocoID;
			_filled = __filled;
			_avgPrice = __avgPrice;
			_fillPrice = __fillPrice;
			_profileID = __profileID;
		} //ATPOrderStatus


		public ValueType eventID {
			get { return _eventID; }
			set { _eventID = value; }
		}//get_eventID


		public ValueType realID {
			get { return _realID; }
			set { _realID = value; }
		}//get_realID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public String brokerOrderID {
			get { return _brokerOrderID; }
			set { _brokerOrderID = value; }
		}//get_brokerOrderID


		public COrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order


		public CSGeneratorEnums.MTPA_OrdrsStatus status {
			get { return _status; }
			set { _status = value; }
		}//get_status


		public String symbol {
			get { return _symbol; }
			set { _symbol = value; }
		}//get_symbol


		public String accountName {
			get { return _accountName; }
			set { _accountName = value; }
		}//get_accountName


		public String ocoID {
			get { return _ocoID; }
			set { _ocoID = value; }
		}//get_ocoID


		public ValueType filled {
			get { return _filled; }
			set { _filled = value; }
		}//get_filled


		public ValueType avgPrice {
			get { return _avgPrice; }
			set { _avgPrice = value; }
		}//get_avgPrice


		public ValueType fillPrice {
			get { return _fillPrice; }
			set { _fillPrice = value; }
		}//get_fillPrice


		public ValueType profileID {
			get { return _profileID; }
			set { _profileID = value; }
		}//get_profileID

	}//ATPOrderStatus


	/// <summary>
	/// Holds two boxed identifiers and a COrder, with no profileID. ATPRealOrderModify below adds
	/// profileID as a fourth field and a fourth properties entry.
	/// </summary>
	public class ATPEmulatedOrderModified {

		private ValueType _cmdID;
		private ValueType _mcID;
		private COrder _order;

		public static String[] properties = new System.String[3];

		static ATPEmulatedOrderModified() {
			String property = "cmdID";
			properties[0] = property;
			property = "mcID";
			properties[1] = property;
			property = "order";
			properties[2] = property;
		} //static


		public ATPEmulatedOrderModified(ValueType __cmdID, ValueType __mcID, COrder __order) {
			_cmdID = __cmdID;
			_mcID = __mcID;
			_order = __order;
		} //ATPEmulatedOrderModified


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public COrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order

	}//ATPEmulatedOrderModified


	/// <summary>
	/// Same first three fields and properties entries as ATPEmulatedOrderModified. profileID is
	/// added at index 3.
	/// </summary>
	public class ATPRealOrderModify {

		private ValueType _cmdID;
		private ValueType _mcID;
		private COrder _order;
		private ValueType _profileID;

		public static String[] properties = new System.String[4];

		static ATPRealOrderModify() {
			String property = "cmdID";
			properties[0] = property;
			property = "mcID";
			properties[1] = property;
			property = "order";
			properties[2] = property;
			property = "profileID";
			properties[3] = property;
		} //static


		public ATPRealOrderModify(ValueType __cmdID, ValueType __mcID, COrder __order, ValueType __profileID) {
			_cmdID = __cmdID;
			_mcID = __mcID;
			_order = __order;
			_profileID = __profileID;
		} //ATPRealOrderModify


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public COrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order


		public ValueType profileID {
			get { return _profileID; }
			set { _profileID = value; }
		}//get_profileID

	}//ATPRealOrderModify


	/// <summary>
	/// Same fields, constructor order and properties list as ATPEmulatedOrderModified, so only the
	/// class name distinguishes the two.
	/// </summary>
	public class ATPEmulatedOrderCanceled {

		private ValueType _cmdID;
		private ValueType _mcID;
		private COrder _order;

		public static String[] properties = new System.String[3];

		static ATPEmulatedOrderCanceled() {
			String property = "cmdID";
			properties[0] = property;
			property = "mcID";
			properties[1] = property;
			property = "order";
			properties[2] = property;
		} //static


		public ATPEmulatedOrderCanceled(ValueType __cmdID, ValueType __mcID, COrder __order) {
			_cmdID = __cmdID;
			_mcID = __mcID;
			_order = __order;
		} //ATPEmulatedOrderCanceled


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public COrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order

	}//ATPEmulatedOrderCanceled


	/// <summary>
	/// Uses the same three names as ATPEmulatedOrderModified, but its order is an ATInternalOrder
	/// rather than a COrder. Code that reads order must therefore know which class it holds.
	/// </summary>
	public class ATModifyOrderCmd {

		private ValueType _cmdID;
		private ValueType _mcID;
		private ATInternalOrder _order;

		public static String[] properties = new System.String[3];

		static ATModifyOrderCmd() {
			String property = "cmdID";
			properties[0] = property;
			property = "mcID";
			properties[1] = property;
			property = "order";
			properties[2] = property;
		} //static


		public ATModifyOrderCmd(ValueType __cmdID, ValueType __mcID, ATInternalOrder __order) {
			_cmdID = __cmdID;
			_mcID = __mcID;
			_order = __order;
		} //ATModifyOrderCmd


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public ATInternalOrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order

	}//ATModifyOrderCmd


	/// <summary>
	/// Identical in fields, constructor and properties to ATModifyOrderCmd. Only the class differs,
	/// and a change to one is not reflected in the other.
	/// </summary>
	public class ATDelayModifyOrderCmd {

		private ValueType _cmdID;
		private ValueType _mcID;
		private ATInternalOrder _order;

		public static String[] properties = new System.String[3];

		static ATDelayModifyOrderCmd() {
			String property = "cmdID";
			properties[0] = property;
			property = "mcID";
			properties[1] = property;
			property = "order";
			properties[2] = property;
		} //static


		public ATDelayModifyOrderCmd(ValueType __cmdID, ValueType __mcID, ATInternalOrder __order) {
			_cmdID = __cmdID;
			_mcID = __mcID;
			_order = __order;
		} //ATDelayModifyOrderCmd


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public ATInternalOrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order

	}//ATDelayModifyOrderCmd


	/// <summary>
	/// The only class here that holds an OrderPackOrder. It has a cmdID and a reason enum but no
	/// mcID or profileID.
	/// </summary>
	public class OnOrderAddForReplacing {

		private ValueType _cmdID;
		private CSGeneratorEnums.EATActionReason _reason;
		private OrderPackOrder _order;

		public static String[] properties = new System.String[3];

		static OnOrderAddForReplacing() {
			String property = "cmdID";
			properties[0] = property;
			property = "reason";
			properties[1] = property;
			property = "order";
			properties[2] = property;
		} //static


		/// <summary>
		/// The reason is a typed enum argument, so unlike the boxed cmdID it cannot be passed as
		/// null.
		/// </summary>
		public OnOrderAddForReplacing(ValueType __cmdID, CSGeneratorEnums.EATActionReason __reason, OrderPackOrder __order) {
			_cmdID = __cmdID;
			_reason = __reason;
			_order = __order;
		} //OnOrderAddForReplacing


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public CSGeneratorEnums.EATActionReason reason {
			get { return _reason; }
			set { _reason = value; }
		}//get_reason


		public OrderPackOrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order

	}//OnOrderAddForReplacing


	/// <summary>
	/// Properties has two entries here: cmdID at index 0 and order at index 1.
	/// </summary>
	public class Replace2MarketAction {

		private ValueType _cmdID;
		private ATInternalOrder _order;

		public static String[] properties = new System.String[2];

		static Replace2MarketAction() {
			String property = "cmdID";
			properties[0] = property;
			property = "order";
			properties[1] = property;
		} //static


		public Replace2MarketAction(ValueType __cmdID, ATInternalOrder __order) {
			_cmdID = __cmdID;
			_order = __order;
		} //Replace2MarketAction


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ATInternalOrder order {
			get { return _order; }
			set { _order = value; }
		}//get_order

	}//Replace2MarketAction


	/// <summary>
	/// Shares cmdID with Replace2MarketAction, but holds an EATActionReason in place of an order.
	/// Its properties list is cmdID then reason.
	/// </summary>
	public class Replace2MarketFailed {

		private ValueType _cmdID;
		private CSGeneratorEnums.EATActionReason _reason;

		public static String[] properties = new System.String[2];

		static Replace2MarketFailed() {
			String property = "cmdID";
			properties[0] = property;
			property = "reason";
			properties[1] = property;
		} //static


		public Replace2MarketFailed(ValueType __cmdID, CSGeneratorEnums.EATActionReason __reason) {
			_cmdID = __cmdID;
			_reason = __reason;
		} //Replace2MarketFailed


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public CSGeneratorEnums.EATActionReason reason {
			get { return _reason; }
			set { _reason = value; }
		}//get_reason

	}//Replace2MarketFailed


	/// <summary>
	/// Holds four boxed identifiers with traderID first, so properties[0] is traderID and mcID sits
	/// at index 2. It carries no order object.
	/// </summary>
	public class ATPRealOrderCancel {

		private ValueType _traderID;
		private ValueType _cmdID;
		private ValueType _mcID;
		private ValueType _profileID;

		public static String[] properties = new System.String[4];

		static ATPRealOrderCancel() {
			String property = "traderID";
			properties[0] = property;
			property = "cmdID";
			properties[1] = property;
			property = "mcID";
			properties[2] = property;
			property = "profileID";
			properties[3] = property;
		} //static


		public ATPRealOrderCancel(ValueType __traderID, ValueType __cmdID, ValueType __mcID, ValueType __profileID) {
			_traderID = __traderID;
			_cmdID = __cmdID;
			_mcID = __mcID;
			_profileID = __profileID;
		} //ATPRealOrderCancel


		public ValueType traderID {
			get { return _traderID; }
			set { _traderID = value; }
		}//get_traderID


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID


		public ValueType mcID {
			get { return _mcID; }
			set { _mcID = value; }
		}//get_mcID


		public ValueType profileID {
			get { return _profileID; }
			set { _profileID = value; }
		}//get_profileID

	}//ATPRealOrderCancel




	/// <summary>
	/// Lists packageID, then m_controller_id, then cmdID. CPlaceOrdersActionCmd puts
	/// m_controller_id before packageID, so the same index names different properties in the two
	/// classes.
	/// </summary>
	public class OnUserIgnorePlaceOrdersCmd {

		private ValueType _packageID;
		private ValueType _m_controller_id;
		private ValueType _cmdID;

		public static String[] properties = new System.String[3];

		static OnUserIgnorePlaceOrdersCmd() {
			String property = "packageID";
			properties[0] = property;
			property = "m_controller_id";
			properties[1] = property;
			property = "cmdID";
			properties[2] = property;
		} //static


		public OnUserIgnorePlaceOrdersCmd(ValueType __packageID, ValueType __m_controller_id, ValueType __cmdID) {
			_packageID = __packageID;
			_m_controller_id = __m_controller_id;
			_cmdID = __cmdID;
		} //OnUserIgnorePlaceOrdersCmd


		public ValueType packageID {
			get { return _packageID; }
			set { _packageID = value; }
		}//get_packageID


		public ValueType m_controller_id {
			get { return _m_controller_id; }
			set { _m_controller_id = value; }
		}//get_m_controller_id


		public ValueType cmdID {
			get { return _cmdID; }
			set { _cmdID = value; }
		}//get_cmdID

	}//OnUserIgnorePlaceOrdersCmd
	#endregion

	#region TLG structures

	/// <summary>
	/// A nine-field record in which every field except tif is boxed. action, type and category are
	/// ValueType rather than enums, so any struct is accepted and the reader must know which type
	/// was stored.
	/// </summary>
	public class CSimplePlacedOrder {
		
		private ValueType _action;
		private ValueType _type;
		private ValueType _category;
		private ValueType _stopPrice;
		private ValueType _limitPrice;
		private ValueType _contracts;
		/// <summary>
		/// tif is the only typed field here. tifDate is set separately, and nothing here requires
		/// tifDate to be present for any tif value.
		/// </summary>
		private CSGeneratorEnums.MTPA_OrdrTimeInForce _tif;
		private ValueType _tifDate;
		private ValueType _llTag;


		public static String[] properties = new System.String[9];
		
		/// <summary>
		/// Each line writes one name to its slot, covering indices 0 to 8, which matches the
		/// nine-slot array.
		/// </summary>
		static CSimplePlacedOrder() {
			String property = "action"; properties[0] = property; 
			property = "type"; properties[1] = property; 
			property = "category"; properties[2] = property; 
			property = "stopPrice"; properties[3] = property; 
			property = "limitPrice"; properties[4] = property; 
			property = "contracts"; properties[5] = property; 
			property = "tif"; properties[6] = property; 
			property = "tifDate"; properties[7] = property; 
			property = "llTag"; properties[8] = property; 
		} //static
		
		
		/// <summary>
		/// All nine arguments are assigned unchanged. tif is the seventh argument and the only one
		/// that is not a ValueType.
		/// </summary>
		public CSimplePlacedOrder(ValueType __action, ValueType __type, ValueType __category, ValueType __stopPrice, ValueType __limitPrice, ValueType __contracts, CSGeneratorEnums.MTPA_OrdrTimeInForce __tif, ValueType __tifDate, ValueType __llTag) {
			_action= __action;
			_type= __type;
			_category= __category;
			_stopPrice= __stopPrice;
			_limitPrice= __limitPrice;
			_contracts= __contracts;
			_tif= __tif;
			_tifDate= __tifDate;
			_llTag= __llTag;
		}//CSimplePlacedOrder

		public ValueType action {
			get { return _action; }
			set { _action = value; }
		} //action
		
		public ValueType type {
			get { return _type; }
			set { _type = value; }
		} //type
		
		public ValueType category {
			get { return _category; }
			set { _category = value; }
		} //category
		
		public ValueType stopPrice {
			get { return _stopPrice; }
			set { _stopPrice = value; }
		} //stopPrice
		
		public ValueType limitPrice {
			get { return _limitPrice; }
			set { _limitPrice = value; }
		} //limitPrice
		
		public ValueType contracts {
			get { return _contracts; }
			set { _contracts = value; }
		} //contracts
		
		public CSGeneratorEnums.MTPA_OrdrTimeInForce tif {
			get { return _tif; }
			set { _tif = value; }
		} //tif
		
		public ValueType tifDate {
			get { return _tifDate; }
			set { _tifDate = value; }
		} //tifDate
		
		public ValueType llTag {
			get { return _llTag; }
			set { _llTag = value; }
		} //llTag
	} //class CSimplePlacedOrder

	/// <summary>
	/// Wraps a single PositionIDLite. Its properties array has one entry, positionIDLite, at index
	/// 0.
	/// </summary>
	public class CPlacedOrder {
		
		private PositionIDLite _positionIDLite;


		public static String[] properties = new System.String[1];
		
		static CPlacedOrder() {
			String property = "positionIDLite"; properties[0] = property; 
		} //static
		
		
		public CPlacedOrder(PositionIDLite __positionIDLite) {
			_positionIDLite= __positionIDLite;
		}//CPlacedOrder

		public PositionIDLite positionIDLite {
			get { return _positionIDLite; }
			set { _positionIDLite = value; }
		} //positionIDLite
	} //class CPlacedOrder

	/// <summary>
	/// Holds a boxed id, a CSGeneratorEnums.ETM_ATMStrategyType value and a boxed position_based
	/// value. As elsewhere, position_based accepts any struct and must be unboxed with its stored
	/// type.
	/// </summary>
	public class ATMStrategyInfo {
		private ValueType _id;
		private CSGeneratorEnums.ETM_ATMStrategyType _atm_type;
		private ValueType _position_based;


		public static String[] properties = new System.String[3];
		
		static ATMStrategyInfo() {
			String property = "id"; properties[0] = property; 
			property = "atm_type"; properties[1] = property; 
			property = "position_based"; properties[2] = property; 
		} //static
		
		
		/// <summary>
		/// Takes id, atm_type and position_based in the same order as properties. atm_type is the
		/// only argument that cannot be null.
		/// </summary>
		public ATMStrategyInfo(ValueType __id, CSGeneratorEnums.ETM_ATMStrategyType __atm_type, ValueType __position_based) {
			_id= __id;
			_atm_type= __atm_type;
			_position_based= __position_based;
		}//ATMStrategyInfo

		public ValueType id {
			get { return _id; }
			set { _id = value; }
		} //id
		
		public CSGeneratorEnums.ETM_ATMStrategyType atm_type {
			get { return _atm_type; }
			set { _atm_type = value; }
		} //atm_type
		
		public ValueType position_based {
			get { return _position_based; }
			set { _position_based = value; }
		} //position_based
	} //class ATMStrategyInfo
	#endregion TLG structures
} //namespace
