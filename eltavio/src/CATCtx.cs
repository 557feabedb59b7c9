using System;

namespace eltavio
{
    // BDO; can be flattened and encoded to fixed sized bytes array for network transportation
    public class CATCtx
    {
        private CSymbol _symbol;
        private ValueType _traderID;
        private ValueType _signalNum;
        private ValueType _orderLineNum;
        /// <summary>
        /// symbol is nested first, then the three numeric ids.
        /// </summary>
        public static string[] properties;

        static CATCtx()
        {
            properties = new string[] { "symbol", "traderID", "signalNum", "orderLineNum" };
        }

        public CATCtx(CSymbol __symbol, ValueType __traderID, ValueType __signalNum, ValueType __orderLineNum)
        {
            _symbol = __symbol;
            _traderID = __traderID;
            _signalNum = __signalNum;
            _orderLineNum = __orderLineNum;
        }

        /// <summary>
        /// 交易环境配置, 系统参考;
        /// </summary>
        public CSymbol symbol { get { return _symbol; } set { _symbol = value; } }

        /// <summary>
        /// 交易商[SymbolItem]的策略(Trader, based on a strategy with symbol);
        /// </summary>
        public ValueType traderID { get { return _traderID; } set { _traderID = value; } }

        /// <summary>
        /// 信号号码是为了分辨是不是同一个信号；我们最常用的是信号Bar的时间(下面的CATRealTimeEvent的barBeginTime等于这个值)；
        /// </summary>
        public ValueType signalNum { get { return _signalNum; } set { _signalNum = value; } }

        /// <summary>
        /// Reserved; Line number of order; Power APIT; Auto Trading on Strategy;
        /// </summary>
        public ValueType orderLineNum { get { return _orderLineNum; } set { _orderLineNum = value; } }
    }
}
