/*
 * Holds a tick-satisfied-order command as a controller id plus a command id. It has the same shape
 * as the strategy-order-executed command, and the static property list names the two fields in
 * constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Event command;
    /// BDO;
    /// </summary>
    public class OnTickSatisfiedOrderCmd
    {
        private ValueType _m_controller_id;
        private ValueType _cmdID;
        public static string[] properties;

        static OnTickSatisfiedOrderCmd()
        {
            properties = new string[] { "m_controller_id", "cmdID" };
        }

        /// <summary>
        /// Values are stored as passed, with no range or type enforced, so an int, a long or null
        /// all fit.
        /// </summary>
        public OnTickSatisfiedOrderCmd(ValueType __m_controller_id, ValueType __cmdID)
        {
            _m_controller_id = __m_controller_id;
            _cmdID = __cmdID;
        }

        /// <summary>
        /// AutoTradingManager
        /// </summary>
        public ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value; } }

        /// <summary>
        /// Currently: CT_OnTickSatisfiedOrderCmd;
        /// </summary>
        public ValueType cmdID { get { return _cmdID; } set { _cmdID = value; } }
    }
}
