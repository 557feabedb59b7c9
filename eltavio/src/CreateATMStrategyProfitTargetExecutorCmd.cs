/*
 * Defines CreateATMStrategyProfitTargetExecutorCmd, which holds one profit CATMOffset with a
 * command id, atmHostID and ATMID, and OnOrderUserModifyATMProfitTargetExecutorCmd, which wraps
 * one CManualOrder. Each constructor copies its arguments into fields that the properties read and
 * overwrite without checks.
 */
using System;

namespace eltavio
{
    public class CreateATMStrategyProfitTargetExecutorCmd
    {
        /* Constructor parameters*/
        private ValueType _cmdID;
        /// <summary>
        /// profit_offset is the only offset in this command, unlike the bracket and break-even
        /// commands that carry two.
        /// </summary>
        private CATMOffset _profit_offset;
        private ValueType _atmHostID;
        private String _ATMID;

        public static string[] properties = new string[] { "cmdID", "profit_offset", "atmHostID", "ATMID" };

        public CreateATMStrategyProfitTargetExecutorCmd(ValueType __cmdID, CATMOffset __profit_offset, ValueType __atmHostID, String __ATMID)
        {
            _cmdID = __cmdID;
            _profit_offset = __profit_offset;
            _atmHostID = __atmHostID;
            _ATMID = __ATMID;
        }
        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        public CATMOffset profit_offset
        {
            get { return _profit_offset; }
            set { _profit_offset = value; }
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
    public class OnOrderUserModifyATMProfitTargetExecutorCmd
    {
        /// <summary>
        /// The order reference is kept as given, so null passes through and the class never copies
        /// the CManualOrder.
        /// </summary>
        private CManualOrder _order;

        public static string[] properties = new string[] { "order" };

        public OnOrderUserModifyATMProfitTargetExecutorCmd(CManualOrder __order)
        {
            _order = __order;
        }
        public CManualOrder order
        {
            get { return _order; }
            set { _order = value; }
        }
    }
}
