/*
 * Defines a flat set of message classes, one per command or event, and each one only carries data.
 * A constructor copies its arguments into private fields in order, and a get/set property exposes
 * each field unchanged. No class calls another, validates a value or shares state beyond its own
 * static name list. Each class also has a public static properties array holding its property
 * names, spelled as declared and in constructor-parameter order, so any code that pairs names with
 * values by position depends on that order. Most fields are typed System.ValueType and hold any
 * boxed struct or null; the rest are strings or CSGeneratorEnums types.
 */
using System;

namespace eltavio
{
  /// <summary>
  /// Carries the data for a popup alert: a command id, an icon choice, an enable flag, a time-out
  /// and the text. There is no parameterless constructor, so all five values must be supplied,
  /// though the ValueType and string members may still be null because nothing is checked.
  /// </summary>
  public class ProcessVisualAlert {
    /// <summary>
    /// Declared as System.ValueType, so any struct can be stored here in boxed form, and null is
    /// allowed. Readers must unbox to the exact stored type: if the caller passed the int 42,
    /// (int)cmdID yields 42, while (long)cmdID throws InvalidCastException.
    /// </summary>
    private System.ValueType _cmdID;
    /// <summary>
    /// Unlike its ValueType neighbours, this field is typed, so the compiler enforces
    /// CSGeneratorEnums.EPopupWindowIcon and readers get it back without a cast.
    /// </summary>
    private CSGeneratorEnums.EPopupWindowIcon _iconType;
    /// <summary>
    /// Boxed like cmdID. The caller alone decides whether a bool, an int or another struct is
    /// stored, so reader and writer must agree on the runtime type.
    /// </summary>
    private System.ValueType _enabledVisual;
    /// <summary>
    /// No unit or range is applied. A boxed value such as 5000 is stored and returned exactly as
    /// passed, and its meaning is left to whoever reads it.
    /// </summary>
    private System.ValueType _timeOut;
    private System.String _message;
    /// <summary>
    /// The array is static, so one copy is shared by every ProcessVisualAlert. Adding, removing or
    /// reordering a property means updating this list too, to keep names and constructor order in
    /// step.
    /// </summary>
    public static System.String[] properties = { "cmdID", "iconType", "enabledVisual", "timeOut", "message" };
    /// <summary>
    /// Assigns each argument to its field with no validation, conversion or defaulting. A null
    /// ValueType or string argument is stored as null and only surfaces when a reader unboxes or
    /// dereferences it.
    /// </summary>
    public ProcessVisualAlert(System.ValueType __cmdID, CSGeneratorEnums.EPopupWindowIcon __iconType, System.ValueType __enabledVisual, System.ValueType __timeOut, System.String __message)
    {            
      _cmdID = __cmdID;
      _iconType = __iconType;
      _enabledVisual = __enabledVisual;
      _timeOut = __timeOut;
      _message = __message;
    }
    /// <summary>
    /// Each property is a plain pass-through: the getter returns the stored object and the setter
    /// replaces it. There is no change notification, so later readers see only the latest
    /// assignment.
    /// </summary>
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
    public CSGeneratorEnums.EPopupWindowIcon iconType{
      get{
        return _iconType;
      }
      set {
        _iconType = value;
      }
    }
    /// <summary>
    /// Can be reassigned to a different struct type after construction, for example from a boxed
    /// bool to a boxed int. Nothing keeps the runtime type stable between writes.
    /// </summary>
    public System.ValueType enabledVisual{
      get{
        return _enabledVisual;
      }
      set {
        _enabledVisual = value;
      }
    }
    public System.ValueType timeOut{
      get{
        return _timeOut;
      }
      set {
        _timeOut = value;
      }
    }
    /// <summary>
    /// Returns null when null was passed to the constructor or setter; no empty string is
    /// substituted.
    /// </summary>
    public System.String message{
      get{
        return _message;
      }
      set {
        _message = value;
      }
    }
  };
  /// <summary>
  /// Carries a command id plus five more values: a process id, a source id, a message type, a count
  /// and the text. The constructor takes them in exactly that order.
  /// </summary>
  public class ProcessFSOAlert {
    private System.ValueType _cmdID;
    private System.ValueType _processID;
    private System.String _sourceID;
    private System.String _FSOMsgType;
    /// <summary>
    /// A boxed number whose type is fixed by the caller. Storing the int 3 means (int)count returns
    /// 3, but (long)count throws InvalidCastException, because unboxing needs the exact type.
    /// </summary>
    private System.ValueType _count;
    private System.String _msg;
    /// <summary>
    /// Six names, matching the six properties and the constructor order cmdID, processID, sourceID,
    /// FSOMsgType, count, msg.
    /// </summary>
    public static System.String[] properties = { "cmdID", "processID", "sourceID", "FSOMsgType", "count", "msg" };
    /// <summary>
    /// Stores all six arguments unchanged. Three of the parameters are strings, so swapping any two
    /// of sourceID, FSOMsgType and msg at a call site still compiles and stores the text under the
    /// wrong member.
    /// </summary>
    public ProcessFSOAlert(System.ValueType __cmdID, System.ValueType __processID, System.String __sourceID, System.String __FSOMsgType, System.ValueType __count, System.String __msg)
    {            
      _cmdID = __cmdID;
      _processID = __processID;
      _sourceID = __sourceID;
      _FSOMsgType = __FSOMsgType;
      _count = __count;
      _msg = __msg;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
    public System.ValueType processID{
      get{
        return _processID;
      }
      set {
        _processID = value;
      }
    }
    public System.String sourceID{
      get{
        return _sourceID;
      }
      set {
        _sourceID = value;
      }
    }
    /// <summary>
    /// Held as a free string; no list of allowed values is checked, so any text, including empty or
    /// null, is accepted.
    /// </summary>
    public System.String FSOMsgType{
      get{
        return _FSOMsgType;
      }
      set {
        _FSOMsgType = value;
      }
    }
    public System.ValueType count{
      get{
        return _count;
      }
      set {
        _count = value;
      }
    }
    public System.String msg{
      get{
        return _msg;
      }
      set {
        _msg = value;
      }
    }
  };
  /// <summary>
  /// Pairs a command id with a result value, both boxed. The class holds no reference to a
  /// ProcessFSOAlert, so any matching of the two by cmdID is left to the code that uses them.
  /// </summary>
  public class ProcessFSOAlertResult {
    private System.ValueType _cmdID;
    /// <summary>
    /// Stores any boxed struct or null; code reading it must know the runtime type it was written
    /// with.
    /// </summary>
    private System.ValueType _result;
    public static System.String[] properties = { "cmdID", "result" };
    public ProcessFSOAlertResult(System.ValueType __cmdID, System.ValueType __result)
    {            
      _cmdID = __cmdID;
      _result = __result;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
    public System.ValueType result{
      get{
        return _result;
      }
      set {
        _result = value;
      }
    }
  };
  /// <summary>
  /// Follows the single-member pattern repeated by many classes below: one boxed cmdID, a one-entry
  /// properties array and a constructor that requires the id.
  /// </summary>
  public class OnATCErrorMessage {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public OnATCErrorMessage(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class StopTradingPlugin {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public StopTradingPlugin(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  /// <summary>
  /// Uses an eventID member instead of cmdID, and its properties entry follows suit. Code looking
  /// up names must use "eventID" for this class and the other event-style classes.
  /// </summary>
  public class OnATCError {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public OnATCError(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class DoConnectProfilesOnStartMC {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public DoConnectProfilesOnStartMC(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class OnCloseTradeBarEvent {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public OnCloseTradeBarEvent(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class ShowConfirmConnectDlg {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public ShowConfirmConnectDlg(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class ShowDisconnectWarningDlg {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public ShowDisconnectWarningDlg(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class ConnectProfileCmd {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public ConnectProfileCmd(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  /// <summary>
  /// Holds an event id plus hres, both boxed and set through the constructor in the order eventID,
  /// hres, or later through the setters.
  /// </summary>
  public class OnStudyServerPingFail {
    private System.ValueType _eventID;
    /// <summary>
    /// Stored as given with no interpretation. Because it is boxed, reading it as a number requires
    /// unboxing to the type the writer used.
    /// </summary>
    private System.ValueType _hres;
    public static System.String[] properties = { "eventID", "hres" };
    public OnStudyServerPingFail(System.ValueType __eventID, System.ValueType __hres)
    {            
      _eventID = __eventID;
      _hres = __hres;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
    public System.ValueType hres{
      get{
        return _hres;
      }
      set {
        _hres = value;
      }
    }
  };
  public class OnUICheckFailed {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public OnUICheckFailed(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class OnMCStandardLimitationMsg {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public OnMCStandardLimitationMsg(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class RaiseUserAlert {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public RaiseUserAlert(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class OnOptimizationError {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public OnOptimizationError(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class UserRaiseRuntimeErrror {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public UserRaiseRuntimeErrror(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  /// <summary>
  /// Pairs a boxed event id with a resolveResult of type CSGeneratorEnums.EResolveResult, which
  /// readers get back without a cast.
  /// </summary>
  public class OnResolveException {
    private System.ValueType _eventID;
    private CSGeneratorEnums.EResolveResult _resolveResult;
    public static System.String[] properties = { "eventID", "resolveResult" };
    public OnResolveException(System.ValueType __eventID, CSGeneratorEnums.EResolveResult __resolveResult)
    {            
      _eventID = __eventID;
      _resolveResult = __resolveResult;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
    public CSGeneratorEnums.EResolveResult resolveResult{
      get{
        return _resolveResult;
      }
      set {
        _resolveResult = value;
      }
    }
  };
  /// <summary>
  /// Carries five values for one event: a boxed event id and time-out, two strings for the symbol
  /// information and strategy name, and a boxed needStopAT value, all passed in that order.
  /// </summary>
  public class OnStrategyCalcDelay {
    private System.ValueType _eventID;
    private System.ValueType _timeOut;
    private System.String _symbInfo;
    private System.String _strategyName;
    /// <summary>
    /// The class does not fix whether a bool or a number is stored here, so readers must unbox to
    /// whatever type the writer chose.
    /// </summary>
    private System.ValueType _needStopAT;
    /// <summary>
    /// Five names in constructor order. The timeOut here is a separate member from
    /// ProcessVisualAlert.timeOut despite the shared name, because each class owns its own fields
    /// and list.
    /// </summary>
    public static System.String[] properties = { "eventID", "timeOut", "symbInfo", "strategyName", "needStopAT" };
    public OnStrategyCalcDelay(System.ValueType __eventID, System.ValueType __timeOut, System.String __symbInfo, System.String __strategyName, System.ValueType __needStopAT)
    {            
      _eventID = __eventID;
      _timeOut = __timeOut;
      _symbInfo = __symbInfo;
      _strategyName = __strategyName;
      _needStopAT = __needStopAT;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
    public System.ValueType timeOut{
      get{
        return _timeOut;
      }
      set {
        _timeOut = value;
      }
    }
    public System.String symbInfo{
      get{
        return _symbInfo;
      }
      set {
        _symbInfo = value;
      }
    }
    public System.String strategyName{
      get{
        return _strategyName;
      }
      set {
        _strategyName = value;
      }
    }
    public System.ValueType needStopAT{
      get{
        return _needStopAT;
      }
      set {
        _needStopAT = value;
      }
    }
  };
  public class ShowTraderPropertyDlg {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public ShowTraderPropertyDlg(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  /// <summary>
  /// Pairs a boxed event id with an alertCode of type CSGeneratorEnums.eAuthorizeCodes; both are
  /// stored as passed.
  /// </summary>
  public class OnAutorizeAlert {
    private System.ValueType _eventID;
    private CSGeneratorEnums.eAuthorizeCodes _alertCode;
    public static System.String[] properties = { "eventID", "alertCode" };
    public OnAutorizeAlert(System.ValueType __eventID, CSGeneratorEnums.eAuthorizeCodes __alertCode)
    {            
      _eventID = __eventID;
      _alertCode = __alertCode;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
    public CSGeneratorEnums.eAuthorizeCodes alertCode{
      get{
        return _alertCode;
      }
      set {
        _alertCode = value;
      }
    }
  };
  public class ApplySignalsCollectionToStrategy {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public ApplySignalsCollectionToStrategy(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class SwitchATOffFromATMPSDlg {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public SwitchATOffFromATMPSDlg(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class ComAutoSwitchATOff {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public ComAutoSwitchATOff(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class DestroyPortfolioTrader {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public DestroyPortfolioTrader(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class PortfolioFinishResolveCmd {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public PortfolioFinishResolveCmd(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class PortfolioStopATCmd {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public PortfolioStopATCmd(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  /// <summary>
  /// AddSignalToStrategy and RemoveSignalFromStrategy have the same shape, a single boxed cmdID.
  /// That id is the only data either one carries.
  /// </summary>
  public class AddSignalToStrategy {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public AddSignalToStrategy(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class RemoveSignalFromStrategy {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public RemoveSignalFromStrategy(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class StopATRTPortfolio {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public StopATRTPortfolio(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  /// <summary>
  /// DestroyTrader uses eventID, while DestroyPortfolioTrader above uses cmdID. The two classes
  /// share no code, so changing one leaves the other untouched.
  /// </summary>
  public class DestroyTrader {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public DestroyTrader(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class FinishResolveEvent {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public FinishResolveEvent(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class OnStartPlayBackEvent {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public OnStartPlayBackEvent(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  /// <summary>
  /// Adds a productName string to the usual cmdID. Both are stored without checks, and the string
  /// may be null or empty.
  /// </summary>
  public class CreatePortfolio {
    private System.ValueType _cmdID;
    private System.String _productName;
    public static System.String[] properties = { "cmdID", "productName" };
    public CreatePortfolio(System.ValueType __cmdID, System.String __productName)
    {            
      _cmdID = __cmdID;
      _productName = __productName;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
    public System.String productName{
      get{
        return _productName;
      }
      set {
        _productName = value;
      }
    }
  };
  public class DestroyPortfolio {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public DestroyPortfolio(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class NewPortfolioPWS {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public NewPortfolioPWS(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class ClosePortfolioPWS {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public ClosePortfolioPWS(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  /// <summary>
  /// The path is kept as a raw string. No normalisation, existence check or file access happens
  /// here, so any file handling is done by whoever consumes the object.
  /// </summary>
  public class OpenPortfolioPWS {
    private System.ValueType _cmdID;
    private System.String _path;
    public static System.String[] properties = { "cmdID", "path" };
    public OpenPortfolioPWS(System.ValueType __cmdID, System.String __path)
    {            
      _cmdID = __cmdID;
      _path = __path;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
    public System.String path{
      get{
        return _path;
      }
      set {
        _path = value;
      }
    }
  };
  /// <summary>
  /// Same two-member shape as OpenPortfolioPWS, but a separate class. A parameter typed as one will
  /// not accept the other, even though their properties lists are identical.
  /// </summary>
  public class SavePortfolioPWS {
    private System.ValueType _cmdID;
    private System.String _path;
    public static System.String[] properties = { "cmdID", "path" };
    public SavePortfolioPWS(System.ValueType __cmdID, System.String __path)
    {            
      _cmdID = __cmdID;
      _path = __path;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
    public System.String path{
      get{
        return _path;
      }
      set {
        _path = value;
      }
    }
  };
  /// <summary>
  /// Holds a boxed command id, a UIType of type CSGeneratorEnums.EUIElementType and a text string,
  /// passed to the constructor in that order.
  /// </summary>
  public class PortfolioUIAction {
    private System.ValueType _cmdID;
    private CSGeneratorEnums.EUIElementType _UIType;
    private System.String _text;
    /// <summary>
    /// "UIType" keeps its upper-case prefix to match the property exactly. Default string equality
    /// is case-sensitive, so a lookup using "uiType" would not match.
    /// </summary>
    public static System.String[] properties = { "cmdID", "UIType", "text" };
    public PortfolioUIAction(System.ValueType __cmdID, CSGeneratorEnums.EUIElementType __UIType, System.String __text)
    {            
      _cmdID = __cmdID;
      _UIType = __UIType;
      _text = __text;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
    public CSGeneratorEnums.EUIElementType UIType{
      get{
        return _UIType;
      }
      set {
        _UIType = value;
      }
    }
    public System.String text{
      get{
        return _text;
      }
      set {
        _text = value;
      }
    }
  };
  public class CreatePWSFailed {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public CreatePWSFailed(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class ClosePortfolioWindowAction {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public ClosePortfolioWindowAction(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class GenerateOrderMcIDEvent {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public GenerateOrderMcIDEvent(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class CChartStartATThroughAutomationCmd {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public CChartStartATThroughAutomationCmd(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class MasterATMExecuteExecutersCmd {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public MasterATMExecuteExecutersCmd(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class EventSendToOtherProcess {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public EventSendToOtherProcess(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class RefireActiveOrderStatusesEvent {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public RefireActiveOrderStatusesEvent(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  public class SetActiveEntriesCmd {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public SetActiveEntriesCmd(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  public class ATMGenerateOrdersCmd {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public ATMGenerateOrdersCmd(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
  /// <summary>
  /// This run of classes declares no fields and no constructor, so C# supplies a public
  /// parameterless one. Each properties array has zero entries, so iterating it does nothing, and
  /// instances carry no data beyond their type.
  /// </summary>
  public class OnUserModifyATMTrailingStopExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class EntryATMModifyOrderCmd {
    public static System.String[] properties = {  };
  };
  public class OnUserCancelOrderATMTrailingStopCmd {
    public static System.String[] properties = {  };
  };
  public class OnUserModifyATMProfitTargetExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class OnUserModifyATMStopLossExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class OnUserModifyATMStrategyATMStrategyBreakOutExecutor {
    public static System.String[] properties = {  };
  };
  public class OnUserModifyATMStrategyBracketsExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class OnUserModifyATMStrategyBreakEvenExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class CreateATMStrategyBOutFadeExecutorLongCmd {
    public static System.String[] properties = {  };
  };
  public class CreateATMStrategyBOutFadeExecutorShortCmd {
    public static System.String[] properties = {  };
  };
  public class CreateATMPlaceStopOrderExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class CreateATMPlaceLimitOrderExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class CreateATMStrategyStopLimitExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class CreateATMStrategyFadeExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class OnUserModifyATMStrategyFadeExecutorCmd {
    public static System.String[] properties = {  };
  };
  public class OnUserModifyATMStrategyBreakOutFadeExecutorCmd {
    public static System.String[] properties = {  };
  };
  /// <summary>
  /// Returns to the single boxed eventID pattern after the data-less classes above.
  /// </summary>
  public class SwitchATOnAfterLoadWspEvent {
    private System.ValueType _eventID;
    public static System.String[] properties = { "eventID" };
    public SwitchATOnAfterLoadWspEvent(System.ValueType __eventID)
    {            
      _eventID = __eventID;
    }
    public System.ValueType eventID{
      get{
        return _eventID;
      }
      set {
        _eventID = value;
      }
    }
  };
  /// <summary>
  /// A single boxed cmdID, set by the constructor and changeable through the setter, following the
  /// same rules as the command-style classes earlier.
  /// </summary>
  public class ATPPlaceCmdFailedNoConnection {
    private System.ValueType _cmdID;
    public static System.String[] properties = { "cmdID" };
    public ATPPlaceCmdFailedNoConnection(System.ValueType __cmdID)
    {            
      _cmdID = __cmdID;
    }
    public System.ValueType cmdID{
      get{
        return _cmdID;
      }
      set {
        _cmdID = value;
      }
    }
  };
}
