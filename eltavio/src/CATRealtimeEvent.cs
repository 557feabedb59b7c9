/*
 * Carries one real-time event as a plain record: a controller id, an event id, an action reason
 * enum, and the last bid and ask. The static constructor fills the property-name list once, before
 * the type is first used. The instance constructor copies its five arguments straight into the
 * fields with no checks, so every value is stored as given, including null for the ValueType ones.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Event;
    /// BDO;
    /// </summary>
    public class CATRealtimeEvent
    {
        private ValueType _m_controller_id;
        private ValueType _eventID;
        private CSGeneratorEnums.EATActionReason _reason;
        private ValueType _lastBid;
        private ValueType _lastAsk;
        public static string[] properties;

        static CATRealtimeEvent()
        {
            // The names run in the same order as the constructor parameters, so renaming or adding
            // a property needs a matching change here.
            properties = new string[] { "m_controller_id", "eventID", "reason", "lastBid", "lastAsk" };
        }

        /// <summary>
        /// Constructor;
        /// </summary>
        public CATRealtimeEvent(ValueType __m_controller_id, ValueType __eventID, CSGeneratorEnums.EATActionReason __reason, ValueType __lastBid, ValueType __lastAsk)
        {
            _m_controller_id = __m_controller_id;
            _eventID = __eventID;
            _reason = __reason;
            _lastBid = __lastBid;
            _lastAsk = __lastAsk;
        }

        /// <summary>
        /// AutoTraingManager;
        /// </summary>
        public ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value; } }

        /// <summary>
        /// Event ID;
        /// </summary>
        public ValueType eventID { get { return _eventID; } set { _eventID = value; } }

        /// <summary>
        /// Not useful;
        /// </summary>
        public CSGeneratorEnums.EATActionReason reason { get { return _reason; } set { _reason = value; } }

        /// <summary>
        /// Leaving here; 
        /// </summary>
        public ValueType lastBid { get { return _lastBid; } set { _lastBid = value; } }

        /// <summary>
        /// Leaving here; 
        /// </summary>
        public ValueType lastAsk { get { return _lastAsk; } set { _lastAsk = value; } }
    }
}
