/*
 * Records one periodic real-time event: a controller id, an event id, the last ask and bid, a
 * trace period and a tick count for that period. The static constructor sets the property-name
 * list once, and the instance constructor copies its six arguments in order. The parameters put
 * ask before bid, the reverse of the realtime event type, so callers must pass them in this order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Event;
    /// BDO;
    /// </summary>
    public class CRTPeriodicalEvent
    {
        private ValueType _m_controller_id;
        private ValueType _eventID;
        private ValueType _LastAsk;
        private ValueType _LastBid;
        private ValueType _tracePriod;
        private ValueType _tickCountInPeriod;
        public static string[] properties;

        static CRTPeriodicalEvent()
        {
            // Each entry matches a property name exactly, including the spelling tracePriod, and
            // the order matches the constructor.
            properties = new string[] { "m_controller_id", "eventID", "LastAsk", "LastBid", "tracePriod", "tickCountInPeriod" };
        }

        public CRTPeriodicalEvent(ValueType __m_controller_id, ValueType __eventID, ValueType __LastAsk, ValueType __LastBid, ValueType __tracePriod, ValueType __tickCountInPeriod)
        {
            _m_controller_id = __m_controller_id;
            _eventID = __eventID;
            _LastAsk = __LastAsk;
            _LastBid = __LastBid;
            _tracePriod = __tracePriod;
            _tickCountInPeriod = __tickCountInPeriod;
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
        /// Leaving here; 
        /// </summary>
        public ValueType LastAsk { get { return _LastAsk; } set { _LastAsk = value; } }

        /// <summary>
        /// Leaving here; 
        /// </summary>
        public ValueType LastBid { get { return _LastBid; } set { _LastBid = value; } }

        /// <summary>
        /// In sec;
        /// </summary>
        public ValueType tracePriod { get { return _tracePriod; } set { _tracePriod = value; } }

        /// <summary>
        /// Stored as given; nothing here relates it to tracePriod or checks that it is
        /// non-negative.
        /// </summary>
        public ValueType tickCountInPeriod { get { return _tickCountInPeriod; } set { _tickCountInPeriod = value; } }
    }
}
