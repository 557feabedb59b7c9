/*
 * Declares a set of data-only classes, named as commands and events, for orders, ATM hosts,
 * profiles and packages. The classes only store what their constructors receive and have no other
 * behaviour. Every class has the same shape: private backing fields set by the constructor, a
 * public get/set property over each field, and a static string array naming those properties in
 * the same order as the constructor parameters. Identifier fields are typed as ValueType, so any
 * boxed struct or null can be passed in, and readers must unbox to the exact stored type. No class
 * refers to another, so instances can be built and read in any order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Because a constructor with parameters is declared, C# generates no parameterless one, so new
    /// MakeOrderSavedEvent() does not compile; the same holds for every class in this namespace.
    /// </summary>
    public class MakeOrderSavedEvent
    {
        /// <summary>
        /// Passing an int boxes it, and the property returns that same box. Example: for new
        /// MakeOrderSavedEvent(7), (int)e.eventID yields 7, but (long)e.eventID throws
        /// InvalidCastException because unboxing requires the exact stored type.
        /// </summary>
        private ValueType _eventID;
        /// <summary>
        /// Public, static and not readonly, so one array is shared by all instances of this class;
        /// reassigning it or changing an element changes what every reader sees.
        /// </summary>
        public static string[] properties;

        public MakeOrderSavedEvent(ValueType __eventID)
        {
            _eventID = __eventID;
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        /// <summary>
        /// The runtime runs the static constructor once, before the first instance is created or a
        /// static member is first read, so properties is already filled by then.
        /// </summary>
        static MakeOrderSavedEvent()
        {
            properties = new string[] { "eventID" };
        }
    }

    /// <summary>
    /// Holds a single cmdID and has the same layout as MakeOrderSavedEvent apart from the field
    /// name, so the two can be told apart only by their type.
    /// </summary>
    public class ResetActiveOrdersCmd
    {
        /// <summary>
        /// ValueType is a reference type, so null is accepted here and nothing rejects it; readers
        /// should test for null before unboxing.
        /// </summary>
        private ValueType _cmdID;
        public static string[] properties;

        public ResetActiveOrdersCmd(ValueType __cmdID)
        {
            _cmdID = __cmdID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        static ResetActiveOrdersCmd()
        {
            // Has one entry, so properties[0] names the only constructor argument.
            properties = new string[] { "cmdID" };
        }
    }

    /// <summary>
    /// Same single-cmdID layout as ResetActiveOrdersCmd. Each class has its own static properties
    /// array, so changing this one leaves the other untouched.
    /// </summary>
    public class NotifyAllOrdersCmd
    {
        private ValueType _cmdID;
        public static string[] properties;

        public NotifyAllOrdersCmd(ValueType __cmdID)
        {
            _cmdID = __cmdID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        static NotifyAllOrdersCmd()
        {
            properties = new string[] { "cmdID" };
        }
    }

    /// <summary>
    /// The constructor order is eventID, then mcID, matching the properties order, so properties[0]
    /// names the first argument and properties[1] the second.
    /// </summary>
    public class ModifyOrderFailedEvent
    {
        private ValueType _eventID;
        /// <summary>
        /// Nothing ties the boxed type of _mcID to that of _eventID, so the two can hold different
        /// numeric types, for example an int and a long.
        /// </summary>
        private ValueType _mcID;
        public static string[] properties;

        public ModifyOrderFailedEvent(ValueType __eventID, ValueType __mcID)
        {
            _eventID = __eventID;
            _mcID = __mcID;
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        static ModifyOrderFailedEvent()
        {
            properties = new string[] { "eventID", "mcID" };
        }
    }

    /// <summary>
    /// Same eventID/mcID layout as ModifyOrderFailedEvent. Both parameters are ValueType, so
    /// passing them in swapped order still compiles; callers must keep the order eventID, mcID
    /// themselves.
    /// </summary>
    public class CancelOrderErrorEvent
    {
        private ValueType _eventID;
        private ValueType _mcID;
        public static string[] properties;

        public CancelOrderErrorEvent(ValueType __eventID, ValueType __mcID)
        {
            _eventID = __eventID;
            _mcID = __mcID;
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        static CancelOrderErrorEvent()
        {
            properties = new string[] { "eventID", "mcID" };
        }
    }

    /// <summary>
    /// The setters let either identifier be replaced after construction, so code holding a
    /// reference to an instance can see its values change when another holder writes to them.
    /// </summary>
    public class RefireStatusForOrderEvent
    {
        private ValueType _eventID;
        private ValueType _mcID;
        public static string[] properties;

        public RefireStatusForOrderEvent(ValueType __eventID, ValueType __mcID)
        {
            _eventID = __eventID;
            _mcID = __mcID;
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        static RefireStatusForOrderEvent()
        {
            properties = new string[] { "eventID", "mcID" };
        }
    }

    /// <summary>
    /// From here on, most commands pair cmdID with atmHostID, both boxed, in the constructor order
    /// cmdID, atmHostID, which properties repeats.
    /// </summary>
    public class FinishExitHostByNoContractsForProtectCmd
    {
        private ValueType _cmdID;
        private ValueType _atmHostID;
        public static string[] properties;

        public FinishExitHostByNoContractsForProtectCmd(ValueType __cmdID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _atmHostID = __atmHostID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        static FinishExitHostByNoContractsForProtectCmd()
        {
            properties = new string[] { "cmdID", "atmHostID" };
        }
    }

    /// <summary>
    /// Adds ATMID, typed string rather than ValueType, so it is read without unboxing and can be
    /// null or empty; properties lists it third, after cmdID and atmHostID.
    /// </summary>
    public class TrailingATMFinishWorkByAllLevelsDisabled
    {
        private ValueType _cmdID;
        private ValueType _atmHostID;
        /// <summary>
        /// Stores the reference passed in. Strings are immutable, so assigning a new value to the
        /// caller's variable afterwards does not reach this field.
        /// </summary>
        private string _ATMID;
        public static string[] properties;

        public TrailingATMFinishWorkByAllLevelsDisabled(ValueType __cmdID, ValueType __atmHostID, string __ATMID)
        {
            _cmdID = __cmdID;
            _atmHostID = __atmHostID;
            _ATMID = __ATMID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        public string ATMID
        {
            get { return _ATMID; }
            set { _ATMID = value; }
        }

        static TrailingATMFinishWorkByAllLevelsDisabled()
        {
            properties = new string[] { "cmdID", "atmHostID", "ATMID" };
        }
    }

    /// <summary>
    /// Same cmdID/atmHostID layout as FinishExitHostByNoContractsForProtectCmd; the classes differ
    /// only in their type names.
    /// </summary>
    public class EntryATMExecuteCmd
    {
        private ValueType _cmdID;
        private ValueType _atmHostID;
        public static string[] properties;

        public EntryATMExecuteCmd(ValueType __cmdID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _atmHostID = __atmHostID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        static EntryATMExecuteCmd()
        {
            properties = new string[] { "cmdID", "atmHostID" };
        }
    }

    /// <summary>
    /// Same two-identifier layout. Since all fields are ValueType, the compiler accepts any mix of
    /// boxed types for cmdID and atmHostID.
    /// </summary>
    public class ATMHostGenerateOrdersCmd
    {
        private ValueType _cmdID;
        private ValueType _atmHostID;
        public static string[] properties;

        public ATMHostGenerateOrdersCmd(ValueType __cmdID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _atmHostID = __atmHostID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        /// <summary>
        /// properties.Length is 2 here. Pairing properties with the constructor arguments by
        /// position matches "cmdID" to the first argument and "atmHostID" to the second.
        /// </summary>
        static ATMHostGenerateOrdersCmd()
        {
            properties = new string[] { "cmdID", "atmHostID" };
        }
    }

    /// <summary>
    /// Same cmdID/atmHostID layout as ATMHostGenerateOrdersCmd.
    /// </summary>
    public class ATMHostPlaceOrderCmd
    {
        private ValueType _cmdID;
        private ValueType _atmHostID;
        public static string[] properties;

        public ATMHostPlaceOrderCmd(ValueType __cmdID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _atmHostID = __atmHostID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        static ATMHostPlaceOrderCmd()
        {
            properties = new string[] { "cmdID", "atmHostID" };
        }
    }

    /// <summary>
    /// Same cmdID/atmHostID layout. The type name is used exactly as spelled, so any code that
    /// matches on the class name must use this spelling.
    /// </summary>
    public class NoATMSExitHostFifnishWorkCmd
    {
        private ValueType _cmdID;
        private ValueType _atmHostID;
        public static string[] properties;

        public NoATMSExitHostFifnishWorkCmd(ValueType __cmdID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _atmHostID = __atmHostID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        static NoATMSExitHostFifnishWorkCmd()
        {
            properties = new string[] { "cmdID", "atmHostID" };
        }
    }

    /// <summary>
    /// Same two-identifier layout. Setting atmHostID to null after construction is allowed and is
    /// not checked.
    /// </summary>
    public class ExistHostTakeOffCmd
    {
        private ValueType _cmdID;
        private ValueType _atmHostID;
        public static string[] properties;

        public ExistHostTakeOffCmd(ValueType __cmdID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _atmHostID = __atmHostID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        static ExistHostTakeOffCmd()
        {
            properties = new string[] { "cmdID", "atmHostID" };
        }
    }

    /// <summary>
    /// Same cmdID/atmHostID layout as the other host commands above.
    /// </summary>
    public class MasterStrategyHostFinishWorkByATMsFullProcessed
    {
        private ValueType _cmdID;
        private ValueType _atmHostID;
        public static string[] properties;

        public MasterStrategyHostFinishWorkByATMsFullProcessed(ValueType __cmdID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _atmHostID = __atmHostID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        static MasterStrategyHostFinishWorkByATMsFullProcessed()
        {
            properties = new string[] { "cmdID", "atmHostID" };
        }
    }

    /// <summary>
    /// Same three fields, in the same order, as TrailingATMFinishWorkByAllLevelsDisabled; ATMID is
    /// again a plain string, while the two identifiers stay boxed.
    /// </summary>
    public class ATMNotAllOrdersPlacedDoFinishWork
    {
        private ValueType _cmdID;
        private ValueType _atmHostID;
        private string _ATMID;
        public static string[] properties;

        public ATMNotAllOrdersPlacedDoFinishWork(ValueType __cmdID, ValueType __atmHostID, string __ATMID)
        {
            _cmdID = __cmdID;
            _atmHostID = __atmHostID;
            _ATMID = __ATMID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        public string ATMID
        {
            get { return _ATMID; }
            set { _ATMID = value; }
        }

        static ATMNotAllOrdersPlacedDoFinishWork()
        {
            properties = new string[] { "cmdID", "atmHostID", "ATMID" };
        }
    }

    /// <summary>
    /// Three boxed identifiers. parentAtmHostID comes before atmHostID in both the constructor and
    /// properties, so callers passing arguments by position must give the parent first; a swap is
    /// not caught at compile time.
    /// </summary>
    public class ParentATMCreateATMHostCmd
    {
        private ValueType _cmdID;
        private ValueType _parentAtmHostID;
        private ValueType _atmHostID;
        public static string[] properties;

        public ParentATMCreateATMHostCmd(ValueType __cmdID, ValueType __parentAtmHostID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _parentAtmHostID = __parentAtmHostID;
            _atmHostID = __atmHostID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType parentAtmHostID
        {
            get { return _parentAtmHostID; }
            set { _parentAtmHostID = value; }
        }

        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }

        static ParentATMCreateATMHostCmd()
        {
            // Example: for new ParentATMCreateATMHostCmd(1, 10, 11), properties[1] is
            // "parentAtmHostID", paired with 10, and properties[2] is "atmHostID", paired with 11.
            properties = new string[] { "cmdID", "parentAtmHostID", "atmHostID" };
        }
    }

    /// <summary>
    /// Holds only a cmdID, in the same layout as ResetActiveOrdersCmd and NotifyAllOrdersCmd.
    /// </summary>
    public class CommandSendToOtherProcess
    {
        private ValueType _cmdID;
        public static string[] properties;

        public CommandSendToOtherProcess(ValueType __cmdID)
        {
            _cmdID = __cmdID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        static CommandSendToOtherProcess()
        {
            properties = new string[] { "cmdID" };
        }
    }

    /// <summary>
    /// Pairs cmdID with mcID. Unlike the eventID/mcID classes above, the first field here is named
    /// cmdID, and properties reflects that.
    /// </summary>
    public class ATPEmulatedModifyOrderExecuted
    {
        private ValueType _cmdID;
        private ValueType _mcID;
        public static string[] properties;

        public ATPEmulatedModifyOrderExecuted(ValueType __cmdID, ValueType __mcID)
        {
            _cmdID = __cmdID;
            _mcID = __mcID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        static ATPEmulatedModifyOrderExecuted()
        {
            properties = new string[] { "cmdID", "mcID" };
        }
    }

    /// <summary>
    /// Same cmdID/mcID layout as ATPEmulatedModifyOrderExecuted.
    /// </summary>
    public class ATPEmulatedCancelOrderExecuted
    {
        private ValueType _cmdID;
        private ValueType _mcID;
        public static string[] properties;

        public ATPEmulatedCancelOrderExecuted(ValueType __cmdID, ValueType __mcID)
        {
            _cmdID = __cmdID;
            _mcID = __mcID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        static ATPEmulatedCancelOrderExecuted()
        {
            properties = new string[] { "cmdID", "mcID" };
        }
    }

    /// <summary>
    /// Pairs packageID with m_controller_id. The property keeps the underscore spelling, and
    /// properties repeats it exactly, so a lookup by name must use "m_controller_id".
    /// </summary>
    public class AbortAllOrdersCmd
    {
        private ValueType _packageID;
        private ValueType _m_controller_id;
        public static string[] properties;

        public AbortAllOrdersCmd(ValueType __packageID, ValueType __m_controller_id)
        {
            _packageID = __packageID;
            _m_controller_id = __m_controller_id;
        }

        public ValueType packageID
        {
            get { return _packageID; }
            set { _packageID = value; }
        }

        public ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { _m_controller_id = value; }
        }

        static AbortAllOrdersCmd()
        {
            properties = new string[] { "packageID", "m_controller_id" };
        }
    }

    /// <summary>
    /// Same cmdID/mcID layout as the two classes above; the constructor order is cmdID, then mcID.
    /// </summary>
    public class ATModifyOrderCmdDelayed
    {
        private ValueType _cmdID;
        private ValueType _mcID;
        public static string[] properties;

        public ATModifyOrderCmdDelayed(ValueType __cmdID, ValueType __mcID)
        {
            _cmdID = __cmdID;
            _mcID = __mcID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        static ATModifyOrderCmdDelayed()
        {
            properties = new string[] { "cmdID", "mcID" };
        }
    }

    /// <summary>
    /// Same cmdID/mcID layout as ATModifyOrderCmdDelayed.
    /// </summary>
    public class ATModifyOrderCmdFailedOrderForModifyNotFound
    {
        private ValueType _cmdID;
        private ValueType _mcID;
        public static string[] properties;

        public ATModifyOrderCmdFailedOrderForModifyNotFound(ValueType __cmdID, ValueType __mcID)
        {
            _cmdID = __cmdID;
            _mcID = __mcID;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }

        static ATModifyOrderCmdFailedOrderForModifyNotFound()
        {
            properties = new string[] { "cmdID", "mcID" };
        }
    }

    /// <summary>
    /// Pairs eventID with isStatusFromBroker, which is typed ValueType rather than bool.
    /// </summary>
    public class OrderStatusEvent
    {
        private ValueType _eventID;
        /// <summary>
        /// Only a boxed bool can be read back with (bool). Example: passing true stores a boxed
        /// bool, so (bool)e.isStatusFromBroker is true; passing 1 stores a boxed int, and (bool)
        /// then throws InvalidCastException.
        /// </summary>
        private ValueType _isStatusFromBroker;
        public static string[] properties;

        public OrderStatusEvent(ValueType __eventID, ValueType __isStatusFromBroker)
        {
            _eventID = __eventID;
            _isStatusFromBroker = __isStatusFromBroker;
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public ValueType isStatusFromBroker
        {
            get { return _isStatusFromBroker; }
            set { _isStatusFromBroker = value; }
        }

        static OrderStatusEvent()
        {
            properties = new string[] { "eventID", "isStatusFromBroker" };
        }
    }

    /// <summary>
    /// The widest class here, with two boxed identifiers followed by five strings. Unlike most
    /// events above, profileID comes before eventID in both the constructor and properties.
    /// </summary>
    public class ProfileConnectedWithParamsEvent
    {
        private ValueType _profileID;
        private ValueType _eventID;
        private string _profileName;
        private string _pluginName;
        private string _datafeedName;
        /// <summary>
        /// Both parameter fields store the whole string as passed; nothing here splits, parses or
        /// checks its contents.
        /// </summary>
        private string _connectionParams;
        private string _additionalParams;
        public static string[] properties;

        public ProfileConnectedWithParamsEvent(ValueType __profileID, ValueType __eventID, string __profileName, string __pluginName, string __datafeedName, string __connectionParams, string __additionalParams)
        {
            _profileID = __profileID;
            _eventID = __eventID;
            _profileName = __profileName;
            _pluginName = __pluginName;
            _datafeedName = __datafeedName;
            _connectionParams = __connectionParams;
            _additionalParams = __additionalParams;
        }

        public ValueType profileID
        {
            get { return _profileID; }
            set { _profileID = value; }
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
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

        public string datafeedName
        {
            get { return _datafeedName; }
            set { _datafeedName = value; }
        }

        public string connectionParams
        {
            get { return _connectionParams; }
            set { _connectionParams = value; }
        }

        public string additionalParams
        {
            get { return _additionalParams; }
            set { _additionalParams = value; }
        }

        static ProfileConnectedWithParamsEvent()
        {
            // Seven entries: indexes 0 and 1 name the boxed identifiers, and indexes 2 to 6 name
            // the string fields, in constructor order.
            properties = new string[] { "profileID", "eventID", "profileName", "pluginName", "datafeedName", "connectionParams", "additionalParams" };
        }
    }

    /// <summary>
    /// m_controller_id comes first, then eventID, then the additionalParams string, which is the
    /// reverse of the identifier order in OnConnectionLostEventRecived below.
    /// </summary>
    public class SetAutoTradingAdditionalParamsEvent
    {
        private ValueType _m_controller_id;
        private ValueType _eventID;
        private string _additionalParams;
        public static string[] properties;

        /// <summary>
        /// All three arguments are stored as given; an empty or null additionalParams is kept
        /// unchanged.
        /// </summary>
        public SetAutoTradingAdditionalParamsEvent(ValueType __m_controller_id, ValueType __eventID, string __additionalParams)
        {
            _m_controller_id = __m_controller_id;
            _eventID = __eventID;
            _additionalParams = __additionalParams;
        }

        public ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { _m_controller_id = value; }
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public string additionalParams
        {
            get { return _additionalParams; }
            set { _additionalParams = value; }
        }

        static SetAutoTradingAdditionalParamsEvent()
        {
            properties = new string[] { "m_controller_id", "eventID", "additionalParams" };
        }
    }

    /// <summary>
    /// Profile identifier, event identifier and profile name, in that order; the layout is the same
    /// as ProfileConnectionLostEvent.
    /// </summary>
    public class ProfileDisconnectedEvent
    {
        private ValueType _profileID;
        private ValueType _eventID;
        private string _profileName;
        public static string[] properties;

        public ProfileDisconnectedEvent(ValueType __profileID, ValueType __eventID, string __profileName)
        {
            _profileID = __profileID;
            _eventID = __eventID;
            _profileName = __profileName;
        }

        public ValueType profileID
        {
            get { return _profileID; }
            set { _profileID = value; }
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public string profileName
        {
            get { return _profileName; }
            set { _profileName = value; }
        }

        static ProfileDisconnectedEvent()
        {
            properties = new string[] { "profileID", "eventID", "profileName" };
        }
    }

    /// <summary>
    /// Same three fields and order as ProfileDisconnectedEvent; only the type name differs, so
    /// handlers can tell the two apart only by type.
    /// </summary>
    public class ProfileConnectionLostEvent
    {
        private ValueType _profileID;
        private ValueType _eventID;
        private string _profileName;
        public static string[] properties;

        public ProfileConnectionLostEvent(ValueType __profileID, ValueType __eventID, string __profileName)
        {
            _profileID = __profileID;
            _eventID = __eventID;
            _profileName = __profileName;
        }

        public ValueType profileID
        {
            get { return _profileID; }
            set { _profileID = value; }
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public string profileName
        {
            get { return _profileName; }
            set { _profileName = value; }
        }

        static ProfileConnectionLostEvent()
        {
            properties = new string[] { "profileID", "eventID", "profileName" };
        }
    }

    /// <summary>
    /// eventID comes first and m_controller_id second, so properties[0] is "eventID". The type name
    /// is used exactly as spelled.
    /// </summary>
    public class OnConnectionLostEventRecived
    {
        private ValueType _eventID;
        private ValueType _m_controller_id;
        public static string[] properties;

        public OnConnectionLostEventRecived(ValueType __eventID, ValueType __m_controller_id)
        {
            _eventID = __eventID;
            _m_controller_id = __m_controller_id;
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { _m_controller_id = value; }
        }

        static OnConnectionLostEventRecived()
        {
            properties = new string[] { "eventID", "m_controller_id" };
        }
    }

    /// <summary>
    /// Three boxed identifiers, in the order eventID, packageID, m_controller_id, both in the
    /// constructor and in properties.
    /// </summary>
    public class EventGeneratePackageID
    {
        private ValueType _eventID;
        private ValueType _packageID;
        private ValueType _m_controller_id;
        public static string[] properties;

        public EventGeneratePackageID(ValueType __eventID, ValueType __packageID, ValueType __m_controller_id)
        {
            _eventID = __eventID;
            _packageID = __packageID;
            _m_controller_id = __m_controller_id;
        }

        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public ValueType packageID
        {
            get { return _packageID; }
            set { _packageID = value; }
        }

        public ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { _m_controller_id = value; }
        }

        static EventGeneratePackageID()
        {
            properties = new string[] { "eventID", "packageID", "m_controller_id" };
        }
    }

    /// <summary>
    /// packageID leads here, followed by cmdID and m_controller_id; its position differs from
    /// EventGeneratePackageID, so positional callers must follow each class's own order.
    /// </summary>
    public class PackageGenerateCmdID
    {
        private ValueType _packageID;
        private ValueType _cmdID;
        private ValueType _m_controller_id;
        public static string[] properties;

        public PackageGenerateCmdID(ValueType __packageID, ValueType __cmdID, ValueType __m_controller_id)
        {
            _packageID = __packageID;
            _cmdID = __cmdID;
            _m_controller_id = __m_controller_id;
        }

        public ValueType packageID
        {
            get { return _packageID; }
            set { _packageID = value; }
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { _m_controller_id = value; }
        }

        static PackageGenerateCmdID()
        {
            properties = new string[] { "packageID", "cmdID", "m_controller_id" };
        }
    }

    /// <summary>
    /// Same packageID/m_controller_id layout as AbortAllOrdersCmd.
    /// </summary>
    public class ModifyOrdersFailed
    {
        private ValueType _packageID;
        private ValueType _m_controller_id;
        public static string[] properties;

        public ModifyOrdersFailed(ValueType __packageID, ValueType __m_controller_id)
        {
            _packageID = __packageID;
            _m_controller_id = __m_controller_id;
        }

        public ValueType packageID
        {
            get { return _packageID; }
            set { _packageID = value; }
        }

        public ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { _m_controller_id = value; }
        }

        static ModifyOrdersFailed()
        {
            properties = new string[] { "packageID", "m_controller_id" };
        }
    }

    /// <summary>
    /// Puts a string, msg, between two boxed values, so the constructor order is cmdID, msg,
    /// isUserClickYes, which properties mirrors.
    /// </summary>
    public class StartATFromWspUserRequest
    {
        private ValueType _cmdID;
        private string _msg;
        /// <summary>
        /// Because this is typed ValueType, it can be null as well as a boxed value, so readers
        /// must tell null apart from a stored false before unboxing with (bool).
        /// </summary>
        private ValueType _isUserClickYes;
        public static string[] properties;

        public StartATFromWspUserRequest(ValueType __cmdID, string __msg, ValueType __isUserClickYes)
        {
            _cmdID = __cmdID;
            _msg = __msg;
            _isUserClickYes = __isUserClickYes;
        }

        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        public ValueType isUserClickYes
        {
            get { return _isUserClickYes; }
            set { _isUserClickYes = value; }
        }

        static StartATFromWspUserRequest()
        {
            properties = new string[] { "cmdID", "msg", "isUserClickYes" };
        }
    }
}
