namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyBOutFadeShort {
//  properties describing a real-class - 'def':'ATMStrategyBOutFadeShort'
    public static string[] properties = 
    { 
    };
}

}
