/*
 * Describes one TFC menu event: trader object and event ids, the menu item, a selected value, a
 * profile name and a CTFCState snapshot. It has the same six members in the same order as
 * OnDOMMenuEvent except for the state type, with no shared base type, so edits to one are not
 * picked up by the other. The constructor sets every member without checks. The static properties
 * array names them in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// TFC menu event
    /// </summary>
    public class OnTFCMenuEvent
    {
        //  ==============================
        #region constructor
        public OnTFCMenuEvent(System.ValueType __traderObjectID, System.ValueType __eventID, string __menuItem, System.ValueType __selected, string __profileName, CTFCState __state)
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
        /// <summary>
        /// Stored as plain text; nothing checks it against a list of known items.
        /// </summary>
        public string menuItem
        {
            get { return _menuItem; }
            set { _menuItem = value; }
        }
        //  ==============================
        private System.ValueType _selected;
        /// <summary>
        /// System.ValueType, so null or any boxed struct fits. A reader must unbox to the exact
        /// stored type, and unboxing null to a struct throws NullReferenceException.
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
        private CTFCState _state;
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
             "menuItem",
             "selected",
             "profileName",
             "state"};
        #endregion serialization
    }
}
