/*
 * Holds one snapshot of DOM values as a mutable bag: the symbol and account strings, a quantity, a
 * tif setting and date, ask, bid, average price, position and pl, and the captions for the buy,
 * sell, cancel-all, close and reverse buttons. The constructor fills every field once. Each
 * property then reads or replaces its field with no checks, so any field can be null or be changed
 * later by whoever holds the object. The static properties array lists the fifteen property names
 * in constructor order. Its strings are not checked by the compiler, so a renamed property must be
 * renamed there by hand.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// DOM state to send back after menu or button events
    /// </summary>
    public class CDOMState
    {
        //  ==============================
        #region constructor
        public CDOMState(string __symbolName, System.ValueType __quantity, string __accountName, CSGeneratorEnums.MTPA_OrdrTimeInForce __tif, System.ValueType __tifDate, System.ValueType __ask, System.ValueType __bid, System.ValueType __avgPrice, System.ValueType __position, System.ValueType __pl, string __buyTitle, string __sellTitle, string __cancelAllTitle, string __closeTitle, string __reverseTitle)
        {
            // Copies the fifteen arguments straight into their fields in parameter order with no
            // validation. Because the numeric arguments are typed System.ValueType, a caller can
            // pass any struct or null, and nothing ties, for example, ask and bid to the same
            // numeric type.
            _symbolName = __symbolName;
            _quantity = __quantity;
            _accountName = __accountName;
            _tif = __tif;
            _tifDate = __tifDate;
            _ask = __ask;
            _bid = __bid;
            _avgPrice = __avgPrice;
            _position = __position;
            _pl = __pl;
            _buyTitle = __buyTitle;
            _sellTitle = __sellTitle;
            _cancelAllTitle = __cancelAllTitle;
            _closeTitle = __closeTitle;
            _reverseTitle = __reverseTitle;
        }
        #endregion constructor
        //  ==============================
        #region property
        private string _symbolName;
        public string symbolName
        {
            get { return _symbolName; }
            set { _symbolName = value; }
        }
        //  ==============================
        private System.ValueType _quantity;
        /// <summary>
        /// Stores the value boxed. Constructing with an int 3 keeps a boxed Int32, so a reader must
        /// unbox to exactly int: a cast such as (long)quantity throws InvalidCastException, while
        /// (long)(int)quantity works.
        /// </summary>
        public System.ValueType quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        //  ==============================
        private string _accountName;
        public string accountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }
        //  ==============================
        private CSGeneratorEnums.MTPA_OrdrTimeInForce _tif;
        /// <summary>
        /// Unlike the System.ValueType members, this one has a declared type, so the compiler
        /// rejects assignments of unrelated types here.
        /// </summary>
        public CSGeneratorEnums.MTPA_OrdrTimeInForce tif
        {
            get { return _tif; }
            set { _tif = value; }
        }
        //  ==============================
        private System.ValueType _tifDate;
        /// <summary>
        /// Can hold null as well as any boxed struct, because System.ValueType is itself a
        /// reference type, so code reading it should allow for both.
        /// </summary>
        public System.ValueType tifDate
        {
            get { return _tifDate; }
            set { _tifDate = value; }
        }
        //  ==============================
        private System.ValueType _ask;
        public System.ValueType ask
        {
            get { return _ask; }
            set { _ask = value; }
        }
        //  ==============================
        private System.ValueType _bid;
        public System.ValueType bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        //  ==============================
        private System.ValueType _avgPrice;
        public System.ValueType avgPrice
        {
            get { return _avgPrice; }
            set { _avgPrice = value; }
        }
        //  ==============================
        private System.ValueType _position;
        public System.ValueType position
        {
            get { return _position; }
            set { _position = value; }
        }
        //  ==============================
        private System.ValueType _pl;
        public System.ValueType pl
        {
            get { return _pl; }
            set { _pl = value; }
        }
        //  ==============================
        private string _buyTitle;
        /// <summary>
        /// The five title properties are plain captions, each set on its own; nothing keeps them
        /// non-empty or distinct from one another.
        /// </summary>
        public string buyTitle
        {
            get { return _buyTitle; }
            set { _buyTitle = value; }
        }
        //  ==============================
        private string _sellTitle;
        public string sellTitle
        {
            get { return _sellTitle; }
            set { _sellTitle = value; }
        }
        //  ==============================
        private string _cancelAllTitle;
        public string cancelAllTitle
        {
            get { return _cancelAllTitle; }
            set { _cancelAllTitle = value; }
        }
        //  ==============================
        private string _closeTitle;
        public string closeTitle
        {
            get { return _closeTitle; }
            set { _closeTitle = value; }
        }
        //  ==============================
        private string _reverseTitle;
        public string reverseTitle
        {
            get { return _reverseTitle; }
            set { _reverseTitle = value; }
        }
        #endregion property
        //  ==============================
        #region serialization
        public static string[] properties =
            {"symbolName",
             "quantity",
             "accountName",
             "tif",
             "tifDate",
             "ask",
             "bid",
             "avgPrice",
             "position",
             "pl",
             "buyTitle",
             "sellTitle",
             "cancelAllTitle",
             "closeTitle",
             "reverseTitle"};
        #endregion serialization
    }
}
