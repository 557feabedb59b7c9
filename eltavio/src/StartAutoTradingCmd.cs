/*
 * Bundles the twenty settings of one start-auto-trading command into one mutable object: two IDs,
 * two ATCSSymbol values, several strings, boxed switches and a limit, and three
 * EPriceOrdersEmulation modes. The constructor copies each argument into its field in parameter
 * order, and each property is a plain get/set pair over one field. The static properties array
 * names all twenty properties in that same order, so index i matches the i-th constructor
 * parameter.
 */
namespace eltavio
{
    public class StartAutoTradingCmd {
        /// <summary>
        /// cmdID and m_controller_id are boxed as System.ValueType, so the caller chooses the
        /// numeric type. Reading one back needs a cast to exactly that type: a boxed int 42 unboxes
        /// with (int), but (long) throws InvalidCastException.
        /// </summary>
        private System.ValueType _cmdID;
        private System.ValueType _m_controller_id;
        /// <summary>
        /// The two ATCSSymbol fields are stored as passed, with no check.
        /// </summary>
        private ATCSSymbol _mc_symbol;
        private ATCSSymbol _broker_symbol;
        /// <summary>
        /// The string settings may be null or empty; nothing here validates them.
        /// </summary>
        private string _broker_hash;
        private string _profileName;
        private string _account;
        private string _wsp;
        private string _strategy_name;
        /// <summary>
        /// ATRejectLimit is a boxed number with no range enforced here. A zero, negative or null
        /// value is stored as given.
        /// </summary>
        private System.ValueType _ATRejectLimit;
        /// <summary>
        /// The Is… switches and Stop_AT_If_NotWaitOrderStatus are boxed rather than bool, so each
        /// may be null. Unboxing a null one with (bool) throws NullReferenceException, so a reader
        /// must test for null first.
        /// </summary>
        private System.ValueType _IsShowOrderConfirmation;
        private System.ValueType _IsPlaySound;
        private System.ValueType _IsRepeatSound;
        private System.ValueType _IsStatusWndShow;
        /// <summary>
        /// SoundFilePath is kept as a plain string. The class never opens or checks the path,
        /// whatever IsPlaySound holds.
        /// </summary>
        private string _SoundFilePath;
        private System.ValueType _IsAT_SA_Mode;
        private System.ValueType _Stop_AT_If_NotWaitOrderStatus;
        /// <summary>
        /// The three order-mode fields share the EPriceOrdersEmulation type but are independent:
        /// setting one leaves the other two as they were.
        /// </summary>
        private CSGeneratorEnums.EPriceOrdersEmulation _StopOrdersMode;
        private CSGeneratorEnums.EPriceOrdersEmulation _StopLimitOrdersMode;
        private CSGeneratorEnums.EPriceOrdersEmulation _LimitOrdersMode;
        
        /// <summary>
        /// Takes its arguments in the same order as the fields and the properties array. Many
        /// parameters share a type (several strings, many System.ValueType), so swapping two at a
        /// call site, such as account and profileName, compiles without error and stores each in
        /// the other's field.
        /// </summary>
        public StartAutoTradingCmd(
                    System.ValueType __cmdID, 
                    System.ValueType __m_controller_id, 
                    ATCSSymbol __mc_symbol, 
                    ATCSSymbol __broker_symbol, 
                    string __broker_hash, 
                    string __profileName, 
                    string __account, 
                    string __wsp, 
                    string __strategy_name, 
                    System.ValueType __ATRejectLimit, 
                    System.ValueType __IsShowOrderConfirmation, 
                    System.ValueType __IsPlaySound, 
                    System.ValueType __IsRepeatSound, 
                    System.ValueType __IsStatusWndShow, 
                    string __SoundFilePath, 
                    System.ValueType __IsAT_SA_Mode, 
                    System.ValueType __Stop_AT_If_NotWaitOrderStatus, 
                    CSGeneratorEnums.EPriceOrdersEmulation __StopOrdersMode, 
                    CSGeneratorEnums.EPriceOrdersEmulation __StopLimitOrdersMode, 
                    CSGeneratorEnums.EPriceOrdersEmulation __LimitOrdersMode) {
            
            _cmdID = __cmdID;
            _m_controller_id = __m_controller_id;
            _mc_symbol = __mc_symbol;
            _broker_symbol = __broker_symbol;
            _broker_hash = __broker_hash;
            _profileName = __profileName;
            _account = __account;
            _wsp = __wsp;
            _strategy_name = __strategy_name;
            _ATRejectLimit = __ATRejectLimit;
            _IsShowOrderConfirmation = __IsShowOrderConfirmation;
            _IsPlaySound = __IsPlaySound;
            _IsRepeatSound = __IsRepeatSound;
            _IsStatusWndShow = __IsStatusWndShow;
            _SoundFilePath = __SoundFilePath;
            _IsAT_SA_Mode = __IsAT_SA_Mode;
            _Stop_AT_If_NotWaitOrderStatus = __Stop_AT_If_NotWaitOrderStatus;
            _StopOrdersMode = __StopOrdersMode;
            _StopLimitOrdersMode = __StopLimitOrdersMode;
            _LimitOrdersMode = __LimitOrdersMode;
        }
        
        /// <summary>
        /// Each property below reads or replaces one backing field with no side effects. Setting a
        /// value after construction therefore has the same result as passing it to the constructor.
        /// </summary>
        public System.ValueType cmdID {
            get {
                return _cmdID;
            }
            set {
                _cmdID = value;
            }
        }
        
        public System.ValueType m_controller_id {
            get {
                return _m_controller_id;
            }
            set {
                _m_controller_id = value;
            }
        }
        
        public ATCSSymbol mc_symbol {
            get {
                return _mc_symbol;
            }
            set {
                _mc_symbol = value;
            }
        }
        
        public ATCSSymbol broker_symbol {
            get {
                return _broker_symbol;
            }
            set {
                _broker_symbol = value;
            }
        }
        
        public string broker_hash {
            get {
                return _broker_hash;
            }
            set {
                _broker_hash = value;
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
        
        public string account {
            get {
                return _account;
            }
            set {
                _account = value;
            }
        }
        
        public string wsp {
            get {
                return _wsp;
            }
            set {
                _wsp = value;
            }
        }
        
        public string strategy_name {
            get {
                return _strategy_name;
            }
            set {
                _strategy_name = value;
            }
        }
        
        public System.ValueType ATRejectLimit {
            get {
                return _ATRejectLimit;
            }
            set {
                _ATRejectLimit = value;
            }
        }
        
        public System.ValueType IsShowOrderConfirmation {
            get {
                return _IsShowOrderConfirmation;
            }
            set {
                _IsShowOrderConfirmation = value;
            }
        }
        
        public System.ValueType IsPlaySound {
            get {
                return _IsPlaySound;
            }
            set {
                _IsPlaySound = value;
            }
        }
        
        public System.ValueType IsRepeatSound {
            get {
                return _IsRepeatSound;
            }
            set {
                _IsRepeatSound = value;
            }
        }
        
        public System.ValueType IsStatusWndShow {
            get {
                return _IsStatusWndShow;
            }
            set {
                _IsStatusWndShow = value;
            }
        }
        
        public string SoundFilePath {
            get {
                return _SoundFilePath;
            }
            set {
                _SoundFilePath = value;
            }
        }
        
        public System.ValueType IsAT_SA_Mode {
            get {
                return _IsAT_SA_Mode;
            }
            set {
                _IsAT_SA_Mode = value;
            }
        }
        
        public System.ValueType Stop_AT_If_NotWaitOrderStatus {
            get {
                return _Stop_AT_If_NotWaitOrderStatus;
            }
            set {
                _Stop_AT_If_NotWaitOrderStatus = value;
            }
        }
        
        public CSGeneratorEnums.EPriceOrdersEmulation StopOrdersMode {
            get {
                return _StopOrdersMode;
            }
            set {
                _StopOrdersMode = value;
            }
        }
        
        public CSGeneratorEnums.EPriceOrdersEmulation StopLimitOrdersMode {
            get {
                return _StopLimitOrdersMode;
            }
            set {
                _StopLimitOrdersMode = value;
            }
        }
        
        public CSGeneratorEnums.EPriceOrdersEmulation LimitOrdersMode {
            get {
                return _LimitOrdersMode;
            }
            set {
                _LimitOrdersMode = value;
            }
        }

        public static string[] properties;

        /// <summary>
        /// Runs once, before the type is first used, and writes each name at the index of its
        /// matching constructor parameter. For example, properties[9] is "ATRejectLimit" because
        /// ATRejectLimit is the tenth parameter.
        /// </summary>
        static StartAutoTradingCmd() {
            // There are twenty slots, one per property. A new property needs both a bigger array
            // and its own assignment, or its slot stays null or the assignment throws
            // IndexOutOfRangeException.
            properties = new string[20];

            // These locals only carry each literal into its slot. The strings must match the
            // property names exactly, so a renamed property needs its string changed here too.
            string limitOrdersModeName, stopLimitOrdersModeName, stopOrdersModeName, stopIfNotWaitName, saModeName, soundFilePathName, statusWndShowName, repeatSoundName, playSoundName, showConfirmationName, rejectLimitName, strategyNameName, wspName, accountName, profileNameName, brokerHashName, brokerSymbolName, mcSymbolName, controllerIdName;
            string cmdIDName = "cmdID";
            properties[0] = cmdIDName;

            controllerIdName = "m_controller_id";
            properties[1] = controllerIdName;

            mcSymbolName = "mc_symbol";
            properties[2] = mcSymbolName;
            
            brokerSymbolName = "broker_symbol";
            properties[3] = brokerSymbolName;

            brokerHashName = "broker_hash";
            properties[4] = brokerHashName;

            profileNameName = "profileName";
            properties[5] = profileNameName;

            accountName = "account";
            properties[6] = accountName;

            wspName = "wsp";
            properties[7] = wspName;

            strategyNameName = "strategy_name";
            properties[8] = strategyNameName;

            rejectLimitName = "ATRejectLimit";
            properties[9] = rejectLimitName;

            showConfirmationName = "IsShowOrderConfirmation";
            properties[10] = showConfirmationName;

            playSoundName = "IsPlaySound";
            properties[11] = playSoundName;

            repeatSoundName = "IsRepeatSound";
            properties[12] = repeatSoundName;

            statusWndShowName = "IsStatusWndShow";
            properties[13] = statusWndShowName;

            soundFilePathName = "SoundFilePath";
            properties[14] = soundFilePathName;

            saModeName = "IsAT_SA_Mode";
            properties[15] = saModeName;

            stopIfNotWaitName = "Stop_AT_If_NotWaitOrderStatus";
            properties[16] = stopIfNotWaitName;

            stopOrdersModeName = "StopOrdersMode";
            properties[17] = stopOrdersModeName;

            stopLimitOrdersModeName = "StopLimitOrdersMode";
            properties[18] = stopLimitOrdersModeName;

            limitOrdersModeName = "LimitOrdersMode";
            properties[19] = limitOrdersModeName;

        }
    }
}
