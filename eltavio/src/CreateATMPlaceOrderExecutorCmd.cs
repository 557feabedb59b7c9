/*
 * Packages a command id, a CSimplePlacedOrder, a PositionID and an atmHostID; it differs from
 * CreateATMExistingOrderExecutorCmd by carrying an order object in place of mcID.
 */
using System;

namespace eltavio
{
    public class CreateATMPlaceOrderExecutorCmd
    {
        private ValueType _cmdID;
        private CSimplePlacedOrder _order;
        private PositionID _positionID;		//ID of position in question
        private ValueType _atmHostID;

        /// <summary>
        /// Names follow constructor parameter order, cmdID then order, positionID and atmHostID,
        /// and must be edited together with the properties to stay matched.
        /// </summary>
        public static string[] properties = new string[] { "cmdID", "order", "positionID", "atmHostID" };

        public CreateATMPlaceOrderExecutorCmd(ValueType __cmdID, CSimplePlacedOrder __order, PositionID __positionID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _order = __order;
            _positionID = __positionID;
            _atmHostID = __atmHostID;
        }
        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        public CSimplePlacedOrder order
        {
            get { return _order; }
            set { _order = value; }
        }
        public PositionID positionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }
        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }
    }
}
