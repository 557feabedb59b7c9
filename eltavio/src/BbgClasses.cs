/*
 * Defines plain data carriers for commands, events and broker settings, and none of them does
 * anything beyond storing what it is given. Each class takes every value through its constructor
 * and keeps it in a private field. It exposes the value again through a get/set property with the
 * same name minus the leading underscore, so any value can be replaced later. Each class also
 * holds a static properties array that lists those property names in the same order as the
 * constructor parameters. The name at position i therefore matches the constructor argument at
 * position i. No class checks its inputs, so null or out-of-range values pass through unchanged.
 */
using System;
using System.Xml.Serialization;
using CSGeneratorEnums;

namespace eltavio
{
    /// <summary>
    /// Carries one command identifier and nothing else. The seven classes after it have exactly
    /// this shape and differ only in class name.
    /// </summary>
    public class ATPOCOCancelOhterCancelOrdersCmd
    {
        /// <summary>
        /// Typed as System.ValueType, so any struct or enum is stored boxed. Reading it needs an
        /// unboxing cast to the exact stored type: a boxed int 5 read as (int)cmdID gives 5, while
        /// (long)cmdID throws InvalidCastException. ValueType is itself a reference type, so the
        /// field may also be null.
        /// </summary>
        private System.ValueType _cmdID;
        /// <summary>
        /// Does no validation, so whatever is passed, null included, becomes the stored identifier.
        /// </summary>
        public ATPOCOCancelOhterCancelOrdersCmd(System.ValueType __cmdID)
        {
            this._cmdID = __cmdID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            // Replaces the reference to the boxed value rather than changing the value inside the
            // old box.
            set { this._cmdID = value; }

        }
        /// <summary>
        /// Static and not readonly, so every instance shares this single array. Any code may
        /// overwrite its elements or the field itself, and that changes what all readers see. Its
        /// one entry must spell the property name exactly.
        /// </summary>
        static public string[] properties = { "cmdID" };

    }

    /// <summary>
    /// Same single-identifier layout as the class above, with nothing but the type name to tell
    /// them apart.
    /// </summary>
    public class DestroyATCmd
    {
        private System.ValueType _cmdID;
        public DestroyATCmd(System.ValueType __cmdID)
        {
            this._cmdID = __cmdID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { this._cmdID = value; }

        }
        static public string[] properties = { "cmdID" };

    }

    public class ATPOCOReduceSizeCancelOrdersCmd
    {
        private System.ValueType _cmdID;
        public ATPOCOReduceSizeCancelOrdersCmd(System.ValueType __cmdID)
        {
            this._cmdID = __cmdID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { this._cmdID = value; }

        }
        static public string[] properties = { "cmdID" };

    }

    public class ATCancelOrdersCmd
    {
        private System.ValueType _cmdID;
        public ATCancelOrdersCmd(System.ValueType __cmdID)
        {
            this._cmdID = __cmdID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { this._cmdID = value; }

        }
        static public string[] properties = { "cmdID" };

    }

    public class ATAbortPlaceActionCmd
    {
        private System.ValueType _cmdID;
        public ATAbortPlaceActionCmd(System.ValueType __cmdID)
        {
            this._cmdID = __cmdID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { this._cmdID = value; }

        }
        static public string[] properties = { "cmdID" };

    }

    /// <summary>
    /// PlaceOCORealCmd and PlaceOCOSimCmd share one layout. Nothing in their fields distinguishes
    /// them; only the class type does.
    /// </summary>
    public class PlaceOCORealCmd
    {
        private System.ValueType _cmdID;
        public PlaceOCORealCmd(System.ValueType __cmdID)
        {
            this._cmdID = __cmdID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { this._cmdID = value; }

        }
        static public string[] properties = { "cmdID" };

    }

    public class PlaceOCOSimCmd
    {
        private System.ValueType _cmdID;
        public PlaceOCOSimCmd(System.ValueType __cmdID)
        {
            this._cmdID = __cmdID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { this._cmdID = value; }

        }
        static public string[] properties = { "cmdID" };

    }

    public class PlaceSimpleCmd
    {
        private System.ValueType _cmdID;
        public PlaceSimpleCmd(System.ValueType __cmdID)
        {
            this._cmdID = __cmdID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { this._cmdID = value; }

        }
        static public string[] properties = { "cmdID" };

    }

    /// <summary>
    /// The first class with string members besides the identifier. profileName and pluginName are
    /// stored as given, so empty or null names are accepted.
    /// </summary>
    public class AddNewProfile
    {
        private System.ValueType _cmdID;

        private string _profileName;

        private string _pluginName;
        /// <summary>
        /// Parameter order is id, then profile name, then plugin name, matching the properties
        /// array. Swapping the two string arguments still compiles, because both are string.
        /// </summary>
        public AddNewProfile(System.ValueType __cmdID,  string __profileName,  string __pluginName)
        {
            this._cmdID = __cmdID;

            this._profileName = __profileName;

            this._pluginName = __pluginName;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { this._cmdID = value; }

        }

        public string profileName
        {
            get { return _profileName; }
            set { this._profileName = value; }

        }

        public string pluginName
        {
            get { return _pluginName; }
            set { this._pluginName = value; }

        }
        /// <summary>
        /// Three names in constructor order. An added property must be appended here as well, or
        /// the positions stop lining up with the constructor.
        /// </summary>
        static public string[] properties = { "cmdID", "profileName", "pluginName" };

    }

    /// <summary>
    /// Its first value is packageID rather than an event or command id. Both values are boxed
    /// ValueType.
    /// </summary>
    public class OnAssignSpecOrdersStateForAT
    {
        private System.ValueType _packageID;

        private System.ValueType _m_controller_id;
        public OnAssignSpecOrdersStateForAT(System.ValueType __packageID,  System.ValueType __m_controller_id)
        {
            this._packageID = __packageID;

            this._m_controller_id = __m_controller_id;
        }

        public System.ValueType packageID
        {
            get { return _packageID; }
            set { this._packageID = value; }

        }

        public System.ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { this._m_controller_id = value; }

        }
        static public string[] properties = { "packageID", "m_controller_id" };

    }

    /// <summary>
    /// m_rejectedOrdersCnt is a count held as ValueType, so any arithmetic on it first needs an
    /// unboxing cast to the type actually stored.
    /// </summary>
    public class OnRejectLimitEvent
    {
        private System.ValueType _eventID;

        private System.ValueType _m_controller_id;

        private System.ValueType _m_rejectedOrdersCnt;
        public OnRejectLimitEvent(System.ValueType __eventID,  System.ValueType __m_controller_id,  System.ValueType __m_rejectedOrdersCnt)
        {
            this._eventID = __eventID;

            this._m_controller_id = __m_controller_id;

            this._m_rejectedOrdersCnt = __m_rejectedOrdersCnt;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { this._eventID = value; }

        }

        public System.ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { this._m_controller_id = value; }

        }

        public System.ValueType m_rejectedOrdersCnt
        {
            get { return _m_rejectedOrdersCnt; }
            set { this._m_rejectedOrdersCnt = value; }

        }
        static public string[] properties = { "eventID", "m_controller_id", "m_rejectedOrdersCnt" };

    }

    /// <summary>
    /// Mixes boxed numeric values, a string account and an ATCSSymbol, all supplied through one
    /// six-argument constructor.
    /// </summary>
    public class OnChangeMarketPositionEvent
    {
        private System.ValueType _eventID;

        private System.ValueType _profileID;

        private System.ValueType _marketPosition;

        private System.ValueType _avgEntryPrice;

        private string _account;

        private ATCSSymbol _brokerSymbol;
        /// <summary>
        /// marketPosition and avgEntryPrice are both ValueType, so a caller can pass them in the
        /// wrong order without a compile error.
        /// </summary>
        public OnChangeMarketPositionEvent(System.ValueType __eventID,  System.ValueType __profileID,  System.ValueType __marketPosition,  System.ValueType __avgEntryPrice,  string __account,  ATCSSymbol __brokerSymbol)
        {
            this._eventID = __eventID;

            this._profileID = __profileID;

            this._marketPosition = __marketPosition;

            this._avgEntryPrice = __avgEntryPrice;

            this._account = __account;

            this._brokerSymbol = __brokerSymbol;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { this._eventID = value; }

        }

        public System.ValueType profileID
        {
            get { return _profileID; }
            set { this._profileID = value; }

        }

        public System.ValueType marketPosition
        {
            get { return _marketPosition; }
            set { this._marketPosition = value; }

        }

        public System.ValueType avgEntryPrice
        {
            get { return _avgEntryPrice; }
            set { this._avgEntryPrice = value; }

        }

        public string account
        {
            get { return _account; }
            set { this._account = value; }

        }

        public ATCSSymbol brokerSymbol
        {
            get { return _brokerSymbol; }
            set { this._brokerSymbol = value; }

        }
        /// <summary>
        /// Matches the constructor parameters position by position, so index 4 is account and index
        /// 5 is brokerSymbol.
        /// </summary>
        static public string[] properties = { "eventID", "profileID", "marketPosition", "avgEntryPrice", "account", "brokerSymbol" };

    }

    public class OnCantWaitOStatuses
    {
        private System.ValueType _eventID;

        private System.ValueType _m_controller_id;
        public OnCantWaitOStatuses(System.ValueType __eventID,  System.ValueType __m_controller_id)
        {
            this._eventID = __eventID;

            this._m_controller_id = __m_controller_id;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { this._eventID = value; }

        }

        public System.ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { this._m_controller_id = value; }

        }
        static public string[] properties = { "eventID", "m_controller_id" };

    }

    /// <summary>
    /// Holds two separate boxed order identifiers, internalOrderID and brokerOrderID, plus the
    /// ATInternalOrder itself in at_order.
    /// </summary>
    public class OnCantWaitOrder
    {
        private System.ValueType _eventID;

        private System.ValueType _internalOrderID;

        private System.ValueType _brokerOrderID;

        private System.ValueType _m_controller_id;

        private ATInternalOrder _at_order;
        public OnCantWaitOrder(System.ValueType __eventID,  System.ValueType __internalOrderID,  System.ValueType __brokerOrderID,  System.ValueType __m_controller_id,  ATInternalOrder __at_order)
        {
            this._eventID = __eventID;

            this._internalOrderID = __internalOrderID;

            this._brokerOrderID = __brokerOrderID;

            this._m_controller_id = __m_controller_id;

            this._at_order = __at_order;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { this._eventID = value; }

        }

        public System.ValueType internalOrderID
        {
            get { return _internalOrderID; }
            set { this._internalOrderID = value; }

        }

        public System.ValueType brokerOrderID
        {
            get { return _brokerOrderID; }
            set { this._brokerOrderID = value; }

        }

        public System.ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { this._m_controller_id = value; }

        }

        public ATInternalOrder at_order
        {
            get { return _at_order; }
            set { this._at_order = value; }

        }
        /// <summary>
        /// at_order is listed last, mirroring its place as the fifth constructor argument.
        /// </summary>
        static public string[] properties = { "eventID", "internalOrderID", "brokerOrderID", "m_controller_id", "at_order" };

    }

    /// <summary>
    /// Holds eight values, six of them strings. timeOut and msg_res_ID are boxed, so this class
    /// fixes neither their numeric type nor any unit.
    /// </summary>
    public class OnTimeout_NoAnswerError
    {
        private System.ValueType _eventID;

        private string _symbolName;

        private string _exchName;

        private string _dfName;

        private string _profile;

        private string _account;

        private System.ValueType _timeOut;

        private System.ValueType _msg_res_ID;
        /// <summary>
        /// Five string parameters in a row, symbolName through account, are easy to transpose,
        /// since the compiler cannot tell them apart.
        /// </summary>
        public OnTimeout_NoAnswerError(System.ValueType __eventID,  string __symbolName,  string __exchName,  string __dfName,  string __profile,  string __account,  System.ValueType __timeOut,  System.ValueType __msg_res_ID)
        {
            this._eventID = __eventID;

            this._symbolName = __symbolName;

            this._exchName = __exchName;

            this._dfName = __dfName;

            this._profile = __profile;

            this._account = __account;

            this._timeOut = __timeOut;

            this._msg_res_ID = __msg_res_ID;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { this._eventID = value; }

        }

        public string symbolName
        {
            get { return _symbolName; }
            set { this._symbolName = value; }

        }

        public string exchName
        {
            get { return _exchName; }
            set { this._exchName = value; }

        }

        public string dfName
        {
            get { return _dfName; }
            set { this._dfName = value; }

        }

        public string profile
        {
            get { return _profile; }
            set { this._profile = value; }

        }

        public string account
        {
            get { return _account; }
            set { this._account = value; }

        }

        public System.ValueType timeOut
        {
            get { return _timeOut; }
            set { this._timeOut = value; }

        }

        public System.ValueType msg_res_ID
        {
            get { return _msg_res_ID; }
            set { this._msg_res_ID = value; }

        }
        /// <summary>
        /// Eight entries. Index i names the property set by the i-th constructor argument, so index
        /// 6 is timeOut.
        /// </summary>
        static public string[] properties = { "eventID", "symbolName", "exchName", "dfName", "profile", "account", "timeOut", "msg_res_ID" };

    }

    /// <summary>
    /// Three boxed values. None is range-checked, so a zero or negative timeOut is stored as given.
    /// </summary>
    public class OnOPTTestMessageDelay
    {
        private System.ValueType _eventID;

        private System.ValueType _resID;

        private System.ValueType _timeOut;
        public OnOPTTestMessageDelay(System.ValueType __eventID,  System.ValueType __resID,  System.ValueType __timeOut)
        {
            this._eventID = __eventID;

            this._resID = __resID;

            this._timeOut = __timeOut;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { this._eventID = value; }

        }

        public System.ValueType resID
        {
            get { return _resID; }
            set { this._resID = value; }

        }

        public System.ValueType timeOut
        {
            get { return _timeOut; }
            set { this._timeOut = value; }

        }
        static public string[] properties = { "eventID", "resID", "timeOut" };

    }

    /// <summary>
    /// currencyPair is a free-form string, and this class imposes no format on it.
    /// </summary>
    public class OnCCLoadQuoteFailed
    {
        private System.ValueType _eventID;

        private string _currencyPair;
        public OnCCLoadQuoteFailed(System.ValueType __eventID,  string __currencyPair)
        {
            this._eventID = __eventID;

            this._currencyPair = __currencyPair;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { this._eventID = value; }

        }

        public string currencyPair
        {
            get { return _currencyPair; }
            set { this._currencyPair = value; }

        }
        static public string[] properties = { "eventID", "currencyPair" };

    }

    /// <summary>
    /// Unlike the other classes, its first member has a concrete enum type rather than ValueType,
    /// so it is stored unboxed and cannot be null. The other three settings remain boxed ValueType.
    /// </summary>
    public class ATBrokerSettings
    {
        private CSGeneratorEnums.EMarketPosSyncDlgShowMode _atmpsDialogMode;

        /// <summary>
        /// Reading this as a flag needs an unboxing cast. For example, (bool)recalcOnOrderFilled
        /// works only if a boxed bool was stored and throws InvalidCastException otherwise.
        /// </summary>
        private System.ValueType _recalcOnOrderFilled;

        private System.ValueType _recalcOnMarketPositionChange;

        private System.ValueType _recalcOnOrderReject;
        public ATBrokerSettings(CSGeneratorEnums.EMarketPosSyncDlgShowMode __atmpsDialogMode,  System.ValueType __recalcOnOrderFilled,  System.ValueType __recalcOnMarketPositionChange,  System.ValueType __recalcOnOrderReject)
        {
            this._atmpsDialogMode = __atmpsDialogMode;

            this._recalcOnOrderFilled = __recalcOnOrderFilled;

            this._recalcOnMarketPositionChange = __recalcOnMarketPositionChange;

            this._recalcOnOrderReject = __recalcOnOrderReject;
        }

        public CSGeneratorEnums.EMarketPosSyncDlgShowMode atmpsDialogMode
        {
            get { return _atmpsDialogMode; }
            // Any integer cast to the enum type can be assigned here, including values that match
            // no named member.
            set { this._atmpsDialogMode = value; }

        }

        public System.ValueType recalcOnOrderFilled
        {
            get { return _recalcOnOrderFilled; }
            set { this._recalcOnOrderFilled = value; }

        }

        public System.ValueType recalcOnMarketPositionChange
        {
            get { return _recalcOnMarketPositionChange; }
            set { this._recalcOnMarketPositionChange = value; }

        }

        public System.ValueType recalcOnOrderReject
        {
            get { return _recalcOnOrderReject; }
            set { this._recalcOnOrderReject = value; }

        }
        /// <summary>
        /// Four names, with atmpsDialogMode first to match its place as the first constructor
        /// parameter.
        /// </summary>
        static public string[] properties = { "atmpsDialogMode", "recalcOnOrderFilled", "recalcOnMarketPositionChange", "recalcOnOrderReject" };

    }

}
