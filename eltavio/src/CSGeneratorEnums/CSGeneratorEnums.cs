/*
 * Groups integer-backed enumerations with no logic of their own. Most are plain sequences starting
 * at 0 or 1. Several instead pack fields into bit ranges (EMCOrderType, BrokerErrorCode,
 * ConfirmType) or hold single-bit masks meant to be combined with | and tested with &
 * (EDlgAlertPropMask, EMTCommonSettings, EMTLineAttributes, ETechniquePropMask, EInsertStudyPage).
 * None carries [Flags], and some members share a value. Every value is explicit, so reordering
 * declarations changes nothing, but editing a number changes every comparison, cast or combination
 * that uses it.
 */
namespace CSGeneratorEnums
{
    public enum BarPosition
    {
        bpOpen = 0,
        bpIntrabar = 1,
        bpClose = 2
    }

    /// <summary>
    /// Values sit in separate bit ranges: 0 to 3 in the low bits, 256, 512 and 768 in bits 8 and 9,
    /// and 4096 in bit 12. The middle group is a two-bit field rather than independent flags:
    /// be_NoConnection | be_ConnectionInProgress is 256 | 512 = 768, the same number as
    /// be_ConnectionSuccess. That field reads as (code &amp; 768) &gt;&gt; 8, giving 1, 2 or 3.
    /// </summary>
    public enum BrokerErrorCode
    {
        be_Success = 0,
        be_ConnectionError = 1,
        be_ConnectionLost = 2,
        be_NoGlobal = 3,
        be_NoConnection = 256,
        be_ConnectionInProgress = 512,
        be_ConnectionSuccess = 768,
        be_SwitchATOff = 4096
    }

    /// <summary>
    /// Numbered 1 to 14 with no zero member, so default(BrokerEventType) is 0, matches no name, and
    /// Enum.IsDefined reports false for it.
    /// </summary>
    public enum BrokerEventType
    {
        btOrderState = 1,
        btChangeMarketPosition = 2,
        btMessage = 3,
        btRealTimeTick = 4,
        btMarketPositionValue = 5,
        btChangeOpenProfit = 6,
        btRealTimeTick2 = 7,
        btAccountField = 8,
        btChangeAvgEntryPrice = 9,
        btAccountsList = 10,
        btAccountFieldEx = 11,
        btChangeOpenProfit2 = 12,
        btBrokerPosition = 13,
        btRealizedPL = 14
    }

    public enum CSignalFormatContainerACTIONS
    {
        FORMAT_ACTION = 0,
        REMOVE_ACTION = 1,
        STATUS_ACTION = 2,
        ADD_ACTION = 3,
        UP_ACTION = 4,
        DOWN_ACTION = 5,
        OPEN_ACTION = 6,
        OPTIMIZE_STRATEGY = 7,
        FORMAT_STRATEGY = 8
    }

    public enum ConfirmResult
    {
        crOk = 0,
        crIgnore = 1,
        crAbort = 2,
        crAtOff = 3
    }

    /// <summary>
    /// Both values lie above bit 15 and leave the low sixteen bits clear: 65536 is 1 &lt;&lt; 16
    /// and 131072 is 2 &lt;&lt; 16. There is no zero member, so the default value is unnamed.
    /// </summary>
    public enum ConfirmType
    {
        ctNew = 65536,
        ctCancel = 131072
    }

    public enum EATActionReason
    {
        OrderPackageProcess = 0,
        CorrectError = 1,
        ReplaceToMarket = 2,
        StopAT = 3,
        ChangeMarketPositionOrder = 4,
        ClosePosition = 5,
        NewOrdersIsEmpty = 6,
        PlaceMarketOrderCmd = 7,
        ChartOrderExecuted = 8,
        TickFromBroker = 9,
        TickFromChart = 10,
        OrderForReplaceAllreadyProcessed = 11,
        OrderForReplaceNotFounded = 12,
        DTApplyInputs = 13
    }

    public enum EATMSResult
    {
        MarketPositionAsFlat = 0,
        MarketPositionFromBroker = 1,
        MarketPositionFromChart = 2,
        MarketPositionAssignedByUser = 3,
        DialogNotShownInSAModeBecauseBrokerPositionEqualChartPosition = 4,
        DialogNotShownBecauseChartPositionIsFlat = 5
    }

    /// <summary>
    /// AG_GROUPSCOUNT equals the number of members declared before it (0 and 1), so it can size an
    /// array indexed by them. A new group placed before it would need this value raised.
    /// </summary>
    public enum EAlgorithmGroup
    {
        AG_BRUTEFORCE = 0,
        AG_GENETICALGORITHMS = 1,
        AG_GROUPSCOUNT = 2
    }

    public enum EArrowDirection
    {
        EAD_Up = 0,
        EAD_Down = 1
    }

    public enum EAudioType
    {
        AT_Beep = 1,
        AT_Sound = 2,
        AT_Voice = 3
    }

    public enum EAutoTradingMode
    {
        eATM_Async = 0,
        eATM_Sync = 1
    }

    public enum EBackTestingMode
    {
        eBT_Classic = 1,
        eBT_Extended = 2
    }

    public enum EBackTestingOrderFillAssumptionMode
    {
        eBTOFA_Classic = 0,
        eBTOFA_ExceedsLimitPrice = 1
    }

    public enum EBackTestingOrderFillAssumptionTIF
    {
        eBTOFA_GTC = 0,
        eBTOFA_DAY = 1
    }

    public enum EBrakeStrategyEvent
    {
        EBSE_DeletePriceSeria = 0,
        EBSE_ReloadPriceSeria = 1,
        EBSE_PlayBack = 2,
        EBSE_PriceSeriaHistory = 3,
        EBSE_ChangeTimeZone = 4,
        EBSE_TPOEvent = 5,
        EBSE_ChangeSeriaRequest = 6,
        EBSE_DeleteChart = 7
    }

    public enum ECalcContractMode
    {
        eCCM_Default = 0,
        eCCM_Variable = 1
    }

    /// <summary>
    /// eCMShowDlg is -1, so the zero value, and therefore default(ECancelCloseATMode), is
    /// eCMNotCancelClose. Numeric comparison ranks eCMShowDlg below both other members.
    /// </summary>
    public enum ECancelCloseATMode
    {
        eCMShowDlg = -1,
        eCMNotCancelClose = 0,
        eCMCancelClose = 1
    }

    public enum EChangeCode
    {
        CC_Success = 0,
        CC_Error = 1
    }

    public enum ECloseATOnEnvironmentProblems
    {
        eCATEnv_DoNothingOnProblems = 0,
        eCATEnv_ShowDlg = 1,
        eCATEnv_NotShowDlg = 2
    }

    public enum ECommissionType
    {
        ECT_PerTrade = 1,
        ECT_PerContract = 2
    }

    public enum EDataNumber
    {
        EDN_SelfNumber = -1,
        EDN_FirstPriceSeries = 0
    }

    public enum EDataPlaybackEvents
    {
        eDPE_ConfigChanged = 1,
        eDPE_SwitchedOn = 2,
        eDPE_SwitchedOff = 3,
        eDPE_JumpToBar = 4,
        eDPE_Annimation = 5,
        eDPE_AnnimationComplete = 6
    }

    public enum EDataPlaybackState
    {
        eDPS_Preparing = 1,
        eDPS_On = 2,
        eDPS_Stoping = 3,
        eDPS_Off = 4
    }

    /// <summary>
    /// Values run from 100 to 105 rather than from zero, so 0 cast to this type is not a named
    /// status.
    /// </summary>
    public enum EDataSeriaConnectionStatus
    {
        EDSCS_Disconnected = 100,
        EDSCS_Connecting = 101,
        EDSCS_WaitingForData = 102,
        EDSCS_Connected = 103,
        EDSCS_NoData = 104,
        EDSCS_NoSymbol = 105
    }

    /// <summary>
    /// Each member except MASK_NONE is a single bit, from 1 through 256. For example,
    /// MASK_EnableAlert | MASK_EnableAudio is 1 | 4 = 5, and 5 &amp; MASK_AudioType is 0. Without
    /// [Flags], ToString on that combination prints "5" rather than the names.
    /// </summary>
    public enum EDlgAlertPropMask
    {
        MASK_NONE = 0,
        MASK_EnableAlert = 1,
        MASK_AlertType = 2,
        MASK_EnableAudio = 4,
        MASK_AudioType = 8,
        MASK_SoundFile = 16,
        MASK_SoundRepeat = 32,
        MASK_EnableVisual = 64,
        MASK_VisualTimeout = 128,
        MASK_EnableEmail = 256
    }

    public enum EDlgAlertType
    {
        DAT_OnClose = 1,
        DAT_Intrabar = 2,
        DAT_OncePerBar = 3
    }

    /// <summary>
    /// Every code is negative: -2 through -11, then -112, and -1 is not a member. A result &lt; 0
    /// test therefore separates these codes from any nonnegative result.
    /// </summary>
    public enum EDrawingErrorCode
    {
        DEC_InvalidIdentifier = -2,
        DEC_InvalidDataNumber = -3,
        DEC_InvalidArg = -4,
        DEC_SameBeginEnd = -5,
        DEC_Default = -6,
        DEC_AddError = -7,
        DEC_Pointer = -8,
        DEC_Previous = -9,
        DEC_TooManyTL = -10,
        DEC_TooManyText = -11,
        DEC_AddInOptimizeMode = -112
    }

    public enum EDrawingFindParam
    {
        DFP_CurrentTech = 1,
        DFP_OtherTechManual = 2,
        DFP_OtherMeans = 3,
        DFP_CurrentTechManual = 4,
        DFP_OtherTech = 5,
        DFP_AnyTech = 6,
        DFP_Manual = 7
    }

    public enum EDummyCPOI
    {
        eClosePostitionOrderIndex = -1,
        eAssumeInitialEntry = -2,
        eLLMarketOrder = -3,
        eLLChangeMPOrder = -4
    }

    /// <summary>
    /// Members have the same numbers, in the same order, as EPriceOrdersEmulation (0 for native
    /// through 4), so casting between the two enums maps each member to its namesake. This holds
    /// only while both keep matching values.
    /// </summary>
    public enum EEmulateOrderParam
    {
        eEORT_Native = 0,
        eEORT_BidAsk = 1,
        eEORT_Trade = 2,
        eEORT_BidAskM = 3,
        eEORT_TradeM = 4
    }

    public enum EExitStrategiesMode
    {
        FirstPositionThenOrders = 0,
        AllPosition = 1,
        AllOrders = 2
    }

    public enum EGroupContentFromHistoryOrder
    {
        None = 0,
        UserInterface = 1,
        ATEngine = 2,
        TradingServer = 3,
        TradingPlugin = 4,
        Brokerage = 5
    }

    public enum EIOGCalculationMode
    {
        eIOGCM_Disabled = 0,
        eIOGCM_LimitSame = 1,
        eIOGCM_LimitAll = 2,
        eIOGCM_AllowAll = 3,
        eIOGCM_CMP = 4
    }

    /// <summary>
    /// IOG_Default is 1, the same constant as IOG_LimitAllSignals, so the two are one value.
    /// ToString returns only one of the two names, and a switch cannot list both as case labels.
    /// The numbering is one lower than ESignalIOGSetting, so casting eSIOGS_EnableLimitSameSignal
    /// (1) gives IOG_LimitAllSignals.
    /// </summary>
    public enum EIOGType
    {
        IOG_LimitSameSignal = 0,
        IOG_LimitAllSignals = 1,
        IOG_NoLimit = 2,
        IOG_Default = 1
    }

    /// <summary>
    /// The page values are single bits 1, 2 and 4, and eISP_AllPages is their union, 1 | 2 | 4 = 7.
    /// </summary>
    public enum EInsertStudyPage
    {
        eISP_None = 0,
        eISP_Signals = 1,
        eISP_Indicators = 2,
        eISP_Addons = 4,
        eISP_AllPages = 7
    }

    /// <summary>
    /// Members are declared out of numeric order: Warning is 1 and Error is 2. Numeric comparison
    /// therefore ranks None &lt; Info &lt; Warning &lt; Error.
    /// </summary>
    public enum EMCMsgType
    {
        eMCMT_None = -1,
        eMCMT_Info = 0,
        eMCMT_Error = 2,
        eMCMT_Warning = 1
    }

    /// <summary>
    /// eMCOS_Unknown is -1, which leaves 0 for eMCOS_Filled, so default(EMCOrderState) is Filled
    /// rather than Unknown.
    /// </summary>
    public enum EMCOrderState
    {
        eMCOS_Unknown = -1,
        eMCOS_Filled = 0,
        eMCOS_Canceled = 1,
        eMCOS_Accepted = 2,
        eMCOS_Changed = 3,
        eMCOS_PartiallyFilled = 4,
        eMCOS_Rejected = 5,
        eMCOS_Test = 6
    }

    /// <summary>
    /// Packs an order description into one int, with a 4-bit field per group. Each group has a
    /// ...Mask that selects its bits and a ...LeftShiftBitsOffset that gives their position, so a
    /// field reads as (value &amp; Mask) &gt;&gt; Offset. For example, a stop buy entry is EOT_Stop
    /// | EOT_BuyEntry = 65536 | 257 = 65793, and (65793 &amp; EOT_CategoryMask) &gt;&gt; 16 = 1,
    /// the index of EOT_Stop.
    /// </summary>
    public enum EMCOrderType
    {
        /// <summary>
        /// Bits 0 to 3 (mask 15, offset 0) hold the entry/exit field: Entry is 1 and Exit is 2.
        /// </summary>
        EOT_Entry = 1,
        EOT_Exit = 2,
        EOT_EntryExitMask = 15,
        EOT_EntryExitLeftShiftBitsOffset = 0,
        /// <summary>
        /// Bits 8 to 11 (mask 3840 = 0xF00, offset 8) hold the side. Long and Short reuse the Buy
        /// and Sell numbers 256 and 512, and the LongShort mask and offset equal the BuySell ones,
        /// so ToString shows only one name from each pair.
        /// </summary>
        EOT_Buy = 256,
        EOT_Sell = 512,
        EOT_Long = 256,
        EOT_Short = 512,
        EOT_BuySellMask = 3840,
        EOT_BuySellLeftShiftBitsOffset = 8,
        EOT_LongShortMask = 3840,
        EOT_LongShortLeftShiftBitsOffset = 8,
        /// <summary>
        /// Bits 16 to 19 (mask 983040 = 0xF0000, offset 16) hold a category from 1 to 6 shifted
        /// left by 16: Stop 65536 through StopLimit 393216. EOT_Unknown fills the whole field with
        /// 15, so it equals EOT_CategoryMask and EOT_Category.
        /// </summary>
        EOT_Unknown = 983040,
        EOT_Stop = 65536,
        EOT_Limit = 131072,
        EOT_Market = 196608,
        EOT_Close = 262144,
        EOT_Range = 327680,
        EOT_StopLimit = 393216,
        EOT_CategoryMask = 983040,
        EOT_CategoryLeftShiftBitsOffset = 16,
        /// <summary>
        /// Bits 20 to 23 (mask 15728640 = 0xF00000, offset 20) hold a number from 1 to 10 shifted
        /// by 20; for example, EOT_SpecOrderExitOnClose is 3 &lt;&lt; 20 = 3145728. These are field
        /// values, not separate bits, so OR-ing two of them yields a different member.
        /// </summary>
        EOT_SpecOrderBreakEven = 1048576,
        EOT_SpecOrderDollarTrailing = 2097152,
        EOT_SpecOrderExitOnClose = 3145728,
        EOT_SpecOrderPercentTrailing = 4194304,
        EOT_SpecOrderProfitTargetStopLoss = 5242880,
        EOT_SpecOrderNetPosition = 6291456,
        EOT_SpecOrderBreakEvenPt = 7340032,
        EOT_SpecOrderTrailingStopPt = 8388608,
        EOT_SpecOrderPercentTrailingPt = 9437184,
        EOT_SpecOrderProfitTargetStopLossPt = 10485760,
        EOT_SpecOrdersMask = 15728640,
        EOT_SpecOrdersLeftShiftBitsOffset = 20,
        /// <summary>
        /// Bits 24 to 27 (mask 251658240 = 0xF000000, offset 24) hold 1 to 5 shifted by 24.
        /// EOT_ExitTypeTotal is 3 &lt;&lt; 24 = 50331648, which equals EOT_ExitTypeAll |
        /// EOT_ExitTypeFromEntry.
        /// </summary>
        EOT_ExitTypeAll = 16777216,
        EOT_ExitTypeFromEntry = 33554432,
        EOT_ExitTypeTotal = 50331648,
        EOT_ExitTypeFromEntryIndex = 67108864,
        EOT_ExitTypeTotalFromEntry = 83886080,
        EOT_ExitTypeMask = 251658240,
        EOT_ExitTypeLeftShiftBitsOffset = 24,
        /// <summary>
        /// All of bits 28 to 31 are set: 0xF0000000 read as a signed int is -268435456, so any
        /// value carrying this field is negative.
        /// </summary>
        EOT_TestOrder = -268435456,
        /// <summary>
        /// These are prebuilt side plus entry/exit combinations: BuyEntry is 256 | 1 = 257 and
        /// SellExit is 512 | 2 = 514. The Long/Short versions repeat the same numbers.
        /// </summary>
        EOT_BuyEntry = 257,
        EOT_BuyExit = 258,
        EOT_SellEntry = 513,
        EOT_SellExit = 514,
        EOT_LongEntry = 257,
        EOT_LongExit = 258,
        EOT_ShortEntry = 513,
        EOT_ShortExit = 514,
        /// <summary>
        /// EOT_TypeMask, 3855 (0xF0F), is EntryExitMask | BuySellMask, so value &amp; 3855 keeps
        /// exactly those two fields. For example, 65793 &amp; 3855 = 257, which is EOT_BuyEntry.
        /// </summary>
        EOT_TypeMask = 3855,
        EOT_Category = 983040
    }

    /// <summary>
    /// Both members are 4096, so EMTAOaPS_All selects only the connecting-line bit.
    /// </summary>
    public enum EMTAOaPSettings
    {
        EMTAOaPS_ConnectingLineLength = 4096,
        EMTAOaPS_All = 4096
    }

    /// <summary>
    /// Settings are single bits from 1 to 512, apart from two unions. eMTCS_NoneModifySTLOffset is
    /// 160 = 128 | 32 (ShowBidAsk | StopLimitOffset). eMTCS_All is 4095 = 0xFFF, the low twelve
    /// bits, which cover every single-bit member here.
    /// </summary>
    public enum EMTCommonSettings
    {
        eMTCS_OrderConfirmation = 1,
        eMTCS_ShowOpenPositions = 2,
        eMTCS_ShowHistoricalOrders = 4,
        eMTCS_ShowActiveOrders = 8,
        eMTCS_ShowTradeBarPanel = 16,
        eMTCS_StopLimitOffset = 32,
        eMTCS_PnLDisplayUnit = 64,
        eMTCS_ShowBidAsk = 128,
        eMTCS_NoneModifySTLOffset = 160,
        eMTCS_ShowFullModeTradeBar = 256,
        eMTCS_AutoDetectOffsets = 512,
        eMTCS_All = 4095
    }

    public enum EMTGraphActions
    {
        eAct_Close = 0,
        eAct_ChangePrice = 1,
        eAct_ChangeQuantity = 2,
        eAct_ReversePosition = 3,
        eAct_Format = 4,
        eAct_ChangePLView = 5,
        eAct_AttachATM = 6,
        eAct_AttachATM2Pos = 7
    }

    public enum EMTGraphObjectType
    {
        eActObj_None = 0,
        eActObj_Order = 1,
        eActObj_Position = 2,
        eActObj_PriceLevel = 3
    }

    /// <summary>
    /// Two groups use the same three bits. Color, Style and Width are 1, 2 and 4, with eMTLS_All =
    /// 7. The FG_ variants are those values shifted left by 4 (16, 32, 64), with eMTLS_FG_All =
    /// 112, so x &amp; 7 and x &amp; 112 test the groups separately.
    /// </summary>
    public enum EMTLineAttributes
    {
        eMTLS_Color = 1,
        eMTLS_Style = 2,
        eMTLS_Width = 4,
        eMTLS_All = 7,
        eMTLS_FG_Color = 16,
        eMTLS_FG_Style = 32,
        eMTLS_FG_Width = 64,
        eMTLS_FG_All = 112
    }

    public enum EMarketPosSyncDlgShowMode
    {
        eMPSDSM_ShowDlg = 0,
        eMPSDSM_DontShowDlg_UseFlat = 1,
        eMPSDSM_DontShowDlg_UseChartMP = 2,
        eMPSDSM_ShowDlgAlways = 3,
        eMPSDSM_DontShowDlg_GetBrokerMP = 4,
        eMPSDSM_DontShowDlg_DynamicTradingAssignLast = 5
    }

    public enum EMarketPositionCtx
    {
        eMPC_BarOpen = 0,
        eMPC_OrderFilled = 1
    }

    public enum ENotificationSender
    {
        nsHorizLine = 0
    }

    public enum EOCOGroupType
    {
        eOCOGT_None = 0,
        eOCOGT_CancelOthers = 1,
        eOCOGT_ReduceSize = 2
    }

    public enum EOptimizeStatus
    {
        OS_STARTED = 0,
        OS_INITIALIZED = 1,
        OS_SUCCESSED = 2,
        OS_FAILED = 3,
        OS_ABORTED = 4
    }

    /// <summary>
    /// Numbers do not follow declaration order (Sent 5, PreSubmitted 0, PreChanged 8,
    /// PartiallyFilled 7), and they skip 9 and 10 before eOS_Test = 11. As a result,
    /// default(EOrderStates) is eOS_PreSubmitted.
    /// </summary>
    public enum EOrderStates
    {
        eOS_Sent = 5,
        eOS_PreSubmitted = 0,
        eOS_Submitted = 1,
        eOS_PreCancelled = 6,
        eOS_Cancelled = 2,
        eOS_Filled = 3,
        eOS_Rejected = 4,
        eOS_PreChanged = 8,
        eOS_PartiallyFilled = 7,
        eOS_Test = 11
    }

    public enum EOrdersPackType
    {
        eOPT_Market = 0,
        eOPT_Priced = 1,
        eOPT_Directly = 2
    }

    public enum EOrdersProcessingBasis
    {
        eOPB_PerPositionBasis = 0,
        eOPB_PerTradeBasis = 1
    }

    public enum EPnLUnit
    {
        ePnLU_Points = 0,
        ePnLU_Percents = 1,
        ePnLU_Currency = 2
    }

    public enum EPopupWindowIcon
    {
        ePWI_Default = 0,
        ePWI_Error = 1,
        ePWI_Warning = 2,
        ePWI_Question = 3,
        ePWI_Information = 4
    }

    public enum EPositionLimitType
    {
        ELT_DifferentOrder = 1,
        ELT_TheOrder = 2
    }

    public enum EPriceOrdersEmulation
    {
        Native = 0,
        EmulateBidAsk = 1,
        EmulateTrade = 2,
        EmulateBidAskM = 3,
        EmulatetradeM = 4
    }

    public enum EPyramidingOptions
    {
        eNoPyramiding = 0,
        eAllowDifferent = 1,
        eAllowSame = 2
    }

    public enum ERemoveConfirmationDlgResults
    {
        eConfirmed = 0,
        eNotConfirmed = 1
    }

    public enum EResolveCode
    {
        RC_ResolveSuccess = 0,
        RC_ResolveError = 1,
        RC_ResolveInProgress = 2,
        RC_ResolveErrorLengthError = 3
    }

    public enum EResolveResult
    {
        eResolveInProgress = 0,
        eResolveSuccFinished = 1,
        eResolveBarsBack = 2,
        eResolveDataStreamGuard = 3,
        eResolveError = 4,
        eResolveException = 5,
        eResolveIgnore = 6,
        eResolveRecalculate = 7,
        eResolveNotEnoughtSeriesLength = 8,
        eResolveRepeateCalc = 9,
        eResolveWaitForAnotherData = 10,
        eResolveSwitchOffExtendedMode = 11,
        eResolveRecalcEvnt = 12
    }

    public enum ESignalIOGSetting
    {
        eSIOGS_Disable = 0,
        eSIOGS_EnableLimitSameSignal = 1,
        eSIOGS_EnableLimitAllSignals = 2,
        eSIOGS_EnableNoLimit = 3
    }

    public enum EStudyEvents
    {
        ESE_CalculateSuccess = 0,
        ESE_CalculateError = 1,
        ESE_QueryForVerify = 2,
        ESE_VerifySuccess = 3,
        ESE_VerifyError = 4,
        ESE_CalculateErrorLengthError = 5,
        ESE_ChangeStyle = 6
    }

    public enum ETIFCategoryOrder
    {
        eTCO_Market = 1,
        eTCO_Stop = 2,
        eTCO_Limit = 3,
        eTCO_StopLimit = 4
    }

    public enum ETM_ATMStrategyType
    {
        ATMStrategyStop = 0,
        ATMStrategyLimit = 1,
        ATMStrategyStopLimit = 2,
        ATMStrategyBreakOut = 3,
        ATMStrategyFade = 4,
        ATMStrategyBOutFadeLong = 5,
        ATMStrategyBOutFadeShort = 6,
        ATMStrategyBrackets = 7,
        ATMStrategyBreakEven = 8,
        ATMStrategyTrailingStop = 9,
        ATMStrategyStopLoss = 10,
        ATMStrategyProfitTarget = 11,
        ATMStrategyMASTER = 12,
        ATMExistingOrderExecutor = 13,
        ATMPlaceOrderExecutor = 14,
        ATMPlaceStopOrderExecutor = 15,
        ATMPlaceLimitOrderExecutor = 16,
        ATMStrategyStopLimitExecutor = 17
    }

    /// <summary>
    /// These are single-bit property masks from 1 through 64; for example, MASK_BaseSeries |
    /// MASK_UpdateOnEveryTick is 1 | 4 = 5, and MASK_NONE (0) selects nothing.
    /// </summary>
    public enum ETechniquePropMask
    {
        MASK_NONE = 0,
        MASK_BaseSeries = 1,
        MASK_BarRef = 2,
        MASK_UpdateOnEveryTick = 4,
        MASK_CalcRealTimeAsHistory = 8,
        MASK_SkipIdenticalTicks = 16,
        MASK_GordonLamCalc = 32,
        MASK_UseFreshSnapOnAdditionalDS = 64
    }

    /// <summary>
    /// Left and Top share 0, and Right and Bottom share 1, so the number alone does not tell
    /// horizontal from vertical, and ToString of 0 or 1 shows only one name of the pair. Centred,
    /// 2, serves both axes.
    /// </summary>
    public enum ETextAlignType
    {
        DTA_Left = 0,
        DTA_Top = 0,
        DTA_Right = 1,
        DTA_Bottom = 1,
        DTA_Centred = 2
    }

    public enum ETradeSizeMode
    {
        eFixedShares = 0,
        eDollarsPerTrade = 1,
        ePercentOfEquity = 2
    }

    /// <summary>
    /// Numbered 1 to 3 where ETradeSizeMode uses 0 to 2. A direct cast of eDollarsPerTrade (1)
    /// therefore gives ETST_FixedContracts (1), while adding 1 gives ETST_DollarPerTrade.
    /// </summary>
    public enum ETradeSizeType
    {
        ETST_FixedContracts = 1,
        ETST_DollarPerTrade = 2,
        ETST_PercentOfEquity = 3
    }

    public enum EUIElementType
    {
        eUIMenu = 0,
        eUIContextMenu = 1,
        eUIToolBar = 2,
        eUIHotKey = 3,
        UElementType_Menu = 4,
        UElementType_Tool = 5
    }

    public enum EnumOptimizationTimeType
    {
        eOptTimeElapsed = 0,
        eOptTimeRemaining = 1
    }

    public enum FXButton
    {
        fxBuyAsk = 0,
        fxSellBid = 1,
        fxBuyBid = 2,
        fxSellAsk = 3,
        fxCancelBids = 4,
        fxCancelAsks = 5,
        fxCancelAll = 6,
        fxClose = 7,
        fxReverse = 8
    }

    public enum MTPA_OrdrActn
    {
        MTPA_OA_Buy = 0,
        MTPA_OA_Sell = 1,
        MTPA_OA_SellShort = 2,
        MTPA_OA_BuyToCover = 3
    }

    public enum MTPA_OrdrCtgry
    {
        MTPA_OC_Market = 0,
        MTPA_OC_Limit = 1,
        MTPA_OC_Stop = 2,
        MTPA_OC_StopLimit = 3
    }

    public enum MTPA_OrdrTimeInForce
    {
        MTPA_TIF_Day = 0,
        MTPA_TIF_GTC = 1,
        MTPA_TIF_GTD = 2,
        MTPA_TIF_IOC = 3,
        MTPA_TIF_FOK = 4
    }

    public enum MTPA_OrdrType
    {
        MTPA_OT_Entry = 0,
        MTPA_OT_Exit = 1
    }

    /// <summary>
    /// Numbering differs across the status enums. Filled is 3 here and in OrderStatus and
    /// EOrderStates, but 0 in EMCOrderState. Cancelled is 4 here but 2 in EOrderStates. Casts
    /// between these enums therefore do not preserve names.
    /// </summary>
    public enum MTPA_OrdrsStatus
    {
        MTPA_OS_Sent = 0,
        MTPA_OS_Accepted = 1,
        MTPA_OS_PartiallyFilled = 2,
        MTPA_OS_Filled = 3,
        MTPA_OS_Cancelled = 4,
        MTPA_OS_Rejected = 5,
        MTPA_OS_Changed = 6
    }

    public enum MTPA_RTPriceType
    {
        MTPA_RTP_Last = 0,
        MTPA_RTP_Bid = 1,
        MTPA_RTP_Ask = 2
    }

    public enum ManageProfilesButtonID
    {
        mpbNew = 0,
        mpbEdit = 1,
        mpbDelete = 2,
        mpbClose = 3
    }

    public enum OrderStatus
    {
        osNew = 0,
        osSent = 1,
        osAccepted = 2,
        osFilled = 3,
        osCancelled = 4,
        osRejected = 5
    }

    public enum SpecOrderMode
    {
        somNone = 0,
        somStopLoss = 1,
        somProfitTarget = 2
    }

    /// <summary>
    /// acNotAuthorized is 0, so default(eAuthorizeCodes) is the not-authorized member.
    /// </summary>
    public enum eAuthorizeCodes
    {
        acNotAuthorized = 0,
        acAuthorized = 1,
        acExpired = 2
    }

    public enum eCurrMode
    {
        ecmSymbolCurrency = 0,
        ecmAccountCurrency = 1
    }

    public enum eOffsetMode
    {
        eomPrice = 0,
        eomPercent = 1
    }

    public enum eOffsetType
    {
        eotPoints = 0,
        eotTicks = 1
    }

    public enum eViewTypes
    {
        evtChart = 0,
        evtScanner = 1,
        evtDOM = 2
    }

    public enum tagTSCATEGORIES
    {
        cFuture = 0,
        cFutureOption = 1,
        cStock = 2,
        cStockOption = 3,
        cIndex = 4,
        cCurrencyOption = 5,
        cMutualFund = 6,
        cMoneyMarketFund = 7,
        cIndexOption = 8,
        cCash = 9,
        cBond = 10,
        cSpread = 11,
        cForex = 12
    }

    /// <summary>
    /// USD is 0, so default(tagTSCURRENCY) is USD, and an unassigned field of this type reads as
    /// that currency.
    /// </summary>
    public enum tagTSCURRENCY
    {
        USD = 0,
        EUR = 1,
        GBP = 2,
        JPY = 3,
        CHF = 4,
        CAD = 5,
        AUD = 6
    }
}
