/*
 * Carries an event id, the CManualOrder involved, an atmHostID and an ATMID string; the
 * constructor copies them and the properties give unchecked read and write access.
 */
using System;

namespace eltavio
{
    public class OnUserCancelOrderATMFinishWork
    {
        private ValueType _eventID;
        /// <summary>
        /// order is a reference to a CManualOrder, so its status seen here reflects any later
        /// change made to that same object.
        /// </summary>
        private CManualOrder _order;
        private ValueType _atmHostID;
        private String _ATMID;

        public static string[] properties = new string[] { "eventID", "order", "atmHostID", "ATMID" };

        public OnUserCancelOrderATMFinishWork(ValueType __eventID, CManualOrder __order, ValueType __atmHostID, String __ATMID)
        {
            _eventID = __eventID;
            _order = __order;
            _atmHostID = __atmHostID;
            _ATMID = __ATMID;
        }
        public ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }
        public CManualOrder order
        {
            get { return _order; }
            set { _order = value; }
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
