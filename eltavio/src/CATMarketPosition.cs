using System;

namespace eltavio
{
    /// <summary>
    /// BDO;
    /// </summary>
    public class CATMarketPosition
    {
        private ValueType _m_controller_id;
        private ValueType _marketPosition;
        private ValueType _avgEntryPrice;
        /// <summary>
        /// m_controller_id leads, the same place it takes in the command messages that carry it.
        /// </summary>
        public static string[] properties;

        static CATMarketPosition()
        {
            properties = new string[] { "m_controller_id", "marketPosition", "avgEntryPrice" };
        }

        public CATMarketPosition(ValueType __m_controller_id, ValueType __marketPosition, ValueType __avgEntryPrice)
        {
            _m_controller_id = __m_controller_id;
            _marketPosition = __marketPosition;
            _avgEntryPrice = __avgEntryPrice;
        }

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
