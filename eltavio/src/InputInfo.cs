/*
 * Holds one named input, its value and two IDs as a plain mutable record. The constructor stores
 * its four arguments as given, and each property reads or overwrites one field with no checks. A
 * static array lists the four property names in the same order as the constructor's parameters.
 */
namespace eltavio
{
    public class InputInfo {
        private string _input_name;
        private string _input_value;
        /// <summary>
        /// Both ID fields are typed System.ValueType, so any boxed value type or null fits. A
        /// reader must cast back to the exact stored type: a boxed int 7 reads with (int), but
        /// (long) throws InvalidCastException.
        /// </summary>
        private System.ValueType _strategyInfoID;
        private System.ValueType _techInfoID;
        
        public InputInfo(
                    string __input_name, 
                    string __input_value, 
                    System.ValueType __strategyInfoID, 
                    System.ValueType __techInfoID) {
            
            _input_name = __input_name;
            _input_value = __input_value;
            _strategyInfoID = __strategyInfoID;
            _techInfoID = __techInfoID;
        }
        
        public string input_name {
            get {
                return _input_name;
            }
            set {
                _input_name = value;
            }
        }
        
        public string input_value {
            get {
                return _input_value;
            }
            set {
                _input_value = value;
            }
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

        public static string[] properties;
        
        /// <summary>
        /// Runs once, before the type is first used. Slots 0 to 3 follow the constructor's
        /// parameter order.
        /// </summary>
        static InputInfo() {
            properties = new string[4];

            string techInfoIDName, strategyInfoIDName, inputValueName;

            string inputNameName = "input_name";
            properties[0] = inputNameName;

            inputValueName = "input_value";
            properties[1] = inputValueName;
            
            strategyInfoIDName = "strategyInfoID";
            properties[2] = strategyInfoIDName;

            techInfoIDName = "techInfoID";
            properties[3] = techInfoIDName;
        }
    }
}
