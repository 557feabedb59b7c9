/*
 * Describes a stop-auto-trading command with a controller id, a command id, a package id and a
 * full-stop flag, all boxed as ValueType. The constructor copies them in that order, and the
 * setters replace them without checks.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Event command;
    /// BDO;
    /// </summary>
    public class CStopAutoTradingCmd
    {
        private ValueType _m_controller_id;
        private ValueType _cmdID;
        private ValueType _packageID;
        /// <summary>
        /// This is boxed rather than typed as bool, so a non-boolean struct or null can be stored;
        /// readers must unbox it to the type they expect.
        /// </summary>
        private ValueType _isFullStop;
        public static string[] properties;

        static CStopAutoTradingCmd()
        {
            // The order mirrors the constructor parameters.
            properties = new string[] { "m_controller_id", "cmdID", "packageID", "isFullStop" };
        }

        public CStopAutoTradingCmd(ValueType __m_controller_id, ValueType __cmdID, ValueType __packageID, ValueType __isFullStop)
        {
            _m_controller_id = __m_controller_id;
            _cmdID = __cmdID;
            _packageID = __packageID;
            _isFullStop = __isFullStop;
        }

        /// <summary>
        /// AutoTradingManager
        /// </summary>
        public ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value; } }

        /// <summary>
        /// Currently: CT_OnStopAutoTradingCmd;
        /// </summary>
        public ValueType cmdID { get { return _cmdID; } set { _cmdID = value; } }

        /// <summary>
        /// Currently: CC_ON_TIME;
        /// </summary>
        public ValueType packageID { get { return _packageID; } set { _packageID = value; } }

        /// <summary>
        /// Currently: false;
        /// </summary>
        public ValueType isFullStop { get { return _isFullStop; } set { _isFullStop = value; } }
    }
}
