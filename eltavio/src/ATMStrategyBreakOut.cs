namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyBreakOut {
//  properties describing a real-class - 'def':'ATMStrategyBreakOut'
    public static string[] properties = 
    { 
    };
}

}
