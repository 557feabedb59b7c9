/*
 * Carries the inputs for a break-out fade setup: a stop offset and a limit offset as CATMOffset, a
 * PositionID, an atmHostID, an ATMID and a command id. Its shape matches
 * CreateATMStrategyBreakOutExecutorCmd, with stop_offset and limit_offset in place of buy_offset
 * and sell_offset.
 */
using System;

namespace eltavio
{
    public class CreateATMStrategyBreakOutFadeExecutorCmd
    {
        /* Constructor parameters*/
        private ValueType _cmdID;
        /// <summary>
        /// Both offsets are references to CATMOffset objects, so edits made to them after
        /// construction are seen through this command.
        /// </summary>
        private CATMOffset _stop_offset;
        private CATMOffset _limit_offset;
        /// <summary>
        /// positionID is typed PositionID and stored as passed, with no conversion.
        /// </summary>
        private PositionID _positionID;
        private ValueType _atmHostID;
        private String _ATMID;

        public static string[] properties = new string[] { "cmdID", "stop_offset", "limit_offset", "positionID", "atmHostID", "ATMID" };

        public CreateATMStrategyBreakOutFadeExecutorCmd(ValueType __cmdID, CATMOffset __stop_offset, CATMOffset __limit_offset, PositionID __positionID, ValueType __atmHostID, String __ATMID)
        {
            _cmdID = __cmdID;
            _stop_offset = __stop_offset;
            _limit_offset = __limit_offset;
            _positionID = __positionID;
            _atmHostID = __atmHostID;
            _ATMID = __ATMID;
        }
        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        public CATMOffset stop_offset
        {
            get { return _stop_offset; }
            set { _stop_offset = value; }
        }
        public CATMOffset limit_offset
        {
            get { return _limit_offset; }
            set { _limit_offset = value; }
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
