/*
 * Defines plain record classes that each hold one command or event id plus a few payload values,
 * with no behavior beyond storing them. Each constructor copies its arguments into private fields
 * in parameter order. Each field has a public getter and setter, so instances stay mutable after
 * construction. Id-like and numeric values are typed as System.ValueType, so any struct is stored
 * boxed and null is accepted. Each class also has a static properties array, filled once by its
 * static constructor, listing the property names in the same order as the constructor parameters.
 */
using System;
using System.Windows.Forms;
using System.Xml.Schema;


namespace eltavio
{
/// <summary>
/// Holds four values: an event id, a sound path string and two command ids. Only the path is a
/// string; the other three are boxed ValueType.
/// </summary>
public class ReplaceSoundCmd {
    /// <summary>
    /// Typed as System.ValueType, so a struct passed in is boxed and reading it back needs an
    /// unboxing cast to the exact stored type. For example, if a long was stored, (int)cmd.eventID
    /// throws InvalidCastException.
    /// </summary>
    private System.ValueType _eventID;
    private string _oldSoundPath;
    private System.ValueType _oldCmdID;
    private System.ValueType _newCmdID;
    /// <summary>
    /// Shared by all instances and readable without creating one. Index order matches both the
    /// constructor parameters and the property declarations.
    /// </summary>
    public static string[] properties;
    
    /// <summary>
    /// No checks are made: any ValueType argument may be null or any struct type, and the path may
    /// be null or empty.
    /// </summary>
    public ReplaceSoundCmd(System.ValueType __eventID, string __oldSoundPath, System.ValueType __oldCmdID, System.ValueType __newCmdID) {
        _eventID = __eventID;
        _oldSoundPath = __oldSoundPath;
        _oldCmdID = __oldCmdID;
        _newCmdID = __newCmdID;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    
    public string oldSoundPath {
        get {
            return _oldSoundPath;
        }
        set {
            _oldSoundPath = value;
        }
    }
    
    public System.ValueType oldCmdID {
        get {
            return _oldCmdID;
        }
        set {
            _oldCmdID = value;
        }
    }
    
    public System.ValueType newCmdID {
        get {
            return _newCmdID;
        }
        set {
            _newCmdID = value;
        }
    }
    /// <summary>
    /// A static constructor runs once, before the first instance is created or a static member is
    /// read, so properties is always filled when accessed. Indices 0..3 hold eventID, oldSoundPath,
    /// oldCmdID, newCmdID.
    /// </summary>
    static ReplaceSoundCmd() {
        properties = new string[4];
        string newCmdIDName, oldCmdIDName, oldSoundPathName;
        // Each literal must equal its property name exactly, including case, so renaming a
        // property means renaming its literal here too.
        string eventIDName = "eventID";
        properties[0] = eventIDName;
        oldSoundPathName = "oldSoundPath";
        properties[1] = oldSoundPathName;
        oldCmdIDName = "oldCmdID";
        properties[2] = oldCmdIDName;
        newCmdIDName = "newCmdID";
        properties[3] = newCmdIDName;
    }
}

/// <summary>
/// Holds an event id, a command id and a sound path; the same constructor-order pattern applies.
/// </summary>
public class SkipPlaySoundEvent {
    private System.ValueType _eventID;
    private System.ValueType _playCmdID;
    private string _soundPath;
    public static string[] properties;
    
    /// <summary>
    /// The two ValueType parameters share a declared type, so the compiler will not catch eventID
    /// and playCmdID passed in swapped order.
    /// </summary>
    public SkipPlaySoundEvent(System.ValueType __eventID, System.ValueType __playCmdID, string __soundPath) {
        _eventID = __eventID;
        _playCmdID = __playCmdID;
        _soundPath = __soundPath;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    
    public System.ValueType playCmdID {
        get {
            return _playCmdID;
        }
        set {
            _playCmdID = value;
        }
    }
    
    public string soundPath {
        get {
            return _soundPath;
        }
        set {
            _soundPath = value;
        }
    }
    /// <summary>
    /// Array length 3; index 0 eventID, 1 playCmdID, 2 soundPath.
    /// </summary>
    static SkipPlaySoundEvent() {
        properties = new string[3];
        string soundPathName, playCmdIDName;
        string eventIDName = "eventID";
        properties[0] = eventIDName;
        playCmdIDName = "playCmdID";
        properties[1] = playCmdIDName;
        soundPathName = "soundPath";
        properties[2] = soundPathName;
    }
}

/// <summary>
/// Carries only an event id; properties therefore has a single entry.
/// </summary>
public class ErrorSwitchATOffNoMC {
    private System.ValueType _eventID;
    public static string[] properties;
    
    public ErrorSwitchATOffNoMC(System.ValueType __eventID) {
        _eventID = __eventID;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    /// <summary>
    /// One-element array, so properties[0] is the only valid index.
    /// </summary>
    static ErrorSwitchATOffNoMC() {
        properties = new string[1];
        string eventIDName = "eventID";
        properties[0] = eventIDName;
    }
}

/// <summary>
/// Same single-field shape as ErrorSwitchATOffNoMC, with its own separate static properties array.
/// </summary>
public class OnUserCancelATMPSDialogEvent {
    private System.ValueType _eventID;
    public static string[] properties;
    
    public OnUserCancelATMPSDialogEvent(System.ValueType __eventID) {
        _eventID = __eventID;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    /// <summary>
    /// Each class owns its array, so writing into this one does not affect the other classes'
    /// arrays.
    /// </summary>
    static OnUserCancelATMPSDialogEvent() {
        properties = new string[1];
        string eventIDName = "eventID";
        properties[0] = eventIDName;
    }
}

/// <summary>
/// Pairs an event id with a menuItem string, which may be null or empty since nothing checks it.
/// </summary>
public class OnATOPTCommandMenuEvent {
    private System.ValueType _eventID;
    private string _menuItem;
    public static string[] properties;
    
    public OnATOPTCommandMenuEvent(System.ValueType __eventID, string __menuItem) {
        _eventID = __eventID;
        _menuItem = __menuItem;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    
    public string menuItem {
        get {
            return _menuItem;
        }
        set {
            _menuItem = value;
        }
    }
    /// <summary>
    /// Two entries: eventID at 0, menuItem at 1.
    /// </summary>
    static OnATOPTCommandMenuEvent() {
        properties = new string[2];
        string menuItemName;
        string eventIDName = "eventID";
        properties[0] = eventIDName;
        menuItemName = "menuItem";
        properties[1] = menuItemName;
    }
}

/// <summary>
/// Unlike the event classes, its single key is cmdID, not eventID, so code expecting "eventID" at
/// properties[0] gets "cmdID" here.
/// </summary>
public class GenerateMTTestOrder {
    private System.ValueType _cmdID;
    public static string[] properties;
    
    public GenerateMTTestOrder(System.ValueType __cmdID) {
        _cmdID = __cmdID;
    }
    
    public System.ValueType cmdID {
        get {
            return _cmdID;
        }
        set {
            _cmdID = value;
        }
    }
    /// <summary>
    /// A one-element array holding "cmdID".
    /// </summary>
    static GenerateMTTestOrder() {
        properties = new string[1];
        string cmdIDName = "cmdID";
        properties[0] = cmdIDName;
    }
}

/// <summary>
/// Holds three ValueType ids, so argument order is the only thing distinguishing cmdID, mcID and
/// placedID at construction.
/// </summary>
public class PlacedOrderRecivedInOrderEmulator {
    private System.ValueType _cmdID;
    private System.ValueType _mcID;
    private System.ValueType _placedID;
    public static string[] properties;
    
    /// <summary>
    /// The arguments are assigned in the order cmdID, mcID, placedID, the same order the static
    /// array uses.
    /// </summary>
    public PlacedOrderRecivedInOrderEmulator(System.ValueType __cmdID, System.ValueType __mcID, System.ValueType __placedID) {
        _cmdID = __cmdID;
        _mcID = __mcID;
        _placedID = __placedID;
    }
    
    public System.ValueType cmdID {
        get {
            return _cmdID;
        }
        set {
            _cmdID = value;
        }
    }
    
    public System.ValueType mcID {
        get {
            return _mcID;
        }
        set {
            _mcID = value;
        }
    }

    public System.ValueType placedID {
        get {
            return _placedID;
        }
        set {
            _placedID = value;
        }
    }
    /// <summary>
    /// Indices: 0 cmdID, 1 mcID, 2 placedID.
    /// </summary>
    static PlacedOrderRecivedInOrderEmulator() {
        properties = new string[3];
        string placedIDName, mcIDName;
        string cmdIDName = "cmdID";
        properties[0] = cmdIDName;
        mcIDName = "mcID";
        properties[1] = mcIDName;
        placedIDName = "placedID";
        properties[2] = placedIDName;
    }
}

/// <summary>
/// Mixes boxed ids with a tickType field typed as CSGeneratorEnums.MTPA_RTPriceType. Reading
/// tickType needs no cast, while tickValue does.
/// </summary>
public class OrderEmulatorPlaceRealOrderCmd {
    private System.ValueType _cmdID;
    private System.ValueType _mcID;
    /// <summary>
    /// The only field here with a specific declared type, so the compiler checks what is assigned
    /// to it, unlike the ValueType fields.
    /// </summary>
    private CSGeneratorEnums.MTPA_RTPriceType _tickType;
    /// <summary>
    /// Whatever struct the caller stored comes back as that type only through an exact unboxing
    /// cast. For example, a boxed double must be cast with (double).
    /// </summary>
    private System.ValueType _tickValue;
    public static string[] properties;
    
    public OrderEmulatorPlaceRealOrderCmd(System.ValueType __cmdID, System.ValueType __mcID, CSGeneratorEnums.MTPA_RTPriceType __tickType, System.ValueType __tickValue) {
        _cmdID = __cmdID;
        _mcID = __mcID;
        _tickType = __tickType;
        _tickValue = __tickValue;
    }
    
    public System.ValueType cmdID {
        get {
            return _cmdID;
        }
        set {
            _cmdID = value;
        }
    }
    
    public System.ValueType mcID {
        get {
            return _mcID;
        }
        set {
            _mcID = value;
        }
    }
    
    public CSGeneratorEnums.MTPA_RTPriceType tickType {
        get {
            return _tickType;
        }
        set {
            _tickType = value;
        }
    }
    
    public System.ValueType tickValue {
        get {
            return _tickValue;
        }
        set {
            _tickValue = value;
        }
    }
    /// <summary>
    /// Four entries: cmdID, mcID, tickType, tickValue at indices 0..3.
    /// </summary>
    static OrderEmulatorPlaceRealOrderCmd() {
        properties = new string[4];
        string tickValueName, tickTypeName, mcIDName;
        string cmdIDName = "cmdID";
        properties[0] = cmdIDName;
        mcIDName = "mcID";
        properties[1] = mcIDName;
        tickTypeName = "tickType";
        properties[2] = tickTypeName;
        tickValueName = "tickValue";
        properties[3] = tickValueName;
    }
}

/// <summary>
/// Carries an event id and an isOn flag, both held boxed.
/// </summary>
public class SwitchAutoTradingCOMAutoEvent {
    private System.ValueType _eventID;
    /// <summary>
    /// Stored as ValueType, not bool, so nothing forces a boolean. Reading it as (bool)isOn throws
    /// InvalidCastException if, say, a boxed int 1 was stored.
    /// </summary>
    private System.ValueType _isOn;
    public static string[] properties;
    
    public SwitchAutoTradingCOMAutoEvent(System.ValueType __eventID, System.ValueType __isOn) {
        _eventID = __eventID;
        _isOn = __isOn;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    
    public System.ValueType isOn {
        get {
            return _isOn;
        }
        set {
            _isOn = value;
        }
    }
    /// <summary>
    /// Two entries: eventID at 0, isOn at 1.
    /// </summary>
    static SwitchAutoTradingCOMAutoEvent() {
        properties = new string[2];
        string isOnName;
        string eventIDName = "eventID";
        properties[0] = eventIDName;
        isOnName = "isOn";
        properties[1] = isOnName;
    }
}

/// <summary>
/// Uses Pascal-case member names, unlike the other classes here. Its properties entries keep that
/// casing, e.g. "SrcProcessID".
/// </summary>
public class FromProcessEventGenEvent {
    private System.ValueType _SrcProcessID;
    private System.ValueType _SrcEventID;
    private System.ValueType _NewEventID;
    public static string[] properties;
    
    /// <summary>
    /// All three parameters are ValueType, so SrcProcessID, SrcEventID and NewEventID depend purely
    /// on argument position.
    /// </summary>
    public FromProcessEventGenEvent(System.ValueType __SrcProcessID, System.ValueType __SrcEventID, System.ValueType __NewEventID) {
        _SrcProcessID = __SrcProcessID;
        _SrcEventID = __SrcEventID;
        _NewEventID = __NewEventID;
    }
    
    public System.ValueType SrcProcessID {
        get {
            return _SrcProcessID;
        }
        set {
            _SrcProcessID = value;
        }
    }
    
    public System.ValueType SrcEventID {
        get {
            return _SrcEventID;
        }
        set {
            _SrcEventID = value;
        }
    }
    
    public System.ValueType NewEventID {
        get {
            return _NewEventID;
        }
        set {
            _NewEventID = value;
        }
    }
    /// <summary>
    /// Literals are "SrcProcessID", "SrcEventID", "NewEventID" in that order; a case-sensitive
    /// lookup of "srcProcessID" would not match.
    /// </summary>
    static FromProcessEventGenEvent() {
        properties = new string[3];
        string newEventIDName, srcEventIDName;
        string srcProcessIDName = "SrcProcessID";
        properties[0] = srcProcessIDName;
        srcEventIDName = "SrcEventID";
        properties[1] = srcEventIDName;
        newEventIDName = "NewEventID";
        properties[2] = newEventIDName;
    }
}

/// <summary>
/// Single event id holder; same shape as ErrorSwitchATOffNoMC.
/// </summary>
public class OnATMMarketPostionRefireEvent {
    private System.ValueType _eventID;
    public static string[] properties;
    
    public OnATMMarketPostionRefireEvent(System.ValueType __eventID) {
        _eventID = __eventID;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    /// <summary>
    /// One-element array holding "eventID".
    /// </summary>
    static OnATMMarketPostionRefireEvent() {
        properties = new string[1];
        string eventIDName = "eventID";
        properties[0] = eventIDName;
    }
}

/// <summary>
/// Pairs an event id with an mcID, both boxed.
/// </summary>
public class OrderRecivedFromATCenterServerEvent {
    private System.ValueType _eventID;
    private System.ValueType _mcID;
    public static string[] properties;
    
    public OrderRecivedFromATCenterServerEvent(System.ValueType __eventID, System.ValueType __mcID) {
        _eventID = __eventID;
        _mcID = __mcID;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    
    public System.ValueType mcID {
        get {
            return _mcID;
        }
        set {
            _mcID = value;
        }
    }
    /// <summary>
    /// Two entries: eventID, mcID.
    /// </summary>
    static OrderRecivedFromATCenterServerEvent() {
        properties = new string[2];
        string mcIDName;
        string eventIDName = "eventID";
        properties[0] = eventIDName;
        mcIDName = "mcID";
        properties[1] = mcIDName;
    }
}

/// <summary>
/// The widest record here, with nine values. The first five are boxed ValueType; the last four use
/// CSGeneratorEnums types, each checked by the compiler.
/// </summary>
public class OrderRecivedInChartTradingDataSource {
    private System.ValueType _eventID;
    private System.ValueType _mcID;
    private System.ValueType _orderRemainQuantity;
    /// <summary>
    /// limitPrice and stopPrice are adjacent ValueType parameters, so swapping them at a call site
    /// compiles without error.
    /// </summary>
    private System.ValueType _limitPrice;
    private System.ValueType _stopPrice;
    private CSGeneratorEnums.MTPA_OrdrActn _orderAction;
    private CSGeneratorEnums.MTPA_OrdrCtgry _orderCategory;
    private CSGeneratorEnums.MTPA_OrdrType _orderType;
    private CSGeneratorEnums.MTPA_OrdrsStatus _orderStatus;
    public static string[] properties;
    
    /// <summary>
    /// Nine positional arguments are copied in order. Only the four CSGeneratorEnums parameters are
    /// type-checked beyond being a struct or null.
    /// </summary>
    public OrderRecivedInChartTradingDataSource(System.ValueType __eventID, System.ValueType __mcID, System.ValueType __orderRemainQuantity, System.ValueType __limitPrice, System.ValueType __stopPrice, CSGeneratorEnums.MTPA_OrdrActn __orderAction, CSGeneratorEnums.MTPA_OrdrCtgry __orderCategory, CSGeneratorEnums.MTPA_OrdrType __orderType, CSGeneratorEnums.MTPA_OrdrsStatus __orderStatus) {
        _eventID = __eventID;
        _mcID = __mcID;
        _orderRemainQuantity = __orderRemainQuantity;
        _limitPrice = __limitPrice;
        _stopPrice = __stopPrice;
        _orderAction = __orderAction;
        _orderCategory = __orderCategory;
        _orderType = __orderType;
        _orderStatus = __orderStatus;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    
    public System.ValueType mcID {
        get {
            return _mcID;
        }
        set {
            _mcID = value;
        }
    }
    
    public System.ValueType orderRemainQuantity {
        get {
            return _orderRemainQuantity;
        }
        set {
            _orderRemainQuantity = value;
        }
    }
    
    public System.ValueType limitPrice {
        get {
            return _limitPrice;
        }
        set {
            _limitPrice = value;
        }
    }
    
    public System.ValueType stopPrice {
        get {
            return _stopPrice;
        }
        set {
            _stopPrice = value;
        }
    }
    
    public CSGeneratorEnums.MTPA_OrdrActn orderAction {
        get {
            return _orderAction;
        }
        set {
            _orderAction = value;
        }
    }
    
    public CSGeneratorEnums.MTPA_OrdrCtgry orderCategory {
        get {
            return _orderCategory;
        }
        set {
            _orderCategory = value;
        }
    }
    
    public CSGeneratorEnums.MTPA_OrdrType orderType {
        get {
            return _orderType;
        }
        set {
            _orderType = value;
        }
    }
    
    public CSGeneratorEnums.MTPA_OrdrsStatus orderStatus {
        get {
            return _orderStatus;
        }
        set {
            _orderStatus = value;
        }
    }
    /// <summary>
    /// Array length 9, indices 0..8, matching constructor order: eventID, mcID,
    /// orderRemainQuantity, limitPrice, stopPrice, orderAction, orderCategory, orderType,
    /// orderStatus.
    /// </summary>
    static OrderRecivedInChartTradingDataSource() {
        properties = new string[9];
        // These locals only hold each literal before it is stored. The array contents alone are
        // what remain after the constructor ends.
        string orderStatusName, orderTypeName, orderCategoryName, orderActionName, stopPriceName, limitPriceName, orderRemainQuantityName, mcIDName;
        string eventIDName = "eventID";
        properties[0] = eventIDName;
        mcIDName = "mcID";
        properties[1] = mcIDName;
        orderRemainQuantityName = "orderRemainQuantity";
        properties[2] = orderRemainQuantityName;
        limitPriceName = "limitPrice";
        properties[3] = limitPriceName;
        stopPriceName = "stopPrice";
        properties[4] = stopPriceName;
        orderActionName = "orderAction";
        properties[5] = orderActionName;
        orderCategoryName = "orderCategory";
        properties[6] = orderCategoryName;
        orderTypeName = "orderType";
        properties[7] = orderTypeName;
        orderStatusName = "orderStatus";
        properties[8] = orderStatusName;
    }
}

/// <summary>
/// Same two-field layout as OrderRecivedFromATCenterServerEvent: eventID then mcID.
/// </summary>
public class ATOPTrecivedOrderStatus {
    private System.ValueType _eventID;
    private System.ValueType _mcID;
    public static string[] properties;
    
    public ATOPTrecivedOrderStatus(System.ValueType __eventID, System.ValueType __mcID) {
        _eventID = __eventID;
        _mcID = __mcID;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    
    public System.ValueType mcID {
        get {
            return _mcID;
        }
        set {
            _mcID = value;
        }
    }
    /// <summary>
    /// Two entries, eventID and mcID.
    /// </summary>
    static ATOPTrecivedOrderStatus() {
        properties = new string[2];
        string mcIDName;
        string eventIDName = "eventID";
        properties[0] = eventIDName;
        mcIDName = "mcID";
        properties[1] = mcIDName;
    }
}

/// <summary>
/// Command record keyed by cmdID rather than eventID, carrying an atmHostID and an mcID.
/// </summary>
public class UpdateCtxForOrderCmd {
    private System.ValueType _cmdID;
    private System.ValueType _atmHostID;
    private System.ValueType _mcID;
    public static string[] properties;
    
    /// <summary>
    /// All three arguments are ValueType, so the order cmdID, atmHostID, mcID must be kept at every
    /// call site.
    /// </summary>
    public UpdateCtxForOrderCmd(System.ValueType __cmdID, System.ValueType __atmHostID, System.ValueType __mcID) {
        _cmdID = __cmdID;
        _atmHostID = __atmHostID;
        _mcID = __mcID;
    }
    
    public System.ValueType cmdID {
        get {
            return _cmdID;
        }
        set {
            _cmdID = value;
        }
    }
    
    public System.ValueType atmHostID {
        get {
            return _atmHostID;
        }
        set {
            _atmHostID = value;
        }
    }
    
    public System.ValueType mcID {
        get {
            return _mcID;
        }
        set {
            _mcID = value;
        }
    }
    /// <summary>
    /// Indices: 0 cmdID, 1 atmHostID, 2 mcID.
    /// </summary>
    static UpdateCtxForOrderCmd() {
        properties = new string[3];
        string mcIDName, atmHostIDName;
        string cmdIDName = "cmdID";
        properties[0] = cmdIDName;
        atmHostIDName = "atmHostID";
        properties[1] = atmHostIDName;
        mcIDName = "mcID";
        properties[2] = mcIDName;
    }
}

}
