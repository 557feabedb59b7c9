/*
 * Pairs a boxed event id with a CMTStrategyOrder reference, both set by the constructor and
 * replaceable through properties.
 */
using System;

namespace eltavio
{
    public class FireMarketPositionOrderEvent
    {
        private ValueType _eventID;
        /// <summary>
        /// Stores the CMTStrategyOrder reference, so its orderName can change after the event is
        /// built.
        /// </summary>
        private CMTStrategyOrder _marketPositionOrder;

        public static string[] properties = new string[] { "eventID", "marketPositionOrder" };

        public FireMarketPositionOrderEvent(ValueType __eventID, CMTStrategyOrder __marketPositionOrder)
        {
            _eventID = __eventID;
            _marketPositionOrder = __marketPositionOrder;
        }
        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }
        public CMTStrategyOrder marketPositionOrder
        {
            get { return _marketPositionOrder; }
            set { _marketPositionOrder = value; }
        }
    }
}
