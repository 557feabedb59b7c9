/*
 * Bundles a command id, an mcID, a PositionID and an atmHostID into one object; the constructor
 * stores them unchanged and each property offers plain get and set.
 */
using System;

namespace eltavio
{
    public class CreateATMExistingOrderExecutorCmd
    {
        /// <summary>
        /// cmdID, mcID and atmHostID are boxed ValueType, so a stored int must be read back with
        /// (int), not (long).
        /// </summary>
        private ValueType _cmdID;
        private ValueType _mcID;
        private PositionID _positionID;		//ID of position in question
        private ValueType _atmHostID;

        public static string[] properties = new string[] { "cmdID", "mcID", "positionID", "atmHostID" };

        public CreateATMExistingOrderExecutorCmd(ValueType __cmdID, ValueType __mcID, PositionID __positionID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _mcID = __mcID;
            _positionID = __positionID;
            _atmHostID = __atmHostID;
        }
        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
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
