using System;

namespace eltavio
{
    /// <summary>
    /// Command: CommandGenerateCommand;
    /// Down stream process to C++ process;
    /// When Destroy TradingSetup instance;
    /// BDO;
    /// </summary>
    public class CTSDestroyCmd
    {
        private ValueType _cmdID;
        private ValueType _processID;
        /// <summary>
        /// Same layout as CTSCreateCmd.
        /// </summary>
        public static string[] properties;

        static CTSDestroyCmd()
        {
            properties = new string[] { "cmdID", "processID" };
        }

        public CTSDestroyCmd(ValueType __cmdID, ValueType __processID)
        {
            _cmdID = __cmdID;
            _processID = __processID;
        }

        /// <summary>
        /// Current: CT_DestroyTradingSetup;
        /// </summary>
        public ValueType cmdID { get { return _cmdID; } set { _cmdID = value; } }

        public ValueType processID { get { return _processID; } set { _processID = value; } }
    }
}
