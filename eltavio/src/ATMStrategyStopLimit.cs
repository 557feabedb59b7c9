namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyStopLimit {
//  properties describing a real-class - 'def':'ATMStrategyStopLimit'
    public static string[] properties = 
    { 
    };
}

}
