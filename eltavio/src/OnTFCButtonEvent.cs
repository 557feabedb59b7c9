/*
 * Describes one TFC button event: trader object and event ids, the button name, a profile name and
 * the CTFCState snapshot taken with it. It matches OnDOMButtonEvent member for member except that
 * state is a CTFCState, and the two share no base type. The constructor assigns all five members
 * unchecked, and the static properties array names them in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// TFC buttons event
    /// </summary>
    public class OnTFCButtonEvent
    {
        //  ==============================
        #region constructor
        public OnTFCButtonEvent(System.ValueType __traderObjectID, System.ValueType __eventID, string __name, string __profileName, CTFCState __state)
        {
            _traderObjectID = __traderObjectID;
            _eventID = __eventID;
            _name = __name;
            _profileName = __profileName;
            _state = __state;
        }
        #endregion constructor
        //  ==============================
        #region property
        private System.ValueType _traderObjectID;
        public System.ValueType traderObjectID
        {
            get { return _traderObjectID; }
            set { _traderObjectID = value; }
        }
        //  ==============================
        private System.ValueType _eventID;
        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }
        //  ==============================
        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        //  ==============================
        private string _profileName;
        public string profileName
        {
            get { return _profileName; }
            set { _profileName = value; }
        }
        //  ==============================
        private CTFCState _state;
        /// <summary>
        /// Keeps a reference to the CTFCState passed in, since CTFCState is a class, so later
        /// changes to that snapshot are visible here; null is accepted.
        /// </summary>
        public CTFCState state
        {
            get { return _state; }
            set { _state = value; }
        }
        #endregion property
        //  ==============================
        #region serialization
        public static string[] properties =
            {"traderObjectID", 
             "eventID",
             "name",
             "profileName",
             "state"};
        #endregion serialization
    }
}
