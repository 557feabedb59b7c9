/*
 * Carries a bid and an ask as boxed ValueType fields, set by the constructor and open to change
 * through the bid and ask properties.
 */
using System;

namespace eltavio
{
    public class ATMStrategyBreakEvenExecutorOnRTEvent
    {
        private ValueType _bid;
        private ValueType _ask;

        public static string[] properties = new string[] { "bid", "ask" };

        public ATMStrategyBreakEvenExecutorOnRTEvent(ValueType __bid, ValueType __ask)
        {
            _bid = __bid;
            _ask = __ask;
        }
        public ValueType bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        public ValueType ask
        {
            get { return _ask; }
            set { _ask = value; }
        }
    }
}
