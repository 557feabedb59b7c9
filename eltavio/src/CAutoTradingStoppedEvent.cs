/*
 * Holds a single controller id as the record that auto trading has stopped; the static constructor
 * sets the property-name list once, and that list has this one entry.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Event;
    /// BDO;
    /// </summary>
    public class CAutoTradingStoppedEvent
    {
        private ValueType _m_controller_id;
        public static string[] properties;

        static CAutoTradingStoppedEvent()
        {
            properties = new string[] { "m_controller_id" };
        }

        public CAutoTradingStoppedEvent(ValueType __m_controller_id)
        {
            _m_controller_id = __m_controller_id;
        }

        /// <summary>
        /// AutoTradingManager
        /// </summary>
        public ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value; } }
    }
}
