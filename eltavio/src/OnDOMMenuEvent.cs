/*
 * Describes one DOM menu event: trader object and event ids, the chosen menu item, a selected
 * value, a profile name and a CDOMState snapshot. It mirrors OnDOMButtonEvent with menuItem and
 * selected in place of name, but the two classes share no base type. All six members are set by
 * the constructor and replaced freely through the properties. The static properties array names
 * them in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// DOM menu event
    /// </summary>
    public class OnDOMMenuEvent
    {
        //  ==============================
        #region constructor
        public OnDOMMenuEvent(System.ValueType __traderObjectID, System.ValueType __eventID, string __menuItem, System.ValueType __selected, string __profileName, CDOMState __state)
        {
            _traderObjectID = __traderObjectID;
            _eventID = __eventID;
            _menuItem = __menuItem;
            _selected = __selected;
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
        private string _menuItem;
        public string menuItem
        {
            get { return _menuItem; }
            set { _menuItem = value; }
        }
        //  ==============================
        private System.ValueType _selected;
        /// <summary>
        /// Typed System.ValueType, so it can hold null or any boxed struct. A bool true passed in
        /// must be unboxed as bool, and casting it to int throws InvalidCastException.
        /// </summary>
        public System.ValueType selected
        {
            get { return _selected; }
            set { _selected = value; }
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
        /// Shares the CDOMState instance passed in rather than copying it, since CDOMState is a
        /// class.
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
             "menuItem",
             "selected",
             "profileName",
             "state"};
        #endregion serialization
    }
}
