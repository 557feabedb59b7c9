/*
 * Builds a trading context in layers. A profile holds a broker and a name; a context pairs a
 * profile with a symbol and an account name; a position wraps a context with a market position, an
 * average entry price and a value named pl. Each class fills its own static property-name list
 * once, in its static constructor. Nested objects are stored by reference, so a profile or symbol
 * shared between contexts shows later changes made through any of them.
 */
using System;

namespace eltavio
{
    // Frist step: Profile selection
    public class CProfile
    {
        private string _broker;
        private string _name;
        public static string[] properties;

        static CProfile()
        {
            properties = new string[] { "broker", "name" };
        }

        public CProfile(string __broker, string __name)
        {
            _broker = __broker;
            _name = __name;
        }

        public string broker { get { return _broker; } set { _broker = value; } }
        public string name { get { return _name; } set { _name = value; } }
    }

    // BDO; can be flattened and encoded to fixed sized bytes array for network transportation
    // Two steps: 
    // First: Profile selection ->
    // Second: Symbol selection ->
    public class CTradingCtx
    {
        private CProfile _profile;
        private CSymbol _symbol;
        private string _accountName;
        public static string[] properties;

        static CTradingCtx()
        {
            // The profile and symbol entries refer to nested objects that have their own property
            // lists; accountName is the only plain string.
            properties = new string[] { "profile", "symbol", "accountName" };
        }

        public CTradingCtx(CProfile __profile, CSymbol __symbol, string __accountName)
        {
            _profile = __profile;
            _symbol = __symbol;
            _accountName = __accountName;
        }

        /// <summary>
        /// 交易环境配置, 系统参考;
        /// </summary>
        public CProfile profile { get { return _profile; } set { _profile = value; } }

        /// <summary>
        /// 交易品种对象, 信号产生, 控制, 事件处理;
        /// </summary>
        public CSymbol symbol { get { return _symbol; } set { _symbol = value; } }

        /// <summary>
        /// 资金账号名称 (尽量避免)
        /// </summary>
        public string accountName { get { return _accountName; } set { _accountName = value; } }
    }

    // BDO; can be flattened and encoded to fixed sized bytes array for network transportation
    public class CPosition
    {
        private CTradingCtx _tradingCtx;
        private ValueType _marketPosition;
        private ValueType _avgEntryPrice;
        private ValueType _pl;
        public static string[] properties;

        static CPosition()
        {
            properties = new string[] { "tradingCtx", "marketPosition", "avgEntryPrice", "pl" };
        }

        public CPosition(CTradingCtx __tradingCtx, ValueType __marketPosition, ValueType __avgEntryPrice, ValueType __pl)
        {
            // The context is kept by reference, not copied, so setting fields on it later changes
            // what this position reports.
            _tradingCtx = __tradingCtx;
            _marketPosition = __marketPosition;
            _avgEntryPrice = __avgEntryPrice;
            _pl = __pl;
        }

        public CTradingCtx tradingCtx { get { return _tradingCtx; } set { _tradingCtx = value; } }

        /// <summary>
        /// These three values are boxed with no type checks, and nothing here keeps pl consistent
        /// with the position and the entry price.
        /// </summary>
        public ValueType marketPosition { get { return _marketPosition; } set { _marketPosition = value; } }
        public ValueType avgEntryPrice { get { return _avgEntryPrice; } set { _avgEntryPrice = value; } }
        public ValueType pl { get { return _pl; } set { _pl = value; } }
    }
}
