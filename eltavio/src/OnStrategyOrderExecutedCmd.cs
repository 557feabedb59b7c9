/*
 * Holds a strategy-order-executed command as a controller id and a command id. Both are boxed as
 * ValueType and copied from the constructor without checks, and the static list names them in
 * constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Event command;
    /// BDO;
    /// </summary>
    public class OnStrategyOrderExecutedCmd
    {
        private ValueType _m_controller_id;
        private ValueType _cmdID;
        public static string[] properties;

        static OnStrategyOrderExecutedCmd()
        {
            properties = new string[] { "m_controller_id", "cmdID" };
        }

        /// <summary>
        /// Either argument may be null, since ValueType is a reference type.
        /// </summary>
        public OnStrategyOrderExecutedCmd(ValueType __m_controller_id, ValueType __cmdID)
        {
            _m_controller_id = __m_controller_id;
            _cmdID = __cmdID;
        }

        /// <summary>
        /// AutoTradingManager
        /// </summary>
        public ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value; } }

        /// <summary>
        /// Currently: CT_OnStrategyOrderExecutedCmd;
        /// </summary>
        public ValueType cmdID { get { return _cmdID; } set { _cmdID = value; } }
    }
}
