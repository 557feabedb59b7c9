/*
 * Holds a controller id, a package id, a delay value and an array of ATInternalOrder entries as
 * one mutable record with no behavior of its own. Values come in through the constructor or the
 * setters and are read back unchanged. Nothing here checks that any of them is non-null or that
 * they agree with each other.
 */
using System;

namespace eltavio
{
    public class ATAcceptedOrdersColl
    {
        /// <summary>
        /// Stores the caller's array reference, not a copy, so later changes to that array's
        /// elements are visible through orders.
        /// </summary>
        public ATAcceptedOrdersColl(ValueType __m_controller_id, ValueType __packageID, ValueType __packageDelay, ATInternalOrder[] __orders)
        {
            _m_controller_id = __m_controller_id;
            _packageID = __packageID;
            _packageDelay = __packageDelay;
            _orders = __orders;
        }

        public ValueType m_controller_id
        {
            get 
            {
                return _m_controller_id;
            }
            set
            {
                _m_controller_id = value;
            }
        }

        public ValueType packageID
        {
            get 
            {
                return _packageID;
            }
            set
            {
                _packageID = value;
            }
        }

        public ValueType packageDelay
        {
            get 
            {
                return _packageDelay;
            }
            set
            {
                _packageDelay = value;
            }
        }

        public ATInternalOrder[] orders
        {
            get 
            {
                return _orders;
            }
            set
            {
                _orders = value;
            }
        }


        private ValueType _m_controller_id;
        private ValueType _packageID;
        private ValueType _packageDelay;
        private ATInternalOrder[] _orders;
        static public string[] properties = new string[] { "m_controller_id", "packageID", "packageDelay", "orders" };
    }

}
