namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyBOutFadeLong {
//  properties describing a real-class - 'def':'ATMStrategyBOutFadeLong'
    public static string[] properties = 
    { 
    };
}

}
