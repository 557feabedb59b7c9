/*
 * Holds the contents of a ForexBoard confirm dialog: a command id, the symbol, the last ask and
 * bid, an action and category, stop and limit prices, and an isDlgResOK value. The constructor
 * assigns all nine members once, and the properties get or set them with no checks, so no rule
 * links the prices to the category or the action. The static properties array names the nine
 * members in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// ForexBoard Confirm event
    /// </summary>
    public class OnForexBoardConfirmDlg
    {
        //  ==============================
        #region constructor
        public OnForexBoardConfirmDlg(System.ValueType __cmdID, string __symbol, System.ValueType __lastAsk, System.ValueType __lastBid, CSGeneratorEnums.MTPA_OrdrActn __action, CSGeneratorEnums.MTPA_OrdrCtgry __category, System.ValueType __stopPrice, System.ValueType __limitPrice, System.ValueType __isDlgResOK)
        {
            // Stores each argument unchanged. Both prices are kept whatever category holds, and
            // null is accepted for every System.ValueType argument.
            _cmdID = __cmdID;
            _symbol = __symbol;
            _lastAsk = __lastAsk;
            _lastBid = __lastBid;
            _action = __action;
            _category = __category;
            _stopPrice = __stopPrice;
            _limitPrice = __limitPrice;
            _isDlgResOK = __isDlgResOK;
        }
        #endregion constructor
        //  ==============================
        #region property
        //  ==============================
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
        private System.ValueType _lastAsk;
        /// <summary>
        /// lastAsk and lastBid are independent boxed values; nothing checks that they share a type
        /// or an order.
        /// </summary>
        public System.ValueType lastAsk
        {
            get { return _lastAsk; }
            set { _lastAsk = value; }
        }
        //  ==============================
        private System.ValueType _lastBid;
        public System.ValueType lastBid
        {
            get { return _lastBid; }
            set { _lastBid = value; }
        }
        //  ==============================
        private CSGeneratorEnums.MTPA_OrdrActn _action;
        public CSGeneratorEnums.MTPA_OrdrActn action
        {
            get { return _action; }
            set { _action = value; }
        }
        //  ==============================
        private CSGeneratorEnums.MTPA_OrdrCtgry _category;
        public CSGeneratorEnums.MTPA_OrdrCtgry category
        {
            get { return _category; }
            set { _category = value; }
        }
        //  ==============================
        private System.ValueType _stopPrice;
        public System.ValueType stopPrice
        {
            get { return _stopPrice; }
            set { _stopPrice = value; }
        }
        //  ==============================
        private System.ValueType _limitPrice;
        public System.ValueType limitPrice
        {
            get { return _limitPrice; }
            set { _limitPrice = value; }
        }
        //  ==============================
        private System.ValueType _isDlgResOK;
        /// <summary>
        /// Typed System.ValueType rather than bool, so a reader must unbox it. (bool)isDlgResOK
        /// works for a boxed true, throws InvalidCastException for a boxed int 1, and throws
        /// NullReferenceException when it is null.
        /// </summary>
        public System.ValueType isDlgResOK
        {
            get { return _isDlgResOK; }
            set { _isDlgResOK = value; }
        }
        #endregion property
        //  ==============================
        #region serialization
        public static string[] properties =
            {"cmdID", 
             "symbol",
             "lastAsk",
             "lastBid",
             "action",
             "category",
             "stopPrice",
             "limitPrice",
             "isDlgResOK"};
        #endregion serialization
    }
}
