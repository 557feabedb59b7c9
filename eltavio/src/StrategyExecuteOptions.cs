/*
 * Carries the settings for running one strategy on one chart: two IDs, bars back, commission and
 * slippage, capital and interest, position-limit values, trade-size values and two calculation
 * switches. It performs no calculation itself. The constructor stores twenty arguments in
 * parameter order, and each property gets or sets one field. The static properties array lists the
 * twenty property names in that same order, filled once by the static constructor.
 */
namespace eltavio
{
    public class StrategyExecuteOptions {
        /// <summary>
        /// chartID and strategyInfoID are boxed as System.ValueType, so their numeric type is
        /// whatever the caller boxed. Unboxing needs that exact type: a boxed long 1000 read with
        /// (int) throws InvalidCastException.
        /// </summary>
        private System.ValueType _chartID;
        private System.ValueType _strategyInfoID;
        /// <summary>
        /// barsBack is stored as given; no range check keeps it positive or below any bar count.
        /// </summary>
        private System.ValueType _barsBack;
        private System.ValueType _Commission;
        private System.ValueType _Slippage;
        /// <summary>
        /// SlippageType is a plain enum, so unlike its boxed neighbours it can never be null.
        /// </summary>
        private CSGeneratorEnums.ECommissionType _SlippageType;
        /// <summary>
        /// InitCapital and InterestRate are boxed. Zero, negative and null values are all accepted
        /// and stored unchanged.
        /// </summary>
        private System.ValueType _InitCapital;
        private System.ValueType _InterestRate;
        /// <summary>
        /// EnablePositionLimit is a boxed switch. AllowEntryCount, LimitType and MaximumPerPosition
        /// are stored whatever it holds, so turning it off does not clear them.
        /// </summary>
        private System.ValueType _EnablePositionLimit;
        private System.ValueType _AllowEntryCount;
        private CSGeneratorEnums.EPositionLimitType _LimitType;
        private System.ValueType _MaximumPerPosition;
        /// <summary>
        /// TradeSizeType is stored beside FixedContracts, DollarsPerTrade, RoundDown,
        /// MinimumContracts and PercentOfEquity. Each setter touches only its own field, so
        /// changing the type leaves the other five values as they were.
        /// </summary>
        private CSGeneratorEnums.ETradeSizeType _TradeSizeType;
        private System.ValueType _FixedContracts;
        private System.ValueType _DollarsPerTrade;
        private System.ValueType _RoundDown;
        private System.ValueType _MinimumContracts;
        private System.ValueType _PercentOfEquity;
        /// <summary>
        /// The two Calc… switches are boxed. Reading one as bool needs a null test first, because
        /// (bool) on a null box throws NullReferenceException.
        /// </summary>
        private System.ValueType _CalcOpenPnLInSymbolCurrency;
        private System.ValueType _CalcRealtimeAsHistory;
        
        /// <summary>
        /// Expects its arguments in field order. Seventeen of the twenty parameters are
        /// System.ValueType, so a call that swaps two of them, such as Commission and Slippage,
        /// still compiles and stores each in the wrong field.
        /// </summary>
        public StrategyExecuteOptions(
                    System.ValueType __chartID, 
                    System.ValueType __strategyInfoID, 
                    System.ValueType __barsBack, 
                    System.ValueType __Commission, 
                    System.ValueType __Slippage, 
                    CSGeneratorEnums.ECommissionType __SlippageType, 
                    System.ValueType __InitCapital, 
                    System.ValueType __InterestRate, 
                    System.ValueType __EnablePositionLimit, 
                    System.ValueType __AllowEntryCount, 
                    CSGeneratorEnums.EPositionLimitType __LimitType, 
                    System.ValueType __MaximumPerPosition, 
                    CSGeneratorEnums.ETradeSizeType __TradeSizeType, 
                    System.ValueType __FixedContracts, 
                    System.ValueType __DollarsPerTrade, 
                    System.ValueType __RoundDown, 
                    System.ValueType __MinimumContracts, 
                    System.ValueType __PercentOfEquity, 
                    System.ValueType __CalcOpenPnLInSymbolCurrency, 
                    System.ValueType __CalcRealtimeAsHistory) {
            
            _chartID = __chartID;
            _strategyInfoID = __strategyInfoID;
            _barsBack = __barsBack;
            _Commission = __Commission;
            _Slippage = __Slippage;
            _SlippageType = __SlippageType;
            _InitCapital = __InitCapital;
            _InterestRate = __InterestRate;
            _EnablePositionLimit = __EnablePositionLimit;
            _AllowEntryCount = __AllowEntryCount;
            _LimitType = __LimitType;
            _MaximumPerPosition = __MaximumPerPosition;
            _TradeSizeType = __TradeSizeType;
            _FixedContracts = __FixedContracts;
            _DollarsPerTrade = __DollarsPerTrade;
            _RoundDown = __RoundDown;
            _MinimumContracts = __MinimumContracts;
            _PercentOfEquity = __PercentOfEquity;
            _CalcOpenPnLInSymbolCurrency = __CalcOpenPnLInSymbolCurrency;
            _CalcRealtimeAsHistory = __CalcRealtimeAsHistory;
        }
        
        /// <summary>
        /// Every property from here on reads or overwrites only its own backing field, with no
        /// events, checks or links to other fields.
        /// </summary>
        public System.ValueType chartID {
            get {
                return _chartID;
            }
            set {
                _chartID = value;
            }
        }
        
        public System.ValueType strategyInfoID {
            get {
                return _strategyInfoID;
            }
            set {
                _strategyInfoID = value;
            }
        }
        
        public System.ValueType barsBack {
            get {
                return _barsBack;
            }
            set {
                _barsBack = value;
            }
        }
        
        public System.ValueType Commission {
            get {
                return _Commission;
            }
            set {
                _Commission = value;
            }
        }
        
        public System.ValueType Slippage {
            get {
                return _Slippage;
            }
            set {
                _Slippage = value;
            }
        }
        
        public CSGeneratorEnums.ECommissionType SlippageType {
            get {
                return _SlippageType;
            }
            set {
                _SlippageType = value;
            }
        }
        
        public System.ValueType InitCapital {
            get {
                return _InitCapital;
            }
            set {
                _InitCapital = value;
            }
        }
        
        public System.ValueType InterestRate {
            get {
                return _InterestRate;
            }
            set {
                _InterestRate = value;
            }
        }
        
        public System.ValueType EnablePositionLimit {
            get {
                return _EnablePositionLimit;
            }
            set {
                _EnablePositionLimit = value;
            }
        }
        
        public System.ValueType AllowEntryCount {
            get {
                return _AllowEntryCount;
            }
            set {
                _AllowEntryCount = value;
            }
        }
        
        public CSGeneratorEnums.EPositionLimitType LimitType {
            get {
                return _LimitType;
            }
            set {
                _LimitType = value;
            }
        }
        
        public System.ValueType MaximumPerPosition {
            get {
                return _MaximumPerPosition;
            }
            set {
                _MaximumPerPosition = value;
            }
        }
        
        public CSGeneratorEnums.ETradeSizeType TradeSizeType {
            get {
                return _TradeSizeType;
            }
            set {
                _TradeSizeType = value;
            }
        }
        
        public System.ValueType FixedContracts {
            get {
                return _FixedContracts;
            }
            set {
                _FixedContracts = value;
            }
        }
        
        public System.ValueType DollarsPerTrade {
            get {
                return _DollarsPerTrade;
            }
            set {
                _DollarsPerTrade = value;
            }
        }
        
        public System.ValueType RoundDown {
            get {
                return _RoundDown;
            }
            set {
                _RoundDown = value;
            }
        }
        
        public System.ValueType MinimumContracts {
            get {
                return _MinimumContracts;
            }
            set {
                _MinimumContracts = value;
            }
        }
        
        public System.ValueType PercentOfEquity {
            get {
                return _PercentOfEquity;
            }
            set {
                _PercentOfEquity = value;
            }
        }
        
        public System.ValueType CalcOpenPnLInSymbolCurrency {
            get {
                return _CalcOpenPnLInSymbolCurrency;
            }
            set {
                _CalcOpenPnLInSymbolCurrency = value;
            }
        }
        
        public System.ValueType CalcRealtimeAsHistory {
            get {
                return _CalcRealtimeAsHistory;
            }
            set {
                _CalcRealtimeAsHistory = value;
            }
        }

        public static string[] properties;

        /// <summary>
        /// Runs once, before the type is first used. Slot i gets the name of the i-th constructor
        /// parameter; for example, properties[5] is "SlippageType" and properties[18] is
        /// "CalcOpenPnLInSymbolCurrency".
        /// </summary>
        static StrategyExecuteOptions() {
            // The size must equal the number of named properties. Adding a property without
            // growing the array makes the new assignment throw IndexOutOfRangeException, and
            // growing it without a new assignment leaves a null slot.
            properties = new string[20];

            // These locals only carry each literal into its slot. Each literal must equal its
            // property name exactly, so a rename needs the matching string changed here as well.
            string realtimeAsHistoryName, openPnLName, percentOfEquityName, minimumContractsName, roundDownName, dollarsPerTradeName, fixedContractsName, tradeSizeTypeName, maximumPerPositionName, limitTypeName, allowEntryCountName, enablePositionLimitName, interestRateName, initCapitalName, slippageTypeName, slippageName, commissionName, barsBackName, strategyInfoIDName;
            string chartIDName = "chartID";
            properties[0] = chartIDName;

            strategyInfoIDName = "strategyInfoID";
            properties[1] = strategyInfoIDName;

            barsBackName = "barsBack";
            properties[2] = barsBackName;
            
            commissionName = "Commission";
            properties[3] = commissionName;

            slippageName = "Slippage";
            properties[4] = slippageName;

            slippageTypeName = "SlippageType";
            properties[5] = slippageTypeName;

            initCapitalName = "InitCapital";
            properties[6] = initCapitalName;

            interestRateName = "InterestRate";
            properties[7] = interestRateName;

            enablePositionLimitName = "EnablePositionLimit";
            properties[8] = enablePositionLimitName;

            allowEntryCountName = "AllowEntryCount";
            properties[9] = allowEntryCountName;

            limitTypeName = "LimitType";
            properties[10] = limitTypeName;

            maximumPerPositionName = "MaximumPerPosition";
            properties[11] = maximumPerPositionName;

            tradeSizeTypeName = "TradeSizeType";
            properties[12] = tradeSizeTypeName;

            fixedContractsName = "FixedContracts";
            properties[13] = fixedContractsName;

            dollarsPerTradeName = "DollarsPerTrade";
            properties[14] = dollarsPerTradeName;

            roundDownName = "RoundDown";
            properties[15] = roundDownName;

            minimumContractsName = "MinimumContracts";
            properties[16] = minimumContractsName;

            percentOfEquityName = "PercentOfEquity";
            properties[17] = percentOfEquityName;

            openPnLName = "CalcOpenPnLInSymbolCurrency";
            properties[18] = openPnLName;

            realtimeAsHistoryName = "CalcRealtimeAsHistory";
            properties[19] = realtimeAsHistoryName;

        }
    }
}
