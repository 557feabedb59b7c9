/*
 * Carries the inputs for a break-out setup: a buy-side and a sell-side CATMOffset, a PositionID,
 * an atmHostID and an ATMID, plus a command id. The constructor stores all six as given and the
 * properties allow each to be replaced later.
 */
using System;

namespace eltavio
{
    public class CreateATMStrategyBreakOutExecutorCmd
    {
        /* Constructor parameters*/
        private ValueType _cmdID;
        /// <summary>
        /// buy_offset and sell_offset are stored independently, and either may be null as far as
        /// this class is concerned.
        /// </summary>
        private CATMOffset _buy_offset;
        private CATMOffset _sell_offset;
        private PositionID _positionID;
        private ValueType _atmHostID;
        private String _ATMID;

        /// <summary>
        /// Six names in constructor order, cmdID first and ATMID last.
        /// </summary>
        public static string[] properties = new string[] { "cmdID", "buy_offset", "sell_offset", "positionID", "atmHostID", "ATMID" };

        public CreateATMStrategyBreakOutExecutorCmd(ValueType __cmdID, CATMOffset __buy_offset, CATMOffset __sell_offset, PositionID __positionID, ValueType __atmHostID, String __ATMID)
        {
            _cmdID = __cmdID;
            _buy_offset = __buy_offset;
            _sell_offset = __sell_offset;
            _positionID = __positionID;
            _atmHostID = __atmHostID;
            _ATMID = __ATMID;
        }
        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        public CATMOffset buy_offset
        {
            get { return _buy_offset; }
            set { _buy_offset = value; }
        }
        public CATMOffset sell_offset
        {
            get { return _sell_offset; }
            set { _sell_offset = value; }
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
        public String ATMID
        {
            get { return _ATMID; }
            set { _ATMID = value; }
        }
    }
}
