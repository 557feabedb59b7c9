/*
 * Defines three records for orders. A bare order holds action, category, stop and limit prices,
 * quantity and time-in-force fields; a second order holds the same fields plus a trading context;
 * an order status pairs an id and an event id with a status enum and a delay. The two orders share
 * seven fields in the same order, and their property lists begin the same way, with tradingCtx
 * added last in the second. The constructors compute and validate nothing: each copies its
 * arguments into fields, and a static constructor fills each property list once.
 */
using System;

namespace eltavio
{
    // BDO; can be flattened and encoded to fixed sized bytes array for network transportation
    /// <summary>
    /// Use Auto trading strage code;
    /// </summary>
    public class COrder
    {
        private CSGeneratorEnums.MTPA_OrdrActn _action;
        private CSGeneratorEnums.MTPA_OrdrCtgry _category;
        /// <summary>
        /// Both prices are boxed and always stored, so an order whose category uses only one of
        /// them still carries the other; callers decide what the unused price holds.
        /// </summary>
        private ValueType _stopPrice;
        private ValueType _limitPrice;
        private ValueType _qty;
        private ValueType _tifType;
        private ValueType _tifGTDDate;

        public static string[] properties;

        static COrder()
        {
            // The seven names follow the constructor order. CMTOrder repeats them and adds
            // tradingCtx, so changing one list usually means changing both.
            properties = new string[] { "action", "category", "stopPrice", "limitPrice", "qty", "tifType", "tifGTDDate" };
        }

        public COrder(CSGeneratorEnums.MTPA_OrdrActn __action, CSGeneratorEnums.MTPA_OrdrCtgry __category, ValueType __stopPrice,
            ValueType __limitPrice, ValueType __qty, ValueType __tifType, ValueType __tifGTDDate)
        {
            _action = __action;
            _category = __category;
            _stopPrice = __stopPrice;
            _limitPrice = __limitPrice;
            _qty = __qty;
            _tifType = __tifType;
            _tifGTDDate = __tifGTDDate;
        }

        /// <summary>
        /// 订单类型枚举；
        /// </summary>
        public CSGeneratorEnums.MTPA_OrdrActn action { get { return _action; } set { _action = value; } }

        /// <summary>
        /// 订单类型枚举；
        /// </summary>
        public CSGeneratorEnums.MTPA_OrdrCtgry category { get { return _category; } set { _category = value; } }

        public ValueType stopPrice { get { return _stopPrice; } set { _stopPrice = value; } }

        public ValueType limitPrice { get { return _limitPrice; } set { _limitPrice = value; } }
        /// <summary>
        /// Quantity is boxed without a sign or range check, so zero or a negative count is stored
        /// unchanged.
        /// </summary>
        public ValueType qty { get { return _qty; } set { _qty = value; } }
        public ValueType tifType { get { return _tifType; } set { _tifType = value; } }
        public ValueType tifGTDDate { get { return _tifGTDDate; } set { _tifGTDDate = value; } }
    }

    /// <summary>
    /// BDO; can be flattened and encoded to fixed sized bytes array for network transportation
    /// Implement MTOrderStatus, and adapted every input to MoneyTime
    /// </summary>
    public class CMTOrder
    {
        private CSGeneratorEnums.MTPA_OrdrActn _action;
        private CSGeneratorEnums.MTPA_OrdrCtgry _category;
        private ValueType _stopPrice;
        private ValueType _limitPrice;
        private ValueType _qty;
        private ValueType _tifType;
        private ValueType _tifGTDDate;
        /// <summary>
        /// Held by reference, so the order sees later changes to the shared context and to its
        /// nested profile and symbol.
        /// </summary>
        private CTradingCtx _tradingCtx;

        public static string[] properties;

        static CMTOrder()
        {
            properties = new string[] { "action", "category", "stopPrice", "limitPrice", "qty", "tifType", "tifGTDDate", "tradingCtx" };
        }

        public CMTOrder(CSGeneratorEnums.MTPA_OrdrActn __action, CSGeneratorEnums.MTPA_OrdrCtgry __category, ValueType __stopPrice,
            ValueType __limitPrice, ValueType __qty, ValueType __tifType, ValueType __tifGTDDate, CTradingCtx __tradingCtx)
        {
            _action = __action;
            _category = __category;
            _stopPrice = __stopPrice;
            _limitPrice = __limitPrice;
            _qty = __qty;
            _tifType = __tifType;
            _tifGTDDate = __tifGTDDate;
            // The constructor takes the context last, matching its place at the end of the
            // property list.
            _tradingCtx = __tradingCtx;
        }

        /// <summary>
        /// 订单类型枚举；
        /// </summary>
        public CSGeneratorEnums.MTPA_OrdrActn action { get { return _action; } set { _action = value; } }

        /// <summary>
        /// 订单类型枚举；
        /// </summary>
        public CSGeneratorEnums.MTPA_OrdrCtgry category { get { return _category; } set { _category = value; } }

        public ValueType stopPrice { get { return _stopPrice; } set { _stopPrice = value; } }

        public ValueType limitPrice { get { return _limitPrice; } set { _limitPrice = value; } }
        public ValueType qty { get { return _qty; } set { _qty = value; } }
        public ValueType tifType { get { return _tifType; } set { _tifType = value; } }
        public ValueType tifGTDDate { get { return _tifGTDDate; } set { _tifGTDDate = value; } }

        /// <summary>
        /// 交易平台上下文;
        /// </summary>
        public CTradingCtx tradingCtx { get { return _tradingCtx; } set { _tradingCtx = value; } }
    }

    /// <summary>
    /// BDO; can be flattened and encoded to fixed sized bytes array for network transportation
    /// OrderStatus;
    /// </summary>
    public class TSOrderStatus
    {
        private ValueType _mcID;
        private ValueType _eventID;
        /// <summary>
        /// This is the only strongly typed field in this class; the others are boxed and accept any
        /// struct.
        /// </summary>
        private CSGeneratorEnums.OrderStatus _status;
        /// <summary>
        /// Stored as given, with no conversion or bound; a value of 250 is kept as 250, and a
        /// negative value is kept too.
        /// </summary>
        private ValueType _delay_ms;
        public static string[] properties;

        static TSOrderStatus()
        {
            // The order mirrors the constructor: mcID, eventID, status, then delay_ms.
            properties = new string[] { "mcID", "eventID", "status", "delay_ms" };
        }

        public TSOrderStatus(ValueType __mcID, ValueType __eventID, CSGeneratorEnums.OrderStatus __status, ValueType __delay_ms)
        {
            // No check ties eventID to mcID, so duplicate or zero ids are kept as passed.
            _mcID = __mcID;
            _eventID = __eventID;
            _status = __status;
            _delay_ms = __delay_ms;
        }

        /// <summary>
        /// SDK service provider backend; CMarketCross instance's memory pointer address;
        /// </summary>
        public ValueType mcID { get { return _mcID; } set { _mcID = value; } }

        /// <summary>
        /// Event ID;
        /// </summary>
        public ValueType eventID { get { return _eventID; } set { _eventID = value; } }

        /// <summary>
        /// 订单状态枚举;
        /// </summary>
        public CSGeneratorEnums.OrderStatus status { get { return _status; } set { _status = value; } }

        /// <summary>
        /// 用于检查是否超时响应;
        /// </summary>
        public ValueType delay_ms { get { return _delay_ms; } set { _delay_ms = value; } }
    }
}
