/*
 * Holds one order level: a boxed flag and id plus two order slots, one typed CSimplePlacedOrder
 * and one CMTStrategyOrder, each settable through a public property with no checks.
 */
using System;

namespace eltavio
{
    public class ATMOrderLevel
    {
        /// <summary>
        /// Typed ValueType, so any boxed struct fits and null is allowed; a reader must unbox to
        /// the exact stored type, for example a boxed bool read back as (bool).
        /// </summary>
        private ValueType _isRealLevel;
        private ValueType _mcID;
        private CSimplePlacedOrder _potetialOrder;
        private CMTStrategyOrder _realOrder;

        public static string[] properties = new string[] { "isRealLevel", "mcID", "potetialOrder", "realOrder" };

        public ATMOrderLevel(ValueType __isRealLevel, ValueType __mcID, CSimplePlacedOrder __potetialOrder, CMTStrategyOrder __realOrder)
        {
            _isRealLevel = __isRealLevel;
            _mcID = __mcID;
            _potetialOrder = __potetialOrder;
            _realOrder = __realOrder;
        }
        public ValueType isRealLevel
        {
            get { return _isRealLevel; }
            set { _isRealLevel = value; }
        }
        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }
        public CSimplePlacedOrder potetialOrder
        {
            get { return _potetialOrder; }
            set { _potetialOrder = value; }
        }
        public CMTStrategyOrder realOrder
        {
            get { return _realOrder; }
            set { _realOrder = value; }
        }
    }
}
