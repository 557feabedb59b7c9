/*
 * Carries one request to place a strategy by name for a symbol and account, with a command id and
 * a type value. The constructor sets all five members without checks, and each property gets or
 * sets its field directly. The static properties array names the five members in constructor
 * order. Those strings must track any rename by hand, since the compiler does not check them.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// Place an ATM strategy
    /// </summary>
    public class CPlaceATMStrategyCmd
    {
        //  ==============================
        #region constructor
        public CPlaceATMStrategyCmd(System.ValueType __cmdID, string __symbol, string __accountName, System.ValueType __type, string __name)
        {
            _cmdID = __cmdID;
            _symbol = __symbol;
            _accountName = __accountName;
            _type = __type;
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
        private System.ValueType _type;
        /// <summary>
        /// Typed System.ValueType rather than a specific type, so any struct or null is accepted;
        /// the code here gives no range for it.
        /// </summary>
        public System.ValueType type
        {
            get { return _type; }
            set { _type = value; }
        }
        //  ==============================
        private string _name;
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
             "symbol",
             "accountName",
             "type",
             "name"};
        #endregion serialization
    }
}
