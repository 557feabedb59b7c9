/*
 * Carries four identifiers for one internal order and is the element type of
 * ATAcceptedOrdersColl.orders. Each identifier is a boxed ValueType, so any struct such as an int
 * or a long fits. Null is also accepted, since ValueType is a reference type. Reading an
 * identifier back needs a cast to the exact boxed type.
 */
using System;

namespace eltavio
{
    public class ATInternalOrder
    {
        /// <summary>
        /// Assigns the four arguments in order without validation. from_entry_brokerOrderID and
        /// replace_brokerOrderID may be null or hold equal values, and nothing here tells them
        /// apart.
        /// </summary>
        public ATInternalOrder(ValueType __internalOrderID, ValueType __mcID, ValueType __from_entry_brokerOrderID, ValueType __replace_brokerOrderID)
        {
            _internalOrderID = __internalOrderID;
            _mcID = __mcID;
            _from_entry_brokerOrderID = __from_entry_brokerOrderID;
            _replace_brokerOrderID = __replace_brokerOrderID;
        }

        public ValueType internalOrderID
        {
            get 
            {
                return _internalOrderID;
            }
            set
            {
                _internalOrderID = value;
            }
        }

        public ValueType mcID
        {
            get 
            {
                return _mcID;
            }
            set
            {
                _mcID = value;
            }
        }

        public ValueType from_entry_brokerOrderID
        {
            get 
            {
                return _from_entry_brokerOrderID;
            }
            set
            {
                _from_entry_brokerOrderID = value;
            }
        }

        public ValueType replace_brokerOrderID
        {
            get 
            {
                return _replace_brokerOrderID;
            }
            set
            {
                _replace_brokerOrderID = value;
            }
        }


        private ValueType _internalOrderID;
        private ValueType _mcID;
        private ValueType _from_entry_brokerOrderID;
        private ValueType _replace_brokerOrderID;
        static public string[] properties = new string[] { "internalOrderID", "mcID", "from_entry_brokerOrderID", "replace_brokerOrderID" };
    }

}
