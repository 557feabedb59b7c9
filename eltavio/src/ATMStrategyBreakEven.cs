namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyBreakEven {
//  properties describing a real-class - 'def':'ATMStrategyBreakEven'
    public static string[] properties = 
    { 
    };
}

}
