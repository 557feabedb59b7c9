/*
 * Stores eight values for one signal record: two IDs, a switch, a name, an IOG switch, two
 * EIOGType values and a boxed entry count. Values go in through the constructor or the setters and
 * come out unchanged through the getters, with no checks or links between fields. The static
 * properties array names all eight properties in the same order as the constructor parameters and
 * the fields, and the static constructor fills it once.
 */
namespace eltavio
{
    public class SignalInfo {
        private System.ValueType _strategyInfoID;
        private System.ValueType _techInfoID;
        /// <summary>
        /// isOn and IOGEnabled are boxed as System.ValueType rather than bool, so either may be
        /// null or hold another value type. (bool)isOn throws InvalidCastException if the box holds
        /// something else, and NullReferenceException if it is null.
        /// </summary>
        private System.ValueType _isOn;
        private string _signal_name;
        private System.ValueType _IOGEnabled;
        /// <summary>
        /// Unlike the boxed fields, the two EIOGType fields are plain enum values, so they can
        /// never be null.
        /// </summary>
        private CSGeneratorEnums.EIOGType _IOGTypeEntry;
        private System.ValueType _IOGTypeEntryTimes;
        private CSGeneratorEnums.EIOGType _IOGTypeExit;
        
        public SignalInfo(
                    System.ValueType __strategyInfoID, 
                    System.ValueType __techInfoID, 
                    System.ValueType __isOn, 
                    string __signal_name, 
                    System.ValueType __IOGEnabled, 
                    CSGeneratorEnums.EIOGType __IOGTypeEntry, 
                    System.ValueType __IOGTypeEntryTimes, 
                    CSGeneratorEnums.EIOGType __IOGTypeExit) {
            
            _strategyInfoID = __strategyInfoID;
            _techInfoID = __techInfoID;
            _isOn = __isOn;
            _signal_name = __signal_name;
            _IOGEnabled = __IOGEnabled;
            _IOGTypeEntry = __IOGTypeEntry;
            _IOGTypeEntryTimes = __IOGTypeEntryTimes;
            _IOGTypeExit = __IOGTypeExit;
        }
        
        public System.ValueType strategyInfoID {
            get {
                return _strategyInfoID;
            }
            set {
                _strategyInfoID = value;
            }
        }
        
        public System.ValueType techInfoID {
            get {
                return _techInfoID;
            }
            set {
                _techInfoID = value;
            }
        }
        
        public System.ValueType isOn {
            get {
                return _isOn;
            }
            set {
                _isOn = value;
            }
        }
        
        public string signal_name {
            get {
                return _signal_name;
            }
            set {
                _signal_name = value;
            }
        }
        
        public System.ValueType IOGEnabled {
            get {
                return _IOGEnabled;
            }
            set {
                _IOGEnabled = value;
            }
        }
        
        public CSGeneratorEnums.EIOGType IOGTypeEntry {
            get {
                return _IOGTypeEntry;
            }
            set {
                _IOGTypeEntry = value;
            }
        }
        
        public System.ValueType IOGTypeEntryTimes {
            get {
                return _IOGTypeEntryTimes;
            }
            set {
                _IOGTypeEntryTimes = value;
            }
        }
        
        public CSGeneratorEnums.EIOGType IOGTypeExit {
            get {
                return _IOGTypeExit;
            }
            set {
                _IOGTypeExit = value;
            }
        }

        public static string[] properties;

        /// <summary>
        /// Fills properties once, before the first use of SignalInfo. Slot i holds the name of the
        /// i-th constructor parameter; for example, properties[5] is "IOGTypeEntry". Each string
        /// matches its property name exactly, so renaming a property means changing its string here
        /// too.
        /// </summary>
        static SignalInfo() {
            // The length of 8 equals the number of properties. Adding a property needs a larger
            // array as well as a new slot, or the new assignment throws IndexOutOfRangeException.
            properties = new string[8];

            string iogTypeExitName, iogTypeEntryTimesName, iogTypeEntryName, iogEnabledName, signalNameName, isOnName, techInfoIDName;

            string strategyInfoIDName = "strategyInfoID";
            properties[0] = strategyInfoIDName;

            techInfoIDName = "techInfoID";
            properties[1] = techInfoIDName;

            isOnName = "isOn";
            properties[2] = isOnName;

            signalNameName = "signal_name";
            properties[3] = signalNameName;

            iogEnabledName = "IOGEnabled";
            properties[4] = iogEnabledName;

            iogTypeEntryName = "IOGTypeEntry";
            properties[5] = iogTypeEntryName;

            iogTypeEntryTimesName = "IOGTypeEntryTimes";
            properties[6] = iogTypeEntryTimesName;

            iogTypeExitName = "IOGTypeExit";
            properties[7] = iogTypeExitName;

        }
    }
}
