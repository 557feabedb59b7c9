using System;
using eltavio;

namespace eltavio
{
    /// <summary>
    /// BDO;
    /// orderState: Filled; 
    /// </summary>
    public class CATMarketPositionOnOrderFilled
    {
        private ValueType _eventID;
        private ValueType _mcID;
        private ValueType _m_controller_id;
        private ValueType _marketPosition;
        private ValueType _avgEntryPrice;
        /// <summary>
        /// This type repeats CATMarketPosition's three fields after eventID and mcID; the two
        /// layouts must change together.
        /// </summary>
        public static string[] properties;

        static CATMarketPositionOnOrderFilled()
        {
            // Field order: eventID, mcID, then controller id, position and price.
            properties = new string[] { "eventID", "mcID", "m_controller_id", "marketPosition", "avgEntryPrice" };
        }

        /// <summary>
        /// Constructor;
        /// </summary>
        public CATMarketPositionOnOrderFilled(ValueType __eventID, ValueType __mcID, ValueType __m_controller_id, ValueType __marketPosition, ValueType __avgEntryPrice)
        {
            _eventID = __eventID;
            _mcID = __mcID;
            _m_controller_id = __m_controller_id;
            _marketPosition = __marketPosition;
            _avgEntryPrice = __avgEntryPrice;
        }

        /// <summary>
        /// Event ID;
        /// </summary>
        public ValueType eventID { get { return _eventID; } set { _eventID = value; } }

        /// <summary>
        /// Market cross managed Object ID;
        /// </summary>
        public ValueType mcID { get { return _mcID; } set { _mcID = value; } }

        /// <summary>
        /// pointer to Instance of CAutoTradingManager; for EA internal managing agent receiving externl events;
        /// </summary>
        public ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value; } }

        /// <summary>
        /// Net open position;
        /// Upon notification with MarketPositoinData, enum value; Buy is represented as long; Sell is represented as short
        /// </summary>
        public ValueType marketPosition { get { return _marketPosition; } set { _marketPosition = value; } }

        /// <summary>
        /// share average entry price per qty
        /// Upon notification with AvgFillPrice, the filled order would modified avgEnrtyPrice by new VWAP (Volumn Weighted Average Price);
        /// </summary>
        public ValueType avgEntryPrice { get { return _avgEntryPrice; } set { _avgEntryPrice = value; } }
    }
}
