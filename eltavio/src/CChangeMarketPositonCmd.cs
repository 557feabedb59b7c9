/*
 * Carries a change to a market position as four boxed values: a controller id, a package id, a
 * position difference and an average fill price. Nothing ties the difference to the price or
 * checks their types, so any struct, or null, is stored as given.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// BDO;
    /// </summary>
    public class CChangeMarketPositonCmd
    {
        private ValueType _m_controller_id;
        private ValueType _packageID;
        private ValueType _MarketPositionDiff;
        private ValueType _AvgFillPrice;
        public static string[] properties;

        static CChangeMarketPositonCmd()
        {
            // The names keep the capitalisation of the properties, MarketPositionDiff and
            // AvgFillPrice, and follow the constructor's parameter order.
            properties = new string[] { "m_controller_id", "packageID", "MarketPositionDiff", "AvgFillPrice" };
        }

        public CChangeMarketPositonCmd(ValueType __m_controller_id, ValueType __packageID, ValueType __MarketPositionDiff, ValueType __AvgFillPrice)
        {
            _m_controller_id = __m_controller_id;
            _packageID = __packageID;
            _MarketPositionDiff = __MarketPositionDiff;
            _AvgFillPrice = __AvgFillPrice;
        }

        public ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value; } }
        public ValueType packageID { get { return _packageID; } set { _packageID = value; } }
        public ValueType MarketPositionDiff { get { return _MarketPositionDiff; } set { _MarketPositionDiff = value; } }
        public ValueType AvgFillPrice { get { return _AvgFillPrice; } set { _AvgFillPrice = value; } }
    }
}
