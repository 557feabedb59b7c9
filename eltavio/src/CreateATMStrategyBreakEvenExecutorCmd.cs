/*
 * Defines three holders. CreateATMStrategyBreakEvenExecutorCmd carries a trigger offset and a
 * break-even offset, both CATMOffset, with a command id, an atmHostID and an ATMID.
 * OnOrderUserModifyBreakEvenExecutorCmd wraps one CManualOrder, and TrigerLevel groups a trigger
 * offset, a stop offset and a boxed is_enabled value. None of them validates or derives anything;
 * each constructor copies its arguments and each property reads or overwrites one field.
 */
using System;

namespace eltavio
{
    public class CreateATMStrategyBreakEvenExecutorCmd
    {
        /* Constructor parameters*/
        private ValueType _cmdID;
        private CATMOffset _triger_offset; //offset
        private CATMOffset _breakeven_offset; //offset
        private ValueType _atmHostID;
        private String _ATMID;

        /// <summary>
        /// Here atmHostID comes before ATMID, both in this array and in the constructor, the
        /// reverse of CreateATMStrategyBracketsExecutorCmd; callers passing positional arguments
        /// must follow this order.
        /// </summary>
        public static string[] properties = new string[] { "cmdID", "triger_offset", "breakeven_offset", "atmHostID", "ATMID" };

        public CreateATMStrategyBreakEvenExecutorCmd(ValueType __cmdID, CATMOffset __triger_offset, CATMOffset __breakeven_offset, ValueType __atmHostID, String __ATMID)
        {
            _cmdID = __cmdID;
            _triger_offset = __triger_offset;
            _breakeven_offset = __breakeven_offset;
            _atmHostID = __atmHostID;
            _ATMID = __ATMID;
        }
        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        public CATMOffset triger_offset
        {
            get { return _triger_offset; }
            set { _triger_offset = value; }
        }
        public CATMOffset breakeven_offset
        {
            get { return _breakeven_offset; }
            set { _breakeven_offset = value; }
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
    public class OnOrderUserModifyBreakEvenExecutorCmd
    {
        private CManualOrder _order;

        public static string[] properties = new string[] { "order" };

        public OnOrderUserModifyBreakEvenExecutorCmd(CManualOrder __order)
        {
            _order = __order;
        }
        public CManualOrder order
        {
            get { return _order; }
            set { _order = value; }
        }
    }
    /// <summary>
    /// TrigerLevel keeps its own enable flag separate from the isEnabled held inside each
    /// CATMOffset; the class does not combine the two.
    /// </summary>
    public class TrigerLevel
    {
        private CATMOffset _triger_offset;
        private CATMOffset _stop_offset;
        /// <summary>
        /// is_enabled is boxed, so a stored true must be read back as (bool)is_enabled; null is
        /// also accepted.
        /// </summary>
        private ValueType _is_enabled;

        public static string[] properties = new string[] { "triger_offset", "stop_offset", "is_enabled" };

        public TrigerLevel(CATMOffset __triger_offset, CATMOffset __stop_offset, ValueType __is_enabled)
        {
            _triger_offset = __triger_offset;
            _stop_offset = __stop_offset;
            _is_enabled = __is_enabled;
        }
        public CATMOffset triger_offset
        {
            get { return _triger_offset; }
            set { _triger_offset = value; }
        }
        public CATMOffset stop_offset
        {
            get { return _stop_offset; }
            set { _stop_offset = value; }
        }
        public ValueType is_enabled
        {
            get { return _is_enabled; }
            set { _is_enabled = value; }
        }
    }
}
