/*
 * Defines two record classes that carry an event id, registry key text and a boxed result value,
 * following the same pattern as the other records. Each constructor copies its arguments into
 * mutable properties, and a static properties array lists the names in constructor order.
 */
using System;
using System.Windows.Forms;
using System.Xml.Schema;
using Microsoft.Win32;

namespace eltavio
{
/// <summary>
/// Three values: event id, a registry key string and a result held as ValueType.
/// </summary>
public class CantOpenRegKey {
    private System.ValueType _eventID;
    private string _regKey;
    private System.ValueType _result;
    public static string[] properties;
    
    public CantOpenRegKey(System.ValueType __eventID, string __regKey, System.ValueType __result) {
        _eventID = __eventID;
        _regKey = __regKey;
        _result = __result;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    
    public string regKey {
        get {
            return _regKey;
        }
        set {
            _regKey = value;
        }
    }
    
    public System.ValueType result {
        get {
            return _result;
        }
        set {
            _result = value;
        }
    }
    /// <summary>
    /// Entries: eventID, regKey, result.
    /// </summary>
    static CantOpenRegKey() {
        properties = new string[3];
        string resultName, regKeyName;
        string eventIDName = "eventID";
        properties[0] = eventIDName;
        regKeyName = "regKey";
        properties[1] = regKeyName;
        resultName = "result";
        properties[2] = resultName;
    }
}

/// <summary>
/// Same as CantOpenRegKey plus a regVal string, inserted before result, which shifts result to
/// index 3.
/// </summary>
public class CantReadRegValue {
    private System.ValueType _eventID;
    private string _regKey;
    private string _regVal;
    private System.ValueType _result;
    public static string[] properties;
    
    public CantReadRegValue(System.ValueType __eventID, string __regKey, string __regVal, System.ValueType __result) {
        _eventID = __eventID;
        _regKey = __regKey;
        _regVal = __regVal;
        _result = __result;
    }
    
    public System.ValueType eventID {
        get {
            return _eventID;
        }
        set {
            _eventID = value;
        }
    }
    
    public string regKey {
        get {
            return _regKey;
        }
        set {
            _regKey = value;
        }
    }
    
    public string regVal {
        get {
            return _regVal;
        }
        set {
            _regVal = value;
        }
    }
    
    public System.ValueType result {
        get {
            return _result;
        }
        set {
            _result = value;
        }
    }
    /// <summary>
    /// Four entries: eventID, regKey, regVal, result at indices 0..3.
    /// </summary>
    static CantReadRegValue() {
        properties = new string[4];
        string resultName, regValName, regKeyName;
        string eventIDName = "eventID";
        properties[0] = eventIDName;
        regKeyName = "regKey";
        properties[1] = regKeyName;
        regValName = "regVal";
        properties[2] = regValName;
        resultName = "result";
        properties[3] = resultName;
    }
}

}
