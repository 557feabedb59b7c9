/*
 * Describes one TB button event: trader object and event ids, the button name, a profile name and
 * a CTBState value. It has the same member names and order as OnDOMButtonEvent and
 * OnTFCButtonEvent, but a different state type and no shared base type. All five members are set
 * by the constructor and replaced freely through the properties. The static properties array names
 * them in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Buy/Sell/Cancel etc buttons event
    /// </summary>
    public class OnTBButtonEvent
    {
        //  ==============================
        #region constructor
        public OnTBButtonEvent(System.ValueType __traderObjectID, System.ValueType __eventID, string __name, string __profileName, CTBState __state)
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
        /// <summary>
        /// Boxed System.ValueType, so unboxing needs the exact type it was stored as.
        /// </summary>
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
        private CTBState _state;
        /// <summary>
        /// Accepts whatever CTBState the constructor or setter is given, with no check before
        /// storing it.
        /// </summary>
        public CTBState state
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
