/*
 * Describes one MT Graph action event: trader object, event and type ids, a profile name, a
 * strategy id string, an object type and a price, plus the CTFCState snapshot taken with it. Its
 * first seven members match OnMTGraphActionBase in name, type and order, but the class does not
 * derive from it. The shared members are therefore declared twice and must be changed in both
 * places. The constructor sets all eight members without checks, and the static properties array
 * names them in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// MT Graph actual action
    /// </summary>
    public class OnMTGraphAction
    {
        //  ==============================
        #region constructor
        public OnMTGraphAction(System.ValueType __traderObjectID, System.ValueType __eventID, System.ValueType __typeID, string __profileName, string __strategyID, System.ValueType __objType, System.ValueType __price, CTFCState __state)
        {
            _traderObjectID = __traderObjectID;
            _eventID = __eventID;
            _typeID = __typeID;
            _profileName = __profileName;
            _strategyID = __strategyID;
            _objType = __objType;
            _price = __price;
            _state = __state;
        }
        #endregion constructor
        //  ==============================
        #region property
        //  ==============================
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
        private System.ValueType _typeID;
        public System.ValueType typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }
        //  ==============================
        private string _profileName;
        public string profileName
        {
            get { return _profileName; }
            set { _profileName = value; }
        }
        //  ==============================
        private string _strategyID;
        /// <summary>
        /// Unlike the other ids, this one is a string; null or empty text is accepted.
        /// </summary>
        public string strategyID
        {
            get { return _strategyID; }
            set { _strategyID = value; }
        }
        //  ==============================
        private System.ValueType _objType;
        public System.ValueType objType
        {
            get { return _objType; }
            set { _objType = value; }
        }
        //  ==============================
        private System.ValueType _price;
        /// <summary>
        /// Boxed; no check ties it to objType or to the ask and bid inside state.
        /// </summary>
        public System.ValueType price
        {
            get { return _price; }
            set { _price = value; }
        }
        //  ==============================
        private CTFCState _state;
        /// <summary>
        /// Holds the CTFCState passed in by reference, since CTFCState is a class, so edits made
        /// through either holder show up in both; null is allowed.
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
             "typeID",
             "profileName",
             "strategyID",
             "objType",
             "price",
             "state"};
        #endregion serialization
    }
}
