/*
 * Describes one symbol mapping button event: trader object, event and dialog ids, the button name
 * and a profile name. Unlike the DOM, TB and TFC button events, it carries no state snapshot. The
 * constructor stores all five members as given, and the properties get or set them without checks.
 * The static properties array names them in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// symbol mapping button event
    /// </summary>
    public class OnSymbolMappingButtonEvent
    {
        //  ==============================
        #region constructor
        public OnSymbolMappingButtonEvent(System.ValueType __traderObjectID, System.ValueType __eventID, System.ValueType __dlgID, string __name, string __profileName)
        {
            _traderObjectID = __traderObjectID;
            _eventID = __eventID;
            _dlgID = __dlgID;
            _name = __name;
            _profileName = __profileName;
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
        private System.ValueType _dlgID;
        /// <summary>
        /// Boxed like the other ids, so it can hold null or any struct; it is not checked against
        /// eventID or traderObjectID.
        /// </summary>
        public System.ValueType dlgID
        {
            get { return _dlgID; }
            set { _dlgID = value; }
        }
        //  ==============================
        private string _name;
        /// <summary>
        /// Stored as given; an empty or unknown name is not rejected here.
        /// </summary>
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
        #endregion property
        //  ==============================
        #region serialization
        public static string[] properties =
            {"traderObjectID", 
             "eventID",
             "dlgID",
             "name",
             "profileName"};
        #endregion serialization
    }
}
