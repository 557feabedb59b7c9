namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyMASTER {
//  properties describing a real-class - 'def':'ATMStrategyMASTER'
    public static string[] properties = 
    { 
    };
}

}
