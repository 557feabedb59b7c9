/*
 * Defines two command holders. CreateATMStrategyBracketsExecutorCmd pairs a stop-loss and a
 * profit-target CATMOffset with a command id, an ATMID string and an atmHostID, while
 * OnATMOrderUserModifyATMStrategyBracketsExecutorCmd wraps a single CManualOrder. Both store
 * constructor arguments unchanged and expose them through read-write properties.
 */
using System;

namespace eltavio
{
    public class CreateATMStrategyBracketsExecutorCmd
    {
        /* Constructor parameters*/
        private ValueType _cmdID;
        /// <summary>
        /// Both offsets are CATMOffset references, so passing the same instance twice makes
        /// stop-loss and profit-target share one object and one set of values.
        /// </summary>
        private CATMOffset _stoploss_offset;
        private CATMOffset _profittarget_offset;
        private String _ATMID;
        private ValueType _atmHostID;

        public static string[] properties = new string[] { "cmdID", "stoploss_offset", "profittarget_offset", "ATMID", "atmHostID" };

        public CreateATMStrategyBracketsExecutorCmd(ValueType __cmdID, CATMOffset __stoploss_offset, CATMOffset __profittarget_offset, String __ATMID, ValueType __atmHostID)
        {
            _cmdID = __cmdID;
            _stoploss_offset = __stoploss_offset;
            _profittarget_offset = __profittarget_offset;
            _ATMID = __ATMID;
            _atmHostID = __atmHostID;
        }
        public ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        public CATMOffset stoploss_offset
        {
            get { return _stoploss_offset; }
            set { _stoploss_offset = value; }
        }
        public CATMOffset profittarget_offset
        {
            get { return _profittarget_offset; }
            set { _profittarget_offset = value; }
        }
        public String ATMID
        {
            get { return _ATMID; }
            set { _ATMID = value; }
        }
        public ValueType atmHostID
        {
            get { return _atmHostID; }
            set { _atmHostID = value; }
        }
    }
    public class OnATMOrderUserModifyATMStrategyBracketsExecutorCmd
    {
        /// <summary>
        /// Holds a reference to the CManualOrder; later edits to that order are visible here
        /// without re-creating the command.
        /// </summary>
        private CManualOrder _order;

        public static string[] properties = new string[] { "order" };

        public OnATMOrderUserModifyATMStrategyBracketsExecutorCmd(CManualOrder __order)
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
