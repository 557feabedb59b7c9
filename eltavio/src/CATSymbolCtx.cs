namespace eltavio
{
    // BDO; can be flattened and encoded to fixed sized bytes array for network transportation
    public class CATSymbolCtx
    {
        private CSymbol _symbol;
        private string _resolution;
        /// <summary>
        /// symbol is itself a flattened object with its own properties list, so this message nests
        /// CSymbol's two fields ahead of resolution.
        /// </summary>
        public static string[] properties;

        static CATSymbolCtx()
        {
            properties = new string[] { "symbol", "resolution" };
        }

        public CATSymbolCtx(CSymbol __symbol, string __resolution)
        {
            _symbol = __symbol;
            _resolution = __resolution;
        }

        /// <summary>
        /// 交易品种对象, 信号产生, 控制, 事件处理;
        /// </summary>
        public CSymbol symbol { get { return _symbol; } set { _symbol = value; } }

        /// <summary>
        /// 交易品种的行情度量, e.g. Tick, min, day;
        /// </summary>
        public string resolution { get { return _resolution; } set { _resolution = value; } }
    }
}
