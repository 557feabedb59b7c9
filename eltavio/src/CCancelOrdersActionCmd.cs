/*
 * Packs a cancel-orders command as three values: the controller id, a package id and an action
 * reason enum. Fields are set only through the constructor or the setters, and neither validates
 * anything.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Event command;
    /// BDO;
    /// </summary>
    public class CCancelOrdersActionCmd
    {
        private ValueType _m_controller_id;
        private ValueType _packageID;
        private CSGeneratorEnums.EATActionReason _reason;
        public static string[] properties;

        static CCancelOrdersActionCmd()
        {
            // The order is the same as the constructor parameters, so any change to the fields
            // must be mirrored here.
            properties = new string[] { "m_controller_id", "packageID", "reason" };
        }

        public CCancelOrdersActionCmd(ValueType __m_controller_id, ValueType __packageID, CSGeneratorEnums.EATActionReason __reason)
        {
            _m_controller_id = __m_controller_id;
            _packageID = __packageID;
            _reason = __reason;
        }

        /// <summary>
        /// AutoTradingManager
        /// </summary>
        public ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value; } }

        /// <summary>
        /// Currently: CC_ON_TIME;
        /// </summary>
        public ValueType packageID { get { return _packageID; } set { _packageID = value; } }

        /// <summary>
        /// Unlike the two boxed fields, this one is strongly typed, so only an EATActionReason
        /// value can be stored in it.
        /// </summary>
        public CSGeneratorEnums.EATActionReason reason { get { return _reason; } set { _reason = value; } }
    }
}
