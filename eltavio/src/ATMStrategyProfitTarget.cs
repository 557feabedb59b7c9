namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyProfitTarget {
//  properties describing a real-class - 'def':'ATMStrategyProfitTarget'
    public static string[] properties = 
    { 
    };
}

}
