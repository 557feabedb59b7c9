namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyLimit {
//  properties describing a real-class - 'def':'ATMStrategyLimit'
    public static string[] properties = 
    { 
    };
}

}
