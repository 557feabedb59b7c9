/*
 * Defines CreateATMStrategyStopLossExecutorCmd, holding a single loss CATMOffset with a command
 * id, atmHostID and ATMID, and OnOrderUserModifyATMStopLossExecutorCmd, wrapping one CManualOrder.
 * The layout mirrors the profit-target pair, with loss_offset in place of profit_offset.
 */
using System;

namespace eltavio
{
    public class CreateATMStrategyStopLossExecutorCmd
    {
        /* Constructor parameters*/
        private ValueType _cmdID;
        /// <summary>
        /// loss_offset is stored by reference; changing its priceValue or offSetValue afterwards
        /// changes what this command carries.
        /// </summary>
        private CATMOffset _loss_offset;
        private ValueType _atmHostID;
        private String _ATMID;

        /// <summary>
        /// The four names match the property names and constructor order, and a rename must be
        /// applied to both.
        /// </summary>
        public static string[] properties = new string[] { "cmdID", "loss_offset", "atmHostID", "ATMID" };

        public CreateATMStrategyStopLossExecutorCmd(ValueType __cmdID, CATMOffset __loss_offset, ValueType __atmHostID, String __ATMID)
        {
            _cmdID = __cmdID;
            _loss_offset = __loss_offset;
            _atmHostID = __atmHostID;
            _ATMID = __ATMID;
        }
        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        public CATMOffset loss_offset
        {
            get { return _loss_offset; }
            set { _loss_offset = value; }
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
    public class OnOrderUserModifyATMStopLossExecutorCmd
    {
        private CManualOrder _order;

        public static string[] properties = new string[] { "order" };

        public OnOrderUserModifyATMStopLossExecutorCmd(CManualOrder __order)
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
