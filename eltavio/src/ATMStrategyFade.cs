namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyFade {
//  properties describing a real-class - 'def':'ATMStrategyFade'
    public static string[] properties = 
    { 
    };
}

}
