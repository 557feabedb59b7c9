/*
 * Holds one snapshot of TFC values: symbol and account, a quantity, a tif setting and date, ask,
 * bid, average price, position and pl, followed by captions for nine buttons. Its first ten
 * members match CDOMState in name, type and order. In place of CDOMState's buy and sell titles it
 * has four titles pairing buy and sell with ask and bid, plus separate cancel-bids and cancel-asks
 * titles. The two classes share no base type, so a change to a common member has to be made in
 * both. The static properties array names all nineteen members in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// TFC state to send back after menu or button events
    /// </summary>
    public class CTFCState
    {
        //  ==============================
        #region constructor
        public CTFCState(string __symbolName, System.ValueType __quantity, string __accountName, CSGeneratorEnums.MTPA_OrdrTimeInForce __tif, System.ValueType __tifDate, System.ValueType __ask, System.ValueType __bid, System.ValueType __avgPrice, System.ValueType __position, System.ValueType __pl, string __buyAskTitle, string __sellBidTitle, string __buyBidTitle, string __sellAskTitle, string __cancelBidsTitle, string __cancelAsksTitle, string __cancelAllTitle, string __closeTitle, string __reverseTitle)
        {
            // Copies the nineteen arguments into their fields in order without checks. The ten
            // shared arguments come first, in the same positions as in CDOMState's constructor,
            // and the title strings follow, so swapping two adjacent string arguments still
            // compiles and silently mislabels the captions.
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
            _buyAskTitle = __buyAskTitle;
            _sellBidTitle = __sellBidTitle;
            _buyBidTitle = __buyBidTitle;
            _sellAskTitle = __sellAskTitle;
            _cancelBidsTitle = __cancelBidsTitle;
            _cancelAsksTitle = __cancelAsksTitle;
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
        /// Kept boxed. A double 2.5 passed in comes back as a boxed Double, so unboxing it as
        /// decimal throws InvalidCastException rather than converting; Convert.ToDecimal(quantity)
        /// converts instead.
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
        /// Declared with a concrete type, so unlike the System.ValueType members the compiler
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
        /// Accepts null or any struct. Nothing here ties it to the tif value, so a date can be
        /// present whatever tif holds.
        /// </summary>
        public System.ValueType tifDate
        {
            get { return _tifDate; }
            set { _tifDate = value; }
        }
        //  ==============================
        private System.ValueType _ask;
        /// <summary>
        /// ask and bid are stored independently, with no ordering check between them, so a snapshot
        /// may carry any pair of values the caller supplies.
        /// </summary>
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
        /// <summary>
        /// Boxed like the other numeric members, so reading it requires unboxing to the type it was
        /// stored as, or a Convert call.
        /// </summary>
        public System.ValueType pl
        {
            get { return _pl; }
            set { _pl = value; }
        }
        //  ==============================
        private string _buyAskTitle;
        /// <summary>
        /// Each of the nine title properties is a separate caption string, and the code keeps no
        /// rule between them, such as uniqueness or non-empty text.
        /// </summary>
        public string buyAskTitle
        {
            get { return _buyAskTitle; }
            set { _buyAskTitle = value; }
        }
        //  ==============================
        private string _sellBidTitle;
        public string sellBidTitle
        {
            get { return _sellBidTitle; }
            set { _sellBidTitle = value; }
        }
        //  ==============================
        private string _buyBidTitle;
        public string buyBidTitle
        {
            get { return _buyBidTitle; }
            set { _buyBidTitle = value; }
        }
        //  ==============================
        private string _sellAskTitle;
        public string sellAskTitle
        {
            get { return _sellAskTitle; }
            set { _sellAskTitle = value; }
        }
        //  ==============================
        private string _cancelBidsTitle;
        public string cancelBidsTitle
        {
            get { return _cancelBidsTitle; }
            set { _cancelBidsTitle = value; }
        }
        //  ==============================
        private string _cancelAsksTitle;
        public string cancelAsksTitle
        {
            get { return _cancelAsksTitle; }
            set { _cancelAsksTitle = value; }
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
             "buyAskTitle",
             "sellBidTitle",
             "buyBidTitle",
             "sellAskTitle",
             "cancelBidsTitle",
             "cancelAsksTitle",
             "cancelAllTitle",
             "closeTitle",
             "reverseTitle"};
        #endregion serialization
    }
}
