/*
 * Defines sixteen message classes, each a plain holder of named values with no behaviour of its
 * own. Each constructor takes every value in order, stores it in a private field and exposes it
 * through a read/write property, with no checks or conversions. Numeric-style values are typed as
 * System.ValueType, so they are held boxed and can be any struct or null; enum and string values
 * keep their own types. Each class also has a static properties array, filled once by its static
 * constructor, that lists the property names in constructor-parameter order. The classes share no
 * state, and nothing needs to be called in any order beyond construction.
 */
namespace eltavio
{
    /// <summary>
    /// Event message with four boxed values; nothing here checks that rejectCnt and rejectLimit
    /// relate to each other.
    /// </summary>
    public class RejectLimitReached
    {
        /// <summary>
        /// Holding the value as System.ValueType boxes it: storing the int 5 keeps a boxed int, so
        /// reading it back with (int)eventID works but (long)eventID throws InvalidCastException,
        /// because unboxing needs the exact stored type.
        /// </summary>
        private System.ValueType _eventID;
        private System.ValueType _m_controller_id;
        private System.ValueType _rejectCnt;
        private System.ValueType _rejectLimit;
        /// <summary>
        /// Static, so one array serves every instance of the class rather than each message; it is
        /// public and not readonly, so any code can replace or edit its entries.
        /// </summary>
        public static string[] properties;
        
        /// <summary>
        /// Arguments are stored as given; since System.ValueType is a reference type, null can be
        /// passed for any of these and comes back as null from the property.
        /// </summary>
        public RejectLimitReached(System.ValueType __eventID, System.ValueType __m_controller_id, System.ValueType __rejectCnt, System.ValueType __rejectLimit ) 
        {
            _eventID = __eventID;
            _m_controller_id = __m_controller_id;
            _rejectCnt = __rejectCnt;
            _rejectLimit = __rejectLimit;
        }
        
        /// <summary>
        /// Getter and setter pass the boxed object straight through, so the caller must cast to the
        /// type that was stored; a setter call may also swap in a different struct type than the
        /// constructor received.
        /// </summary>
        public System.ValueType eventID { get { return _eventID; } set { _eventID = value;} }
        
        public System.ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value;} }
        
        public System.ValueType rejectCnt { get { return _rejectCnt; } set { _rejectCnt = value;} }
        
        public System.ValueType rejectLimit { get { return _rejectLimit; } set { _rejectLimit = value;} }
        
        /// <summary>
        /// Runs once, before the first instance is created or a static member is read, so
        /// properties is filled before any code can see it. Index order matches the constructor
        /// parameters: index 0 is eventID, index 3 is rejectLimit.
        /// </summary>
        static RejectLimitReached() {
            properties = new string[4];
            string p, s, t;
            // These strings are spelled exactly like the property names, but the compiler does not
            // link them; renaming a property without editing its string here leaves the array out
            // of step.
            string A = "eventID";
            properties[0] = A;
            t = "m_controller_id";
            properties[1] = t;
            s = "rejectCnt";
            properties[2] = s;
            p = "rejectLimit";
            properties[3] = p;
        }
    }

    /// <summary>
    /// Two-value command with the same cmdID and m_controller_id shape as ShowStopATCancelOrdersDlg
    /// and TurnOffATCmd.
    /// </summary>
    public class ShowStopATUserIngnoreCancelOrders
    {
        private System.ValueType _cmdID;
        private System.ValueType _m_controller_id;
        public static string[] properties;
        public ShowStopATUserIngnoreCancelOrders(System.ValueType __cmdID, System.ValueType __m_controller_id) 
        {
            _cmdID = __cmdID;
            _m_controller_id = __m_controller_id;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public System.ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value;} }
        
        /// <summary>
        /// Fills properties once with the two names, in the same order as the constructor
        /// parameters.
        /// </summary>
        static ShowStopATUserIngnoreCancelOrders() {
            properties = new string[2];
            string p;
            string s = "cmdID";
            properties[0] = s;
            p = "m_controller_id";
            properties[1] = p;
        }
    }

    /// <summary>
    /// Same two boxed values as the class above; the two types differ only in name.
    /// </summary>
    public class ShowStopATCancelOrdersDlg
    {
        private System.ValueType _cmdID;
        private System.ValueType _m_controller_id;
        public static string[] properties;
        public ShowStopATCancelOrdersDlg(System.ValueType __cmdID, System.ValueType __m_controller_id) 
        {
            _cmdID = __cmdID;
            _m_controller_id = __m_controller_id;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public System.ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value;} }
        
        /// <summary>
        /// Index 0 is cmdID and index 1 is m_controller_id, matching the constructor order.
        /// </summary>
        static ShowStopATCancelOrdersDlg() {
            properties = new string[2];
            string p;
            string s = "cmdID";
            properties[0] = s;
            p = "m_controller_id";
            properties[1] = p;
        }
    }

    /// <summary>
    /// Event message whose second value is an enum rather than a boxed value.
    /// </summary>
    public class OnTraderConnectionEvent
    {
        private System.ValueType _eventID;
        /// <summary>
        /// Being an enum-typed field, eventCode cannot be null and needs no cast on read, unlike
        /// eventID beside it.
        /// </summary>
        private CSGeneratorEnums.BrokerErrorCode _eventCode;
        public static string[] properties;
        public OnTraderConnectionEvent(System.ValueType __eventID, CSGeneratorEnums.BrokerErrorCode __eventCode) 
        {
            _eventID = __eventID;
            _eventCode = __eventCode;
        }
        
        public System.ValueType eventID { get { return _eventID; } set { _eventID = value;} }
        
        public CSGeneratorEnums.BrokerErrorCode eventCode { get { return _eventCode; } set { _eventCode = value;} }
        
        /// <summary>
        /// Lists eventID then eventCode; the array holds only names, not types, so it does not show
        /// that eventCode is an enum.
        /// </summary>
        static OnTraderConnectionEvent() {
            properties = new string[2];
            string p;
            string s = "eventID";
            properties[0] = s;
            p = "eventCode";
            properties[1] = p;
        }
    }

    /// <summary>
    /// Carries the same four property names, in the same order, as StopATClosePosition.
    /// </summary>
    public class StopATCancelOrders
    {
        private System.ValueType _cmdID;
        private System.ValueType _m_controller_id;
        /// <summary>
        /// Any struct can be stored here, so a reader expecting a particular type must cast to
        /// exactly the type the sender boxed.
        /// </summary>
        private System.ValueType _isDialogShowed;
        private System.ValueType _isDialogOKBtn;
        public static string[] properties;
        public StopATCancelOrders(System.ValueType __cmdID, System.ValueType __m_controller_id, System.ValueType __isDialogShowed, System.ValueType __isDialogOKBtn) 
        {
            _cmdID = __cmdID;
            _m_controller_id = __m_controller_id;
            _isDialogShowed = __isDialogShowed;
            _isDialogOKBtn = __isDialogOKBtn;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public System.ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value;} }
        
        public System.ValueType isDialogShowed { get { return _isDialogShowed; } set { _isDialogShowed = value;} }
        
        public System.ValueType isDialogOKBtn { get { return _isDialogOKBtn; } set { _isDialogOKBtn = value;} }
        
        /// <summary>
        /// Four entries: cmdID, m_controller_id, isDialogShowed, isDialogOKBtn, at indexes 0 to 3
        /// in constructor order.
        /// </summary>
        static StopATCancelOrders() {
            properties = new string[4];
            string p, s, t;
            string A = "cmdID";
            properties[0] = A;
            t = "m_controller_id";
            properties[1] = t;
            s = "isDialogShowed";
            properties[2] = s;
            p = "isDialogOKBtn";
            properties[3] = p;
        }
    }

    /// <summary>
    /// Same layout as StopATCancelOrders; the two share no code, so a change to one must be
    /// repeated by hand in the other.
    /// </summary>
    public class StopATClosePosition
    {
        private System.ValueType _cmdID;
        private System.ValueType _m_controller_id;
        private System.ValueType _isDialogShowed;
        private System.ValueType _isDialogOKBtn;
        public static string[] properties;
        public StopATClosePosition(System.ValueType __cmdID, System.ValueType __m_controller_id, System.ValueType __isDialogShowed, System.ValueType __isDialogOKBtn) 
        {
            _cmdID = __cmdID;
            _m_controller_id = __m_controller_id;
            _isDialogShowed = __isDialogShowed;
            _isDialogOKBtn = __isDialogOKBtn;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public System.ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value;} }
        
        public System.ValueType isDialogShowed { get { return _isDialogShowed; } set { _isDialogShowed = value;} }
        
        public System.ValueType isDialogOKBtn { get { return _isDialogOKBtn; } set { _isDialogOKBtn = value;} }
        
        /// <summary>
        /// Fills the same four names as StopATCancelOrders; keep both arrays in step with their own
        /// properties.
        /// </summary>
        static StopATClosePosition() {
            properties = new string[4];
            string p, s, t;
            string A = "cmdID";
            properties[0] = A;
            t = "m_controller_id";
            properties[1] = t;
            s = "isDialogShowed";
            properties[2] = s;
            p = "isDialogOKBtn";
            properties[3] = p;
        }
    }

    /// <summary>
    /// Event message with three boxed values and no validation of any of them.
    /// </summary>
    public class OnConnectionError
    {
        private System.ValueType _eventID;
        private System.ValueType _profileID;
        /// <summary>
        /// Stored boxed like the other values; if an int of -5 is stored, reading it with
        /// (uint)hresult throws, so the reader must use the stored type.
        /// </summary>
        private System.ValueType _hresult;
        public static string[] properties;
        public OnConnectionError(System.ValueType __eventID, System.ValueType __profileID, System.ValueType __hresult) 
        {
            _eventID = __eventID;
            _profileID = __profileID;
            _hresult = __hresult;
        }
        
        public System.ValueType eventID { get { return _eventID; } set { _eventID = value;} }
        
        public System.ValueType profileID { get { return _profileID; } set { _profileID = value;} }
        
        public System.ValueType hresult { get { return _hresult; } set { _hresult = value;} }
        
        /// <summary>
        /// Array length 3 matches the three constructor parameters, eventID, profileID and hresult
        /// in that order.
        /// </summary>
        static OnConnectionError() {
            properties = new string[3];
            string p, s;
            string t = "eventID";
            properties[0] = t;
            s = "profileID";
            properties[1] = s;
            p = "hresult";
            properties[2] = p;
        }
    }

    /// <summary>
    /// Command message pairing a boxed cmdID with an enum-typed button value.
    /// </summary>
    public class ManageProfilesButtonClick
    {
        private System.ValueType _cmdID;
        /// <summary>
        /// Enum-typed, so it can never be null; a cast from an undefined integer would still be
        /// stored without a check.
        /// </summary>
        private CSGeneratorEnums.ManageProfilesButtonID _ButtonID;
        public static string[] properties;
        public ManageProfilesButtonClick(System.ValueType __cmdID, CSGeneratorEnums.ManageProfilesButtonID __ButtonID) 
        {
            _cmdID = __cmdID;
            _ButtonID = __ButtonID;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public CSGeneratorEnums.ManageProfilesButtonID ButtonID { get { return _ButtonID; } set { _ButtonID = value;} }
        
        /// <summary>
        /// Lists cmdID then ButtonID, with the capital B kept exactly as the property is spelled.
        /// </summary>
        static ManageProfilesButtonClick() {
            properties = new string[2];
            string p;
            string s = "cmdID";
            properties[0] = s;
            p = "ButtonID";
            properties[1] = p;
        }
    }

    /// <summary>
    /// Two-value command whose profileID is held boxed like cmdID.
    /// </summary>
    public class ConnectToBroker
    {
        private System.ValueType _cmdID;
        private System.ValueType _profileID;
        public static string[] properties;
        public ConnectToBroker(System.ValueType __cmdID, System.ValueType __profileID) 
        {
            _cmdID = __cmdID;
            _profileID = __profileID;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public System.ValueType profileID { get { return _profileID; } set { _profileID = value;} }
        
        /// <summary>
        /// Index 1 is profileID, matching the second constructor parameter.
        /// </summary>
        static ConnectToBroker() {
            properties = new string[2];
            string p;
            string s = "cmdID";
            properties[0] = s;
            p = "profileID";
            properties[1] = p;
        }
    }
    
    /// <summary>
    /// Event message holding one boxed value and two strings; the strings may be null or empty, as
    /// nothing checks them.
    /// </summary>
    public class NotifyForTraders
    {
        private System.ValueType _eventID;
        private string _symbol;
        private string _account;
        public static string[] properties;
        public NotifyForTraders(System.ValueType __eventID, string __symbol, string __account) 
        {
            _eventID = __eventID;
            _symbol = __symbol;
            _account = __account;
        }
        
        public System.ValueType eventID { get { return _eventID; } set { _eventID = value;} }
        
        public string symbol { get { return _symbol; } set { _symbol = value;} }
        
        public string account { get { return _account; } set { _account = value;} }
        
        /// <summary>
        /// Three names in constructor order: eventID, symbol, account.
        /// </summary>
        static NotifyForTraders() {
            properties = new string[3];
            string p, s;
            string t = "eventID";
            properties[0] = t;
            s = "symbol";
            properties[1] = s;
            p = "account";
            properties[2] = p;
        }
    }

    /// <summary>
    /// Command message whose profileName is a string stored as given, including null.
    /// </summary>
    public class OnSelectProfile
    {
        private System.ValueType _cmdID;
        private string _profileName;
        public static string[] properties;
        public OnSelectProfile(System.ValueType __cmdID, string __profileName) 
        {
            _cmdID = __cmdID;
            _profileName = __profileName;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public string profileName { get { return _profileName; } set { _profileName = value;} }
        
        static OnSelectProfile() {
            properties = new string[2];
            string p;
            string s = "cmdID";
            properties[0] = s;
            p = "profileName";
            properties[1] = p;
        }
    }

    /// <summary>
    /// Command carrying one string value; the string is kept as passed, with no trimming or case
    /// change.
    /// </summary>
    public class DoLookupSymbol
    {
        private System.ValueType _cmdID;
        private string _symbol;
        public static string[] properties;
        public DoLookupSymbol(System.ValueType __cmdID, string __symbol) 
        {
            _cmdID = __cmdID;
            _symbol = __symbol;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public string symbol { get { return _symbol; } set { _symbol = value;} }
        
        /// <summary>
        /// Lists cmdID then symbol; these names must track the property names by hand.
        /// </summary>
        static DoLookupSymbol() {
            properties = new string[2];
            string p;
            string s = "cmdID";
            properties[0] = s;
            p = "symbol";
            properties[1] = p;
        }
    }

    /// <summary>
    /// Two boxed values; isConnect accepts any struct, so the expected type is set by whoever
    /// builds the message.
    /// </summary>
    public class ToggleProfileConnectCmd
    {
        private System.ValueType _cmdID;
        private System.ValueType _isConnect;
        public static string[] properties;
        public ToggleProfileConnectCmd(System.ValueType __cmdID, System.ValueType __isConnect) 
        {
            _cmdID = __cmdID;
            _isConnect = __isConnect;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public System.ValueType isConnect { get { return _isConnect; } set { _isConnect = value;} }
        
        static ToggleProfileConnectCmd() {
            properties = new string[2];
            string p;
            string s = "cmdID";
            properties[0] = s;
            p = "isConnect";
            properties[1] = p;
        }
    }
    
    /// <summary>
    /// Same two-value shape as ShowStopATCancelOrdersDlg, differing only in class name.
    /// </summary>
    public class TurnOffATCmd
    {
        private System.ValueType _cmdID;
        private System.ValueType _m_controller_id;
        public static string[] properties;
        public TurnOffATCmd(System.ValueType __cmdID, System.ValueType __m_controller_id) 
        {
            _cmdID = __cmdID;
            _m_controller_id = __m_controller_id;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public System.ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value;} }
        
        /// <summary>
        /// Fills cmdID and m_controller_id in constructor order.
        /// </summary>
        static TurnOffATCmd() {
            properties = new string[2];
            string p;
            string s = "cmdID";
            properties[0] = s;
            p = "m_controller_id";
            properties[1] = p;
        }
    }

    /// <summary>
    /// Three-value command; soundPath is a string and the other two are boxed.
    /// </summary>
    public class PlaySound
    {
        private System.ValueType _cmdID;
        private string _soundPath;
        /// <summary>
        /// result is only stored and returned here, never computed, so it holds whatever the
        /// constructor or a setter last put in.
        /// </summary>
        private System.ValueType _result;
        public static string[] properties;
        public PlaySound(System.ValueType __cmdID, string __soundPath, System.ValueType __result) 
        {
            _cmdID = __cmdID;
            _soundPath = __soundPath;
            _result = __result;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public string soundPath { get { return _soundPath; } set { _soundPath = value;} }
        
        public System.ValueType result { get { return _result; } set { _result = value;} }
        
        /// <summary>
        /// Index 2 is result, the third constructor parameter.
        /// </summary>
        static PlaySound() {
            properties = new string[3];
            string p, s;
            string t = "cmdID";
            properties[0] = t;
            s = "soundPath";
            properties[1] = s;
            p = "result";
            properties[2] = p;
        }
    }

    /// <summary>
    /// Three-value command whose wavSound is a string and priority a boxed value with no range
    /// check.
    /// </summary>
    public class PlayWAVCmd
    {
        private System.ValueType _cmdID;
        private string _wavSound;
        private System.ValueType _priority;
        public static string[] properties;
        public PlayWAVCmd(System.ValueType __cmdID, string __wavSound, System.ValueType __priority) 
        {
            _cmdID = __cmdID;
            _wavSound = __wavSound;
            _priority = __priority;
        }
        
        public System.ValueType cmdID { get { return _cmdID; } set { _cmdID = value;} }
        
        public string wavSound { get { return _wavSound; } set { _wavSound = value;} }
        
        public System.ValueType priority { get { return _priority; } set { _priority = value;} }
        
        /// <summary>
        /// Lists cmdID, wavSound, priority, matching the constructor order; this is the last array
        /// kept in step by hand with its properties.
        /// </summary>
        static PlayWAVCmd() {
            properties = new string[3];
            string p, s;
            string t = "cmdID";
            properties[0] = t;
            s = "wavSound";
            properties[1] = s;
            p = "priority";
            properties[2] = p;
        }
    }
}
