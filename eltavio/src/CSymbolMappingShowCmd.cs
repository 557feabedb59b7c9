/*
 * Pairs a command id with a dialog id, both boxed as System.ValueType, set once by the constructor
 * and replaceable through the properties. The static properties array names the two members in
 * constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Symbol mapping show command
    /// </summary>
    public class CSymbolMappingShowCmd
    {
        //  ==============================
        #region constructor
        public CSymbolMappingShowCmd(System.ValueType __cmdID, System.ValueType __dlgID)
        {
            _cmdID = __cmdID;
            _dlgID = __dlgID;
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
        /// <summary>
        /// No link to cmdID is enforced; either id can be null or any struct type.
        /// </summary>
        public System.ValueType dlgID
        {
            get { return _dlgID; }
            set { _dlgID = value; }
        }
        #endregion property
        //  ==============================
        #region serialization
        public static string[] properties =
            {"cmdID", 
             "dlgID"};
        #endregion serialization
    }
}
