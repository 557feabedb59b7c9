namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyStopLoss {
//  properties describing a real-class - 'def':'ATMStrategyStopLoss'
    public static string[] properties = 
    { 
    };
}

}
