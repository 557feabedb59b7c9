/*
 * Gathers the settings passed with a start event for one controller and symbol context. These are
 * a command id, price scaling values, pyramiding and trade-size options, and convert and cancel
 * flags with their timeouts. They also include commission and slippage values, currency values,
 * capability flags, and four MTPA_OrdrTimeInForce settings with day counts. The constructor copies
 * fifty-two arguments into fields in declaration order, and every property is a plain get/set over
 * its field. Nothing here validates, derives or links values, so any relation between a flag and
 * its timeout is left to the code that reads them.
 */
using System;

namespace eltavio
{
    public class StartAutoTradingEvent
    {
        /// <summary>
        /// Takes fifty-two positional parameters, and most neighbours share the type ValueType. For
        /// example, passing the exit timeout in the convertEntryTimeOut slot compiles and is stored
        /// silently. Named arguments such as __slippage: keep the mapping explicit.
        /// </summary>
        public StartAutoTradingEvent (
            ValueType __cmdID, 
            ValueType __m_controller_id, 
            CATSymbolCtx __m_symbol_ctx, 
            ValueType __priceScale, 
            ValueType __bigPointValue, 
            ValueType __minMovement, 
            CSGeneratorEnums.EPyramidingOptions __pyramidingOptions, 
            ValueType __maxPyramidingPos, 
            ValueType __maxSharesPerPosition, 
            CSGeneratorEnums.ETradeSizeMode __tradeSizeMode, 
            ValueType __defaultContracts, 
            ValueType __dollarsPerTrade, 
            ValueType __roundDownTo, 
            ValueType __minShares, 
            ValueType __monitorPricesForReplace, 
            ValueType __convertEntryPricedOrders, 
            ValueType __convertEntryTimeOut, 
            ValueType __convertExitPricedOrders, 
            ValueType __convertExitTimeOut, 
            ValueType __convertPartFillEntryPricedOrders, 
            ValueType __convertPartFillEntryTimeOut, 
            ValueType __convertPartFillExitPricedOrders,
            ValueType __converPartFilltExitTimeOut,
            ValueType __getRTfromChart,
            ValueType __need_cancel_MarketOrders, 
            ValueType __CancelMarketTimeOut, 
            ValueType __optimize_send_mode,
            ValueType __comission,
            ValueType __slippage,
            ValueType __slippagePerContract,
            ValueType __calcPnLInSymbolCurrency,
            ValueType __accountCurrency,
            ValueType __symbolCurrency,
            ValueType __m_is_slippage_for_all,
            ValueType __m_disable_slippage_in_at,
            ValueType __m_is_commission_for_spec_orders,
            ValueType __IsGroupPlacingSupport,
            ValueType __IsNeedCorrectOrdersPrice,
            CSGeneratorEnums.EOrdersProcessingBasis __ReversType,
            ValueType __SupportModify,
            CSGeneratorEnums.eCurrMode __m_currency_mode,
            ValueType __TraceRealtimePeriod,
            ValueType __profileID,
            ValueType __PercentOfEquity,
            CSGeneratorEnums.MTPA_OrdrTimeInForce __market_TIF,
            CSGeneratorEnums.MTPA_OrdrTimeInForce __limit_TIF,
            CSGeneratorEnums.MTPA_OrdrTimeInForce __stop_TIF,
            CSGeneratorEnums.MTPA_OrdrTimeInForce __stop_limit_TIF,
            ValueType __market_tif_days,
            ValueType __limit_tif_days,
            ValueType __stop_tif_days,
            ValueType __stop_limit_tif_days
            )
        {
            // Each assignment mirrors one parameter. Adding a setting takes five matching edits: a
            // parameter, an assignment here, a private field, a property and an entry in
            // properties.
            _cmdID = __cmdID;
            _m_controller_id = __m_controller_id;
            // Stored without a null check; a null CATSymbolCtx is accepted and returned later by
            // m_symbol_ctx.
            _m_symbol_ctx = __m_symbol_ctx;
            _priceScale = __priceScale;
            _bigPointValue = __bigPointValue;
            _minMovement = __minMovement;
            _pyramidingOptions = __pyramidingOptions;
            _maxPyramidingPos = __maxPyramidingPos;
            _maxSharesPerPosition = __maxSharesPerPosition;
            _tradeSizeMode = __tradeSizeMode;
            _defaultContracts = __defaultContracts;
            _dollarsPerTrade = __dollarsPerTrade;
            _roundDownTo = __roundDownTo;
            _minShares = __minShares;
            _monitorPricesForReplace = __monitorPricesForReplace;
            _convertEntryPricedOrders = __convertEntryPricedOrders;
            _convertEntryTimeOut = __convertEntryTimeOut;
            _convertExitPricedOrders = __convertExitPricedOrders;
            _convertExitTimeOut = __convertExitTimeOut;
            _convertPartFillEntryPricedOrders = __convertPartFillEntryPricedOrders;
            _convertPartFillEntryTimeOut = __convertPartFillEntryTimeOut;
            _convertPartFillExitPricedOrders = __convertPartFillExitPricedOrders;
            _converPartFilltExitTimeOut = __converPartFilltExitTimeOut;
            _getRTfromChart = __getRTfromChart;
            _need_cancel_MarketOrders= __need_cancel_MarketOrders;
            _CancelMarketTimeOut = __CancelMarketTimeOut;
            _optimize_send_mode = __optimize_send_mode;
            _comission = __comission;
            _slippage = __slippage;
            _slippagePerContract = __slippagePerContract;
            _calcPnLInSymbolCurrency = __calcPnLInSymbolCurrency;
            _accountCurrency = __accountCurrency;
            _symbolCurrency = __symbolCurrency;
            _m_is_slippage_for_all = __m_is_slippage_for_all;
            _m_disable_slippage_in_at = __m_disable_slippage_in_at;
            _m_is_commission_for_spec_orders = __m_is_commission_for_spec_orders;
            _IsGroupPlacingSupport = __IsGroupPlacingSupport;
            _IsNeedCorrectOrdersPrice = __IsNeedCorrectOrdersPrice;
            _ReversType = __ReversType;
            _SupportModify = __SupportModify;
            _m_currency_mode = __m_currency_mode;
            _TraceRealtimePeriod = __TraceRealtimePeriod;
            _profileID = __profileID;
            _PercentOfEquity = __PercentOfEquity;
            _market_TIF = __market_TIF;
            _limit_TIF = __limit_TIF;
            _stop_TIF = __stop_TIF;
            _stop_limit_TIF = __stop_limit_TIF;
            _market_tif_days = __market_tif_days;
            _limit_tif_days = __limit_tif_days;
            _stop_tif_days = __stop_tif_days;
            _stop_limit_tif_days = __stop_limit_tif_days;
        }

        /// <summary>
        /// All ValueType members hold boxed structs. A cmdID boxed from an int must be read with
        /// (int), because a (long) cast on that box throws InvalidCastException.
        /// </summary>
        public ValueType cmdID
        {
            get 
            {
                return _cmdID;
            }
            set
            {
                _cmdID = value;
            }
        }

        /// <summary>
        /// Has the same name and type as the field in ATAcceptedOrdersColl and OnOrderPackCmd, but
        /// nothing in these classes checks that the values match.
        /// </summary>
        public ValueType m_controller_id
        {
            get 
            {
                return _m_controller_id;
            }
            set
            {
                _m_controller_id = value;
            }
        }

        public CATSymbolCtx m_symbol_ctx
        {
            get 
            {
                return _m_symbol_ctx;
            }
            set
            {
                _m_symbol_ctx = value;
            }
        }

        /// <summary>
        /// priceScale, bigPointValue and minMovement are three separate boxed values. No product or
        /// ratio of them is computed or cached here, so changing one later leaves the others as
        /// they were.
        /// </summary>
        public ValueType priceScale
        {
            get 
            {
                return _priceScale;
            }
            set
            {
                _priceScale = value;
            }
        }

        public ValueType bigPointValue
        {
            get 
            {
                return _bigPointValue;
            }
            set
            {
                _bigPointValue = value;
            }
        }

        public ValueType minMovement
        {
            get 
            {
                return _minMovement;
            }
            set
            {
                _minMovement = value;
            }
        }

        /// <summary>
        /// An enum stored by value; maxPyramidingPos and maxSharesPerPosition are kept no matter
        /// which member is chosen here.
        /// </summary>
        public CSGeneratorEnums.EPyramidingOptions pyramidingOptions
        {
            get 
            {
                return _pyramidingOptions;
            }
            set
            {
                _pyramidingOptions = value;
            }
        }

        /// <summary>
        /// No range check: zero or a negative count is stored as given.
        /// </summary>
        public ValueType maxPyramidingPos
        {
            get 
            {
                return _maxPyramidingPos;
            }
            set
            {
                _maxPyramidingPos = value;
            }
        }

        public ValueType maxSharesPerPosition
        {
            get 
            {
                return _maxSharesPerPosition;
            }
            set
            {
                _maxSharesPerPosition = value;
            }
        }

        /// <summary>
        /// defaultContracts, dollarsPerTrade and PercentOfEquity are all stored regardless of which
        /// tradeSizeMode member is set, so all three can hold values at once.
        /// </summary>
        public CSGeneratorEnums.ETradeSizeMode tradeSizeMode
        {
            get 
            {
                return _tradeSizeMode;
            }
            set
            {
                _tradeSizeMode = value;
            }
        }

        public ValueType defaultContracts
        {
            get 
            {
                return _defaultContracts;
            }
            set
            {
                _defaultContracts = value;
            }
        }

        public ValueType dollarsPerTrade
        {
            get 
            {
                return _dollarsPerTrade;
            }
            set
            {
                _dollarsPerTrade = value;
            }
        }

        /// <summary>
        /// roundDownTo and minShares are independent boxed numbers. A roundDownTo of 0 or a
        /// minShares larger than maxSharesPerPosition is not rejected.
        /// </summary>
        public ValueType roundDownTo
        {
            get 
            {
                return _roundDownTo;
            }
            set
            {
                _roundDownTo = value;
            }
        }

        public ValueType minShares
        {
            get 
            {
                return _minShares;
            }
            set
            {
                _minShares = value;
            }
        }

        /// <summary>
        /// Like the other flags, it is boxed rather than typed as bool. Assigning null is allowed,
        /// and a later (bool) cast on it throws NullReferenceException.
        /// </summary>
        public ValueType monitorPricesForReplace
        {
            get 
            {
                return _monitorPricesForReplace;
            }
            set
            {
                _monitorPricesForReplace = value;
            }
        }

        /// <summary>
        /// Starts four flag-and-timeout pairs: entry, exit, part-fill entry and part-fill exit.
        /// Each flag and each timeout is a separate field, so a timeout set while its flag is off
        /// is still stored.
        /// </summary>
        public ValueType convertEntryPricedOrders
        {
            get 
            {
                return _convertEntryPricedOrders;
            }
            set
            {
                _convertEntryPricedOrders = value;
            }
        }

        /// <summary>
        /// The unit of this timeout is not fixed by this class; it keeps whatever number the caller
        /// boxed.
        /// </summary>
        public ValueType convertEntryTimeOut
        {
            get 
            {
                return _convertEntryTimeOut;
            }
            set
            {
                _convertEntryTimeOut = value;
            }
        }

        public ValueType convertExitPricedOrders
        {
            get 
            {
                return _convertExitPricedOrders;
            }
            set
            {
                _convertExitPricedOrders = value;
            }
        }

        public ValueType convertExitTimeOut
        {
            get 
            {
                return _convertExitTimeOut;
            }
            set
            {
                _convertExitTimeOut = value;
            }
        }

        /// <summary>
        /// The part-fill pairs are kept apart from the plain entry and exit pairs, so both sets can
        /// be configured differently.
        /// </summary>
        public ValueType convertPartFillEntryPricedOrders
        {
            get 
            {
                return _convertPartFillEntryPricedOrders;
            }
            set
            {
                _convertPartFillEntryPricedOrders = value;
            }
        }

        public ValueType convertPartFillEntryTimeOut
        {
            get 
            {
                return _convertPartFillEntryTimeOut;
            }
            set
            {
                _convertPartFillEntryTimeOut = value;
            }
        }

        public ValueType convertPartFillExitPricedOrders
        {
            get 
            {
                return _convertPartFillExitPricedOrders;
            }
            set
            {
                _convertPartFillExitPricedOrders = value;
            }
        }

        /// <summary>
        /// The property, field, parameter and properties entry all use this exact spelling.
        /// Changing one of them without the others breaks its match with the properties list.
        /// </summary>
        public ValueType converPartFilltExitTimeOut
        {
            get 
            {
                return _converPartFilltExitTimeOut;
            }
            set
            {
                _converPartFilltExitTimeOut = value;
            }
        }

        /// <summary>
        /// Boxed like the other flags; reading it needs the same struct type the caller stored.
        /// </summary>
        public ValueType getRTfromChart
        {
            get 
            {
                return _getRTfromChart;
            }
            set
            {
                _getRTfromChart = value;
            }
        }

        /// <summary>
        /// Pairs with CancelMarketTimeOut below. The two are assigned independently, and neither
        /// setter touches the other.
        /// </summary>
        public ValueType need_cancel_MarketOrders
        {
            get 
            {
                return _need_cancel_MarketOrders;
            }
            set
            {
                _need_cancel_MarketOrders = value;
            }
        }

        public ValueType CancelMarketTimeOut
        {
            get 
            {
                return _CancelMarketTimeOut;
            }
            set
            {
                _CancelMarketTimeOut = value;
            }
        }

        /// <summary>
        /// Any boxed struct is accepted here, so an enum or int value may be stored even though the
        /// property is not typed as either.
        /// </summary>
        public ValueType optimize_send_mode
        {
            get 
            {
                return _optimize_send_mode;
            }
            set
            {
                _optimize_send_mode = value;
            }
        }

        /// <summary>
        /// comission, slippage and slippagePerContract are set independently; assigning one never
        /// changes another.
        /// </summary>
        public ValueType comission
        {
            get 
            {
                return _comission;
            }
            set
            {
                _comission = value;
            }
        }

        public ValueType slippage
        {
            get 
            {
                return _slippage;
            }
            set
            {
                _slippage = value;
            }
        }

        public ValueType slippagePerContract
        {
            get 
            {
                return _slippagePerContract;
            }
            set
            {
                _slippagePerContract = value;
            }
        }

        /// <summary>
        /// accountCurrency and symbolCurrency are ValueType, so a currency cannot be held as a
        /// string, since string is a reference type. A currency must be a boxed struct such as an
        /// int or an enum value.
        /// </summary>
        public ValueType calcPnLInSymbolCurrency
        {
            get 
            {
                return _calcPnLInSymbolCurrency;
            }
            set
            {
                _calcPnLInSymbolCurrency = value;
            }
        }

        public ValueType accountCurrency
        {
            get 
            {
                return _accountCurrency;
            }
            set
            {
                _accountCurrency = value;
            }
        }

        public ValueType symbolCurrency
        {
            get 
            {
                return _symbolCurrency;
            }
            set
            {
                _symbolCurrency = value;
            }
        }

        /// <summary>
        /// The three m_is and m_disable flags are separate boxed values; nothing here resolves a
        /// conflict between slippage being enabled for all and disabled.
        /// </summary>
        public ValueType m_is_slippage_for_all
        {
            get 
            {
                return _m_is_slippage_for_all;
            }
            set
            {
                _m_is_slippage_for_all = value;
            }
        }

        public ValueType m_disable_slippage_in_at
        {
            get 
            {
                return _m_disable_slippage_in_at;
            }
            set
            {
                _m_disable_slippage_in_at = value;
            }
        }

        public ValueType m_is_commission_for_spec_orders
        {
            get 
            {
                return _m_is_commission_for_spec_orders;
            }
            set
            {
                _m_is_commission_for_spec_orders = value;
            }
        }

        /// <summary>
        /// IsGroupPlacingSupport, IsNeedCorrectOrdersPrice and SupportModify are boxed values that
        /// may be null. A reader that unboxes them straight to bool must handle null first.
        /// </summary>
        public ValueType IsGroupPlacingSupport
        {
            get 
            {
                return _IsGroupPlacingSupport;
            }
            set
            {
                _IsGroupPlacingSupport = value;
            }
        }

        public ValueType IsNeedCorrectOrdersPrice
        {
            get 
            {
                return _IsNeedCorrectOrdersPrice;
            }
            set
            {
                _IsNeedCorrectOrdersPrice = value;
            }
        }

        /// <summary>
        /// Stored as an EOrdersProcessingBasis enum, so it cannot be null, unlike the ValueType
        /// flags around it.
        /// </summary>
        public CSGeneratorEnums.EOrdersProcessingBasis ReversType
        {
            get 
            {
                return _ReversType;
            }
            set
            {
                _ReversType = value;
            }
        }

        public ValueType SupportModify
        {
            get 
            {
                return _SupportModify;
            }
            set
            {
                _SupportModify = value;
            }
        }

        /// <summary>
        /// A value-type enum. If a field of this type were left unassigned it would hold its zero
        /// value, but the constructor assigns it every time.
        /// </summary>
        public CSGeneratorEnums.eCurrMode m_currency_mode
        {
            get 
            {
                return _m_currency_mode;
            }
            set
            {
                _m_currency_mode = value;
            }
        }

        /// <summary>
        /// No unit or range is applied here; zero or a negative period is stored as given.
        /// </summary>
        public ValueType TraceRealtimePeriod
        {
            get 
            {
                return _TraceRealtimePeriod;
            }
            set
            {
                _TraceRealtimePeriod = value;
            }
        }

        public ValueType profileID
        {
            get 
            {
                return _profileID;
            }
            set
            {
                _profileID = value;
            }
        }

        /// <summary>
        /// No range check. Values such as 150 or -5 are kept, and one boxed as the double 2.5 must
        /// be read with (double), since a (float) cast throws InvalidCastException.
        /// </summary>
        public ValueType PercentOfEquity
        {
            get 
            {
                return _PercentOfEquity;
            }
            set
            {
                _PercentOfEquity = value;
            }
        }

        /// <summary>
        /// The four MTPA_OrdrTimeInForce settings for market, limit, stop and stop-limit each pair
        /// with a days count further down. Each setting and its count are stored separately, and no
        /// days value is cleared when a setting changes.
        /// </summary>
        public CSGeneratorEnums.MTPA_OrdrTimeInForce market_TIF
        {
            get 
            {
                return _market_TIF;
            }
            set
            {
                _market_TIF = value;
            }
        }

        public CSGeneratorEnums.MTPA_OrdrTimeInForce limit_TIF
        {
            get 
            {
                return _limit_TIF;
            }
            set
            {
                _limit_TIF = value;
            }
        }

        public CSGeneratorEnums.MTPA_OrdrTimeInForce stop_TIF
        {
            get 
            {
                return _stop_TIF;
            }
            set
            {
                _stop_TIF = value;
            }
        }

        public CSGeneratorEnums.MTPA_OrdrTimeInForce stop_limit_TIF
        {
            get 
            {
                return _stop_limit_TIF;
            }
            set
            {
                _stop_limit_TIF = value;
            }
        }

        /// <summary>
        /// A boxed count with no range check, kept whatever market_TIF holds.
        /// </summary>
        public ValueType market_tif_days
        {
            get 
            {
                return _market_tif_days;
            }
            set
            {
                _market_tif_days = value;
            }
        }

        public ValueType limit_tif_days
        {
            get 
            {
                return _limit_tif_days;
            }
            set
            {
                _limit_tif_days = value;
            }
        }

        public ValueType stop_tif_days
        {
            get 
            {
                return _stop_tif_days;
            }
            set
            {
                _stop_tif_days = value;
            }
        }

        public ValueType stop_limit_tif_days
        {
            get 
            {
                return _stop_limit_tif_days;
            }
            set
            {
                _stop_limit_tif_days = value;
            }
        }


        /// <summary>
        /// The private fields follow the constructor's parameter order, which keeps each field easy
        /// to match with its assignment above.
        /// </summary>
        private ValueType _cmdID;
        private ValueType _m_controller_id;
        private CATSymbolCtx _m_symbol_ctx;
        private ValueType _priceScale;
        private ValueType _bigPointValue;
        private ValueType _minMovement;
        private CSGeneratorEnums.EPyramidingOptions _pyramidingOptions;
        private ValueType _maxPyramidingPos;
        private ValueType _maxSharesPerPosition;
        private CSGeneratorEnums.ETradeSizeMode _tradeSizeMode;
        private ValueType _defaultContracts;
        private ValueType _dollarsPerTrade;
        private ValueType _roundDownTo;
        private ValueType _minShares;
        private ValueType _monitorPricesForReplace;
        private ValueType _convertEntryPricedOrders;
        private ValueType _convertEntryTimeOut;
        private ValueType _convertExitPricedOrders;
        private ValueType _convertExitTimeOut;
        private ValueType _convertPartFillEntryPricedOrders;
        private ValueType _convertPartFillEntryTimeOut;
        private ValueType _convertPartFillExitPricedOrders;
        private ValueType _converPartFilltExitTimeOut;
        private ValueType _getRTfromChart;
        private ValueType _need_cancel_MarketOrders;
        private ValueType _CancelMarketTimeOut;
        private ValueType _optimize_send_mode;
        private ValueType _comission;
        private ValueType _slippage;
        private ValueType _slippagePerContract;
        private ValueType _calcPnLInSymbolCurrency;
        private ValueType _accountCurrency;
        private ValueType _symbolCurrency;
        private ValueType _m_is_slippage_for_all;
        private ValueType _m_disable_slippage_in_at;
        private ValueType _m_is_commission_for_spec_orders;
        private ValueType _IsGroupPlacingSupport;
        private ValueType _IsNeedCorrectOrdersPrice;
        private CSGeneratorEnums.EOrdersProcessingBasis _ReversType;
        private ValueType _SupportModify;
        private CSGeneratorEnums.eCurrMode _m_currency_mode;
        private ValueType _TraceRealtimePeriod;
        private ValueType _profileID;
        private ValueType _PercentOfEquity;
        private CSGeneratorEnums.MTPA_OrdrTimeInForce _market_TIF;
        private CSGeneratorEnums.MTPA_OrdrTimeInForce _limit_TIF;
        private CSGeneratorEnums.MTPA_OrdrTimeInForce _stop_TIF;
        private CSGeneratorEnums.MTPA_OrdrTimeInForce _stop_limit_TIF;
        private ValueType _market_tif_days;
        private ValueType _limit_tif_days;
        private ValueType _stop_tif_days;
        private ValueType _stop_limit_tif_days;
        /// <summary>
        /// Lists fifty-two names in the same order as the constructor parameters and fields. The
        /// array is static and not readonly, so one array is shared by all instances and can be
        /// edited from outside.
        /// </summary>
        static public string[] properties = new string[] {
        "cmdID",
        "m_controller_id",
        "m_symbol_ctx",
        "priceScale",
        "bigPointValue",
        "minMovement",
        "pyramidingOptions",
        "maxPyramidingPos",
        "maxSharesPerPosition",
        "tradeSizeMode",
        "defaultContracts",
        "dollarsPerTrade",
        "roundDownTo",
        "minShares",
        "monitorPricesForReplace",
        "convertEntryPricedOrders",
        "convertEntryTimeOut",
        "convertExitPricedOrders",
        "convertExitTimeOut",
        "convertPartFillEntryPricedOrders",
        "convertPartFillEntryTimeOut",
        "convertPartFillExitPricedOrders",
        "converPartFilltExitTimeOut",
        "getRTfromChart",
        "need_cancel_MarketOrders",
        "CancelMarketTimeOut",
        "optimize_send_mode",
        "comission",
        "slippage",
        "slippagePerContract",
        "calcPnLInSymbolCurrency",
        "accountCurrency",
        "symbolCurrency",
        "m_is_slippage_for_all",
        "m_disable_slippage_in_at",
        "m_is_commission_for_spec_orders",
        "IsGroupPlacingSupport",
        "IsNeedCorrectOrdersPrice",
        "ReversType",
        "SupportModify",
        "m_currency_mode",
        "TraceRealtimePeriod",
        "profileID",
        "PercentOfEquity",
        "market_TIF",
        "limit_TIF",
        "stop_TIF",
        "stop_limit_TIF",
        "market_tif_days",
        "limit_tif_days",
        "stop_tif_days",
        "stop_limit_tif_days"};
    }
}
