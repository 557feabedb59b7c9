/*
 * Pairs a SignalID with an OrderID as two boxed values; OrderPackOrder uses this type for both its
 * orderID and its correspondingEntryID.
 */
using System;

namespace eltavio
{
    public class ATOrderID
    {
        public ATOrderID(ValueType __SignalID, ValueType __OrderID)
        {
            _SignalID = __SignalID;
            _OrderID = __OrderID;
        }

        public ValueType SignalID
        {
            get 
            {
                return _SignalID;
            }
            set
            {
                _SignalID = value;
            }
        }

        public ValueType OrderID
        {
            get 
            {
                return _OrderID;
            }
            set
            {
                _OrderID = value;
            }
        }


        private ValueType _SignalID;
        private ValueType _OrderID;
        /// <summary>
        /// Lists the names in the same order as the constructor parameters; renaming a property
        /// leaves its string here unchanged.
        /// </summary>
        static public string[] properties = new string[] { "SignalID", "OrderID" };
    }

}
