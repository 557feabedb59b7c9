using System;

namespace eltavio
{
    // BDO; can be flattened and encoded to fixed sized bytes array for network transportation
    public class CDataRequest
    {
        private CSymbol _symbol;
        private ValueType _resolution;
        private ValueType _resolutionSize;
        private ValueType _startTime;
        private ValueType _finishTime;
        /// <summary>
        /// symbol nests CSymbol first; resolution here is a ValueType, not the string used in
        /// CATSymbolCtx.
        /// </summary>
        public static string[] properties;

        static CDataRequest()
        {
            // startTime and finishTime follow resolution and resolutionSize; a zero in either has
            // the special meaning given on the properties below.
            properties = new string[] { "symbol", "resolution", "resolutionSize", "startTime", "finishTime" };
        }

        public CDataRequest(CSymbol __symbol, ValueType __resolution, ValueType __resolutionSize, ValueType __startTime, ValueType __finishTime)
        {
            _symbol = __symbol;
            _resolution = __resolution;
            _resolutionSize = __resolutionSize;
            _startTime = __startTime;
            _finishTime = __finishTime;
        }

        /// <summary>
        /// 交易品种对象, 信号产生, 控制, 事件处理;
        /// </summary>
        public CSymbol symbol { get { return _symbol; } set { _symbol = value; } }
        /// <summary>
        /// K线类型, 源, 虚数; 推荐以CSGeneratorEnums.EATBarCycle为参考;
        /// </summary>
        public ValueType resolution { get { return _resolution; } set { _resolution = value; } }
        /// <summary>
        /// K线类型的多少; 源, 虚数; 推荐以CSGeneratorEnums.EATBarCycle为参考;
        /// </summary>
        public ValueType resolutionSize { get { return _resolutionSize; } set { _resolutionSize = value; } }
        /// <summary>
        /// 微秒; UTC基点是世界时北京时间1970年1月1日凌晨0点;
        /// 如果start==0, 则是从现在开始接收当前行情交易数据;
        /// </summary>
        public ValueType startTime { get { return _startTime; } set { _startTime = value; } }
        /// <summary>
        /// 微秒; UTC基点是世界时北京时间1970年1月1日凌晨0点;
        /// 如果End==0, 则是无限期的接收行情交易数据;
        /// End并不限制start的数值是否是未来的开始; 
        /// </summary>
        public ValueType finishTime { get { return _finishTime; } set { _finishTime = value; } }
    }
}
