using System;

namespace eltavio
{
    /// <summary>
    /// Command: CommandGenerateCommand;
    /// Down stream process to C++ process;
    /// When Create TradingSetup instance;
    /// BDO;
    /// </summary>
    public class CTSCreateCmd
    {
        private ValueType _cmdID;
        private ValueType _processID;
        /// <summary>
        /// Same layout as CTSDestroyCmd; the cmdID value tells create from destroy.
        /// </summary>
        public static string[] properties;

        static CTSCreateCmd()
        {
            properties = new string[] { "cmdID", "processID" };
        }

        public CTSCreateCmd(ValueType __cmdID, ValueType __processID)
        {
            _cmdID = __cmdID;
            _processID = __processID;
        }

        /// <summary>
        /// Current: CT_CreateTradingSetup;
        /// </summary>
        public ValueType cmdID { get { return _cmdID; } set { _cmdID = value; } }

        public ValueType processID { get { return _processID; } set { _processID = value; } }
    }
}
