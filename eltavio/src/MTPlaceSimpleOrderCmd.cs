/*
 * Bundles a command id, a CPlacedOrder, a profile id and an ATCSSymbol for the broker, storing
 * each unchanged and exposing it through a read-write property.
 */
using System;

namespace eltavio
{
    public class MTPlaceSimpleOrderCmd
    {
        private ValueType _cmdID;
        private CPlacedOrder _order;
        /// <summary>
        /// profileID is boxed like cmdID, so a stored int needs an (int) cast to read and a null
        /// passes straight through.
        /// </summary>
        private ValueType _profileID;
        private ATCSSymbol _brokerSymbol;

        public static string[] properties = new string[] { "cmdID", "order", "profileID", "brokerSymbol" };

        public MTPlaceSimpleOrderCmd(ValueType __cmdID, CPlacedOrder __order, ValueType __profileID, ATCSSymbol __brokerSymbol)
        {
            _cmdID = __cmdID;
            _order = __order;
            _profileID = __profileID;
            _brokerSymbol = __brokerSymbol;
        }
        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        public CPlacedOrder order
        {
            get { return _order; }
            set { _order = value; }
        }
        public ValueType profileID
        {
            get { return _profileID; }
            set { _profileID = value; }
        }
        public ATCSSymbol brokerSymbol
        {
            get { return _brokerSymbol; }
            set { _brokerSymbol = value; }
        }
    }
}
