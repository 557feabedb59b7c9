/*
 * Describes one DOM button event: the trader object and event ids, the button name, a profile name
 * and the CDOMState snapshot that goes with it. The constructor stores all five members as given,
 * and the properties get or set them without checks. Since CDOMState is a class, state holds a
 * reference, so changes made through it are seen by every holder of that snapshot. The static
 * properties array names the members in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// DOM buttons event
    /// </summary>
    public class OnDOMButtonEvent
    {
        //  ==============================
        #region constructor
        public OnDOMButtonEvent(System.ValueType __traderObjectID, System.ValueType __eventID, string __name, string __profileName, CDOMState __state)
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
        private CDOMState _state;
        /// <summary>
        /// May be null, because neither the constructor nor the setter requires a snapshot.
        /// </summary>
        public CDOMState state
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
