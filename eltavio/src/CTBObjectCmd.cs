/*
 * Carries a command id, a dialog id and a name, set by the constructor and exposed through
 * unchecked get/set properties. The static properties array lists those three names in constructor
 * order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Buy/Sell/Cancel etc buttons command
    /// </summary>
    public class CTBObjectCmd
    {
        //  ==============================
        #region constructor
        public CTBObjectCmd(System.ValueType __cmdID, System.ValueType __dlgID, string __name)
        {
            _cmdID = __cmdID;
            _dlgID = __dlgID;
            _name = __name;
        }
        #endregion constructor
        //  ==============================
        #region property
        private System.ValueType _cmdID;
        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        //  ==============================
        private System.ValueType _dlgID;
        public System.ValueType dlgID
        {
            get { return _dlgID; }
            set { _dlgID = value; }
        }
        //  ==============================
        private string _name;
        /// <summary>
        /// The name is stored as given. Nothing here checks it against a fixed set, so an empty or
        /// unknown name passes through unchanged.
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        #endregion property
        //  ==============================
        #region serialization
        public static string[] properties =
            {"cmdID", 
             "dlgID",
             "name"};
        #endregion serialization
    }
}
