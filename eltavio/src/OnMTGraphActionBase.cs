/*
 * Describes the base data of an MT Graph action: trader object, event and type ids, a profile
 * name, a strategy id string, an object type and a price. It holds the same seven members, in the
 * same order, as the start of OnMTGraphAction, but without any CTFCState snapshot, and neither
 * class derives from the other. The constructor sets every member without checks, and the
 * properties read or replace them freely. The static properties array names the seven members in
 * constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// MT Graph base action
    /// </summary>
    public class OnMTGraphActionBase
    {
        //  ==============================
        #region constructor
        public OnMTGraphActionBase(System.ValueType __traderObjectID, System.ValueType __eventID, System.ValueType __typeID, string __profileName, string __strategyID, System.ValueType __objType, System.ValueType __price)
        {
            // Copies the seven arguments in order. Five of them are System.ValueType, so passing,
            // say, traderObjectID and eventID in swapped positions still compiles.
            _traderObjectID = __traderObjectID;
            _eventID = __eventID;
            _typeID = __typeID;
            _profileName = __profileName;
            _strategyID = __strategyID;
            _objType = __objType;
            _price = __price;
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
        /// <summary>
        /// typeID and objType are separate boxed values; nothing here relates one to the other or
        /// limits either to a range.
        /// </summary>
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
        public System.ValueType price
        {
            get { return _price; }
            set { _price = value; }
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
             "price"};
        #endregion serialization
    }
}
