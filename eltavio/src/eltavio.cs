/*
 * Defines plain data holders for commands, events and records. Each class stores private fields,
 * takes every field as a constructor argument in declaration order, and exposes each field through
 * a get/set property. Each class also lists its property names in a static properties array. The
 * holders nest: ATCSSymbol sits inside PositionIDLite, PositionID, SymbolMappingRecord and
 * SymbolMappingAutofitBrokerSymbolEvent, and PositionID sits inside the eight cmdID/eventID
 * position wrappers. Nothing here validates, copies or computes; references passed in are stored
 * as given. Numeric-looking fields are typed System.ValueType, so they hold boxed values or null.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Bundles a command id with three settings objects that are held by reference. A caller that
    /// changes one of those objects after construction changes what this command carries.
    /// </summary>
    public class StrategyATSwitchOnCmd2
    {
        /// <summary>
        /// A System.ValueType field accepts any boxed struct or null. Reading it back needs an
        /// unboxing cast to the exact stored type: if an int was stored, (int)cmdID works, but
        /// (long)cmdID throws InvalidCastException.
        /// </summary>
        private System.ValueType _cmdID;
        private StrategyProperties _StrategyProperties;
        private ATBrokerSettings _ATBrokerSetting;
        private DynamicTradingProps _DynamicTradingProps;

        /// <summary>
        /// Plain field assignment with no null checks, so a missing argument only shows up later
        /// when a reader dereferences it.
        /// </summary>
        public StrategyATSwitchOnCmd2(System.ValueType __cmdID, StrategyProperties __StrategyProperties, ATBrokerSettings __ATBrokerSetting, DynamicTradingProps __DynamicTradingProps)
        {
            _cmdID = __cmdID;
            _StrategyProperties = __StrategyProperties;
            _ATBrokerSetting = __ATBrokerSetting;
            _DynamicTradingProps = __DynamicTradingProps;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public StrategyProperties StrategyProperties
        {
            get { return _StrategyProperties; }
            set { _StrategyProperties = value; }
        }

        public ATBrokerSettings ATBrokerSetting
        {
            get { return _ATBrokerSetting; }
            set { _ATBrokerSetting = value; }
        }

        public DynamicTradingProps DynamicTradingProps
        {
            get { return _DynamicTradingProps; }
            set { _DynamicTradingProps = value; }
        }
        /// <summary>
        /// Property names as strings, in constructor parameter order. The compiler does not tie
        /// these strings to the properties, so renaming a property means editing its entry here by
        /// hand. The array is static, so all instances share one copy.
        /// </summary>
        public static string[] properties = { "cmdID", "StrategyProperties", "ATBrokerSetting", "DynamicTradingProps" };
    }

    /// <summary>
    /// Groups an event id, two enum values from CSGeneratorEnums, a boxed value and an array of
    /// OrderPackOrder entries. The constructor takes them in that order.
    /// </summary>
    public class AssignInitialMarketPositionEvent
    {
        private System.ValueType _eventID;
        private CSGeneratorEnums.EMarketPosSyncDlgShowMode _atmpsDialogMode;
        /// <summary>
        /// Holds whatever boxed value the caller supplied. The declared type does not constrain it,
        /// so a reader must know the stored type before unboxing.
        /// </summary>
        private System.ValueType _isDialogueWasShown;
        private CSGeneratorEnums.EATMSResult _atmpsResult;
        /// <summary>
        /// The array reference is kept, not copied. Later writes to its elements by any holder of
        /// the same array are visible through intialActiveEntries. Null and empty arrays are both
        /// accepted.
        /// </summary>
        private OrderPackOrder[] _intialActiveEntries;

        public AssignInitialMarketPositionEvent(System.ValueType __eventID, CSGeneratorEnums.EMarketPosSyncDlgShowMode __atmpsDialogMode, System.ValueType __isDialogueWasShown, CSGeneratorEnums.EATMSResult __atmpsResult, OrderPackOrder[] __intialActiveEntries)
        {
            _eventID = __eventID;
            _atmpsDialogMode = __atmpsDialogMode;
            _isDialogueWasShown = __isDialogueWasShown;
            _atmpsResult = __atmpsResult;
            _intialActiveEntries = __intialActiveEntries;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public CSGeneratorEnums.EMarketPosSyncDlgShowMode atmpsDialogMode
        {
            get { return _atmpsDialogMode; }
            set { _atmpsDialogMode = value; }
        }

        public System.ValueType isDialogueWasShown
        {
            get { return _isDialogueWasShown; }
            set { _isDialogueWasShown = value; }
        }

        public CSGeneratorEnums.EATMSResult atmpsResult
        {
            get { return _atmpsResult; }
            set { _atmpsResult = value; }
        }

        public OrderPackOrder[] intialActiveEntries
        {
            get { return _intialActiveEntries; }
            set { _intialActiveEntries = value; }
        }
        /// <summary>
        /// Five names, spelled exactly as the properties are, including intialActiveEntries and
        /// isDialogueWasShown.
        /// </summary>
        public static string[] properties = { "eventID", "atmpsDialogMode", "isDialogueWasShown", "atmpsResult", "intialActiveEntries" };
    }

    /// <summary>
    /// Carries a CManualOrder plus two boxed ids.
    /// </summary>
    public class ModifyCOrderCmd
    {
        private CManualOrder _order;
        private System.ValueType _mcID;
        private System.ValueType _cmdID;

        /// <summary>
        /// The order comes before the ids here, while most classes in this namespace put the id
        /// first. Positional callers must follow this order. Swapping mcID and cmdID still
        /// compiles, because both are System.ValueType.
        /// </summary>
        public ModifyCOrderCmd(CManualOrder __order, System.ValueType __mcID, System.ValueType __cmdID)
        {
            _order = __order;
            _mcID = __mcID;
            _cmdID = __cmdID;
        }

        public CManualOrder order
        {
            get { return _order; }
            set { _order = value; }
        }

        public System.ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        /// <summary>
        /// Mirrors the constructor order: order, mcID, cmdID.
        /// </summary>
        public static string[] properties = { "order", "mcID", "cmdID" };
    }

    /// <summary>
    /// Describes one instrument in fifteen fields: five strings, two CSGeneratorEnums values and
    /// eight boxed values. Other classes here embed it by reference.
    /// </summary>
    public class ATCSSymbol
    {
        private string _name;
        private string _root;
        private string _description;
        private string _exchange;
        private string _dataFeed;
        private CSGeneratorEnums.tagTSCATEGORIES _symbolCategory;
        /// <summary>
        /// The expiration date is stored boxed like the numeric fields, so its concrete type is set
        /// by whoever builds the symbol.
        /// </summary>
        private System.ValueType _expirationDate;
        private System.ValueType _priceScaleCode;
        private System.ValueType _priceScale;
        private System.ValueType _minMove;
        private System.ValueType _bigPointValue;
        private System.ValueType _PutOrCall;
        private System.ValueType _strikePrice;
        private System.ValueType _meaninglessFieldsMask;
        private CSGeneratorEnums.tagTSCURRENCY _currencyCode;

        /// <summary>
        /// Fifteen positional parameters, many sharing a type. Swapping two adjacent ones, such as
        /// priceScaleCode and priceScale or exchange and dataFeed, compiles silently and stores
        /// each value under the wrong name.
        /// </summary>
        public ATCSSymbol(string __name, string __root, string __description, string __exchange, string __dataFeed, CSGeneratorEnums.tagTSCATEGORIES __symbolCategory, System.ValueType __expirationDate, System.ValueType __priceScaleCode, System.ValueType __priceScale, System.ValueType __minMove, System.ValueType __bigPointValue, System.ValueType __PutOrCall, System.ValueType __strikePrice, System.ValueType __meaninglessFieldsMask, CSGeneratorEnums.tagTSCURRENCY __currencyCode)
        {
            _name = __name;
            _root = __root;
            _description = __description;
            _exchange = __exchange;
            _dataFeed = __dataFeed;
            _symbolCategory = __symbolCategory;
            _expirationDate = __expirationDate;
            _priceScaleCode = __priceScaleCode;
            _priceScale = __priceScale;
            _minMove = __minMove;
            _bigPointValue = __bigPointValue;
            _PutOrCall = __PutOrCall;
            _strikePrice = __strikePrice;
            _meaninglessFieldsMask = __meaninglessFieldsMask;
            // No relation between fields is checked; for example, strikePrice and PutOrCall are
            // stored whatever the symbolCategory is.
            _currencyCode = __currencyCode;
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string root
        {
            get { return _root; }
            set { _root = value; }
        }

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string exchange
        {
            get { return _exchange; }
            set { _exchange = value; }
        }

        public string dataFeed
        {
            get { return _dataFeed; }
            set { _dataFeed = value; }
        }

        public CSGeneratorEnums.tagTSCATEGORIES symbolCategory
        {
            get { return _symbolCategory; }
            set { _symbolCategory = value; }
        }

        public System.ValueType expirationDate
        {
            get { return _expirationDate; }
            set { _expirationDate = value; }
        }

        public System.ValueType priceScaleCode
        {
            get { return _priceScaleCode; }
            set { _priceScaleCode = value; }
        }

        public System.ValueType priceScale
        {
            get { return _priceScale; }
            set { _priceScale = value; }
        }

        public System.ValueType minMove
        {
            get { return _minMove; }
            set { _minMove = value; }
        }

        public System.ValueType bigPointValue
        {
            get { return _bigPointValue; }
            set { _bigPointValue = value; }
        }

        /// <summary>
        /// The capital P sets this name apart from its neighbours. The string in the properties
        /// array matches it, so case-sensitive name lookups must use the same spelling.
        /// </summary>
        public System.ValueType PutOrCall
        {
            get { return _PutOrCall; }
            set { _PutOrCall = value; }
        }

        public System.ValueType strikePrice
        {
            get { return _strikePrice; }
            set { _strikePrice = value; }
        }

        public System.ValueType meaninglessFieldsMask
        {
            get { return _meaninglessFieldsMask; }
            set { _meaninglessFieldsMask = value; }
        }

        public CSGeneratorEnums.tagTSCURRENCY currencyCode
        {
            get { return _currencyCode; }
            set { _currencyCode = value; }
        }
        /// <summary>
        /// Fifteen entries in the same order as the constructor parameters and field declarations.
        /// </summary>
        public static string[] properties = { "name", "root", "description", "exchange", "dataFeed", "symbolCategory", "expirationDate", "priceScaleCode", "priceScale", "minMove", "bigPointValue", "PutOrCall", "strikePrice", "meaninglessFieldsMask", "currencyCode" };
    }

    /// <summary>
    /// Identifies a position by account and symbol only, without PositionID's profileName and
    /// pluginName. The two classes are unrelated types, so going from a PositionID to a
    /// PositionIDLite means copying account and symbol by hand.
    /// </summary>
    public class PositionIDLite
    {
        private string _account;
        private ATCSSymbol _symbol;

        public PositionIDLite(string __account, ATCSSymbol __symbol)
        {
            _account = __account;
            // The symbol reference is shared with the caller, so two ids built from one ATCSSymbol
            // see each other's edits to it.
            _symbol = __symbol;
        }

        public string account
        {
            get { return _account; }
            set { _account = value; }
        }

        public ATCSSymbol symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        public static string[] properties = { "account", "symbol" };
    }

    /// <summary>
    /// Full position key of account, profile name, plugin name and symbol. The classes from
    /// CreateATMtradingCtxEvent through ModifyATMCmdtoATMCtx each carry one of these.
    /// </summary>
    public class PositionID
    {
        private string _account;
        private string _profileName;
        private string _pluginName;
        private ATCSSymbol _symbol;

        public PositionID(string __account, string __profileName, string __pluginName, ATCSSymbol __symbol)
        {
            _account = __account;
            _profileName = __profileName;
            _pluginName = __pluginName;
            // Stored by reference like every object field here. Changing the symbol's fields later
            // affects every wrapper that holds this PositionID.
            _symbol = __symbol;
        }

        public string account
        {
            get { return _account; }
            set { _account = value; }
        }

        public string profileName
        {
            get { return _profileName; }
            set { _profileName = value; }
        }

        public string pluginName
        {
            get { return _pluginName; }
            set { _pluginName = value; }
        }

        public ATCSSymbol symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        public static string[] properties = { "account", "profileName", "pluginName", "symbol" };
    }

    /// <summary>
    /// An event id paired with a PositionID. Seven more classes below share this exact shape. Since
    /// none shares a base type with another, only the runtime type tells them apart.
    /// </summary>
    public class CreateATMtradingCtxEvent
    {
        private System.ValueType _eventID;
        private PositionID _positionID;

        public CreateATMtradingCtxEvent(System.ValueType __eventID, PositionID __positionID)
        {
            _eventID = __eventID;
            _positionID = __positionID;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public PositionID positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public static string[] properties = { "eventID", "positionID" };
    }

    /// <summary>
    /// Same two-field shape as CreateATMtradingCtxEvent, named cmdID instead of eventID.
    /// </summary>
    public class PlaceOrderToATMCtxCmd
    {
        private System.ValueType _cmdID;
        private PositionID _positionID;

        public PlaceOrderToATMCtxCmd(System.ValueType __cmdID, PositionID __positionID)
        {
            _cmdID = __cmdID;
            _positionID = __positionID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public PositionID positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public static string[] properties = { "cmdID", "positionID" };
    }

    /// <summary>
    /// Same shape again: a boxed cmdID and a PositionID, with no behaviour of its own.
    /// </summary>
    public class OnOrderWithStopTarget
    {
        private System.ValueType _cmdID;
        private PositionID _positionID;

        public OnOrderWithStopTarget(System.ValueType __cmdID, PositionID __positionID)
        {
            _cmdID = __cmdID;
            _positionID = __positionID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public PositionID positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public static string[] properties = { "cmdID", "positionID" };
    }

    /// <summary>
    /// Uses eventID rather than cmdID; otherwise identical to the wrappers around it.
    /// </summary>
    public class OnATMPositionClosed
    {
        private System.ValueType _eventID;
        private PositionID _positionID;

        public OnATMPositionClosed(System.ValueType __eventID, PositionID __positionID)
        {
            _eventID = __eventID;
            _positionID = __positionID;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public PositionID positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public static string[] properties = { "eventID", "positionID" };
    }

    /// <summary>
    /// A boxed cmdID plus a PositionID, stored as passed.
    /// </summary>
    public class OnATMAutoAttach2Position
    {
        private System.ValueType _cmdID;
        private PositionID _positionID;

        public OnATMAutoAttach2Position(System.ValueType __cmdID, PositionID __positionID)
        {
            _cmdID = __cmdID;
            _positionID = __positionID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public PositionID positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public static string[] properties = { "cmdID", "positionID" };
    }

    /// <summary>
    /// Structurally identical to PlaceOrderToATMCtxCmd. Only the type name distinguishes them.
    /// </summary>
    public class PlaceATMToATMCtxCmd
    {
        private System.ValueType _cmdID;
        private PositionID _positionID;

        public PlaceATMToATMCtxCmd(System.ValueType __cmdID, PositionID __positionID)
        {
            _cmdID = __cmdID;
            _positionID = __positionID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public PositionID positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public static string[] properties = { "cmdID", "positionID" };
    }

    /// <summary>
    /// A boxed cmdID plus a PositionID, matching the other position wrappers.
    /// </summary>
    public class CancelATMCmdtoATMCtx
    {
        private System.ValueType _cmdID;
        private PositionID _positionID;

        public CancelATMCmdtoATMCtx(System.ValueType __cmdID, PositionID __positionID)
        {
            _cmdID = __cmdID;
            _positionID = __positionID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public PositionID positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public static string[] properties = { "cmdID", "positionID" };
    }

    /// <summary>
    /// Same shape as CancelATMCmdtoATMCtx. The properties array lists the same two names.
    /// </summary>
    public class ModifyATMCmdtoATMCtx
    {
        private System.ValueType _cmdID;
        private PositionID _positionID;

        public ModifyATMCmdtoATMCtx(System.ValueType __cmdID, PositionID __positionID)
        {
            _cmdID = __cmdID;
            _positionID = __positionID;
        }

        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public PositionID positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public static string[] properties = { "cmdID", "positionID" };
    }

    /// <summary>
    /// Unlike the position wrappers above, this one takes a PositionIDLite, so a PositionID cannot
    /// be passed to its constructor.
    /// </summary>
    public class DestroyATMtradingCtxEvent
    {
        private System.ValueType _eventID;
        private PositionIDLite _positionID;

        public DestroyATMtradingCtxEvent(System.ValueType __eventID, PositionIDLite __positionID)
        {
            _eventID = __eventID;
            _positionID = __positionID;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public PositionIDLite positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public static string[] properties = { "eventID", "positionID" };
    }

    /// <summary>
    /// Pairs two ATCSSymbol instances with a hash string under a mapping log id and a profile id.
    /// Both symbols are held by reference and may be the same object.
    /// </summary>
    public class SymbolMappingRecord
    {
        private System.ValueType _mappingLogID;
        private System.ValueType _profileID;
        private ATCSSymbol _mc_symbol;
        private ATCSSymbol _broker_symbol;
        private string _broker_hash;

        /// <summary>
        /// The two ATCSSymbol parameters sit side by side with the same type, so passing them in
        /// reverse order compiles without complaint.
        /// </summary>
        public SymbolMappingRecord(System.ValueType __mappingLogID, System.ValueType __profileID, ATCSSymbol __mc_symbol, ATCSSymbol __broker_symbol, string __broker_hash)
        {
            _mappingLogID = __mappingLogID;
            _profileID = __profileID;
            _mc_symbol = __mc_symbol;
            _broker_symbol = __broker_symbol;
            _broker_hash = __broker_hash;
        }

        public System.ValueType mappingLogID
        {
            get { return _mappingLogID; }
            set { _mappingLogID = value; }
        }

        public System.ValueType profileID
        {
            get { return _profileID; }
            set { _profileID = value; }
        }

        public ATCSSymbol mc_symbol
        {
            get { return _mc_symbol; }
            set { _mc_symbol = value; }
        }

        public ATCSSymbol broker_symbol
        {
            get { return _broker_symbol; }
            set { _broker_symbol = value; }
        }

        public string broker_hash
        {
            get { return _broker_hash; }
            set { _broker_hash = value; }
        }
        /// <summary>
        /// Five names in constructor order. The same five slots appear in
        /// SymbolMappingAutofitBrokerSymbolEvent, with eventID in place of mappingLogID.
        /// </summary>
        public static string[] properties = { "mappingLogID", "profileID", "mc_symbol", "broker_symbol", "broker_hash" };
    }

    /// <summary>
    /// An event id, a boxed mcID and a CMTStrategyOrder held by reference.
    /// </summary>
    public class AddOrderStatusForSendToATCServerEvent
    {
        private System.ValueType _eventID;
        private System.ValueType _mcID;
        private CMTStrategyOrder _order;

        public AddOrderStatusForSendToATCServerEvent(System.ValueType __eventID, System.ValueType __mcID, CMTStrategyOrder __order)
        {
            _eventID = __eventID;
            _mcID = __mcID;
            _order = __order;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public System.ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        public CMTStrategyOrder order
        {
            get { return _order; }
            set { _order = value; }
        }
        public static string[] properties = { "eventID", "mcID", "order" };
    }

    /// <summary>
    /// Same three fields, in the same order, as AddOrderStatusForSendToATCServerEvent. Only the
    /// class name differs.
    /// </summary>
    public class ATCServerAcceptOrderEvent
    {
        private System.ValueType _eventID;
        private System.ValueType _mcID;
        private CMTStrategyOrder _order;

        public ATCServerAcceptOrderEvent(System.ValueType __eventID, System.ValueType __mcID, CMTStrategyOrder __order)
        {
            _eventID = __eventID;
            _mcID = __mcID;
            _order = __order;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public System.ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        public CMTStrategyOrder order
        {
            get { return _order; }
            set { _order = value; }
        }
        public static string[] properties = { "eventID", "mcID", "order" };
    }

    /// <summary>
    /// Matches SymbolMappingRecord slot for slot except that the first value is an event id. No
    /// conversion between the two is defined, so building one from the other means copying each
    /// property.
    /// </summary>
    public class SymbolMappingAutofitBrokerSymbolEvent
    {
        private System.ValueType _eventID;
        private System.ValueType _profileID;
        private ATCSSymbol _mc_symbol;
        private ATCSSymbol _broker_symbol;
        private string _broker_hash;

        public SymbolMappingAutofitBrokerSymbolEvent(System.ValueType __eventID, System.ValueType __profileID, ATCSSymbol __mc_symbol, ATCSSymbol __broker_symbol, string __broker_hash)
        {
            _eventID = __eventID;
            _profileID = __profileID;
            _mc_symbol = __mc_symbol;
            _broker_symbol = __broker_symbol;
            _broker_hash = __broker_hash;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public System.ValueType profileID
        {
            get { return _profileID; }
            set { _profileID = value; }
        }

        public ATCSSymbol mc_symbol
        {
            get { return _mc_symbol; }
            set { _mc_symbol = value; }
        }

        public ATCSSymbol broker_symbol
        {
            get { return _broker_symbol; }
            set { _broker_symbol = value; }
        }

        public string broker_hash
        {
            get { return _broker_hash; }
            set { _broker_hash = value; }
        }
        /// <summary>
        /// Kept in the same order as the constructor parameters, ending with broker_hash.
        /// </summary>
        public static string[] properties = { "eventID", "profileID", "mc_symbol", "broker_symbol", "broker_hash" };
    }

    /// <summary>
    /// Three boxed values. profileID and mappingLogID share names with fields in
    /// SymbolMappingRecord and InitializeProfileEvent, but nothing here checks that they refer to
    /// the same things.
    /// </summary>
    public class ChangeMapingEvent
    {
        private System.ValueType _eventID;
        private System.ValueType _profileID;
        private System.ValueType _mappingLogID;

        public ChangeMapingEvent(System.ValueType __eventID, System.ValueType __profileID, System.ValueType __mappingLogID)
        {
            _eventID = __eventID;
            _profileID = __profileID;
            _mappingLogID = __mappingLogID;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public System.ValueType profileID
        {
            get { return _profileID; }
            set { _profileID = value; }
        }

        public System.ValueType mappingLogID
        {
            get { return _mappingLogID; }
            set { _mappingLogID = value; }
        }
        public static string[] properties = { "eventID", "profileID", "mappingLogID" };
    }

    /// <summary>
    /// Collects a profile's ids, its two names, a mapping log id and a record count, all stored as
    /// passed.
    /// </summary>
    public class InitializeProfileEvent
    {
        private System.ValueType _eventID;
        private System.ValueType _profileID;
        private string _profileName;
        private string _tradingPluginName;
        private System.ValueType _mappingLogID;
        /// <summary>
        /// The count is boxed like the ids. Nothing checks that it is non-negative or that it
        /// matches any collection of SymbolMappingRecord.
        /// </summary>
        private System.ValueType _mappingRecodrsCount;

        public InitializeProfileEvent(System.ValueType __eventID, System.ValueType __profileID, string __profileName, string __tradingPluginName, System.ValueType __mappingLogID, System.ValueType __mappingRecodrsCount)
        {
            _eventID = __eventID;
            _profileID = __profileID;
            _profileName = __profileName;
            _tradingPluginName = __tradingPluginName;
            _mappingLogID = __mappingLogID;
            _mappingRecodrsCount = __mappingRecodrsCount;
        }

        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public System.ValueType profileID
        {
            get { return _profileID; }
            set { _profileID = value; }
        }

        public string profileName
        {
            get { return _profileName; }
            set { _profileName = value; }
        }

        public string tradingPluginName
        {
            get { return _tradingPluginName; }
            set { _tradingPluginName = value; }
        }

        public System.ValueType mappingLogID
        {
            get { return _mappingLogID; }
            set { _mappingLogID = value; }
        }

        public System.ValueType mappingRecodrsCount
        {
            get { return _mappingRecodrsCount; }
            set { _mappingRecodrsCount = value; }
        }
        /// <summary>
        /// Six names, keeping the mappingRecodrsCount spelling used by the field and property.
        /// </summary>
        public static string[] properties = { "eventID", "profileID", "profileName", "tradingPluginName", "mappingLogID", "mappingRecodrsCount" };
    }
}
