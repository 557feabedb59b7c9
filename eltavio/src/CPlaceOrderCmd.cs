/*
 * Carries one order request: a command id, symbol, account name and COrder, filled in by the
 * constructor and changeable through plain get/set properties with no validation. Its members and
 * name list match CPlaceATMOrderCmd member for member, yet it does not derive from or share code
 * with that class. The static properties array holds the four member names in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Place an order
    /// </summary>
    public class CPlaceOrderCmd
    {
        //  ==============================
        #region constructor
        public CPlaceOrderCmd(System.ValueType __cmdID, string __symbol, string __accountName, COrder __order)
        {
            // Assigns each argument to its field unchanged; a null symbol, account or order is
            // stored as is.
            _cmdID = __cmdID;
            _symbol = __symbol;
            _accountName = __accountName;
            _order = __order;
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
