/*
 * Carries one request to place an order: a command id, the symbol and account names, and a COrder,
 * all set by the constructor and freely replaceable through the properties. It has the same four
 * members and name list as CPlaceOrderCmd but no shared base type, so the two classes are edited
 * separately. The static properties array names the members in constructor order as strings the
 * compiler does not check.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Place an ATM order
    /// </summary>
    public class CPlaceATMOrderCmd
    {
        //  ==============================
        #region constructor
        public CPlaceATMOrderCmd(System.ValueType __cmdID, string __symbol, string __accountName, COrder __order)
        {
            _cmdID = __cmdID;
            _symbol = __symbol;
            _accountName = __accountName;
            _order = __order;
        }
        #endregion constructor
        //  ==============================
        #region property
        private System.ValueType _cmdID;
        /// <summary>
        /// Boxed like the other System.ValueType members, so reading it back needs an unbox to the
        /// exact type it was stored as.
        /// </summary>
        public System.ValueType cmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }
        //  ==============================
        private string _symbol;
        public string symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        //  ==============================
        private string _accountName;
        public string accountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }
        //  ==============================
        private COrder _order;
        public COrder order
        {
            get { return _order; }
            set { _order = value; }
        }
        #endregion property
        //  ==============================
        #region serialization
        public static string[] properties =
            {"cmdID",
             "symbol",
             "accountName",
             "order"};
        #endregion serialization
    }
}
