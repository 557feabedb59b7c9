/*
 * Records one ForexBoard button click as an event id, a symbol, which button was pressed and a
 * quantity. The constructor sets these four members without checks, and each property reads or
 * writes its field. The static properties array names them in constructor order.
 */
using System;

namespace eltavio
{
    /// <summary>
    /// ForexBoard button click event
    /// </summary>
    public class OnForexBoardButtonClick
    {
        //  ==============================
        #region constructor
        public OnForexBoardButtonClick(System.ValueType __eventID, string __symbol, CSGeneratorEnums.FXButton __button, System.ValueType __quantity)
        {
            _eventID = __eventID;
            _symbol = __symbol;
            _button = __button;
            _quantity = __quantity;
        }
        #endregion constructor
        //  ==============================
        #region property
        //  ==============================
        private System.ValueType _eventID;
        public System.ValueType eventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }
        //  ==============================
        private string _symbol;
        public string symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        //  ==============================
        private CSGeneratorEnums.FXButton _button;
        /// <summary>
        /// Has a declared type, so the compiler checks assignments here, unlike the boxed eventID
        /// and quantity members.
        /// </summary>
        public CSGeneratorEnums.FXButton button
        {
            get { return _button; }
            set { _button = value; }
        }
        //  ==============================
        private System.ValueType _quantity;
        /// <summary>
        /// Any struct or null can be stored. No sign or range is enforced, so zero or negative
        /// quantities pass through unchanged.
        /// </summary>
        public System.ValueType quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        #endregion property
        //  ==============================
        #region serialization
        public static string[] properties =
            {"eventID", 
             "symbol",
             "button",
             "quantity"};
        #endregion serialization
    }
}
