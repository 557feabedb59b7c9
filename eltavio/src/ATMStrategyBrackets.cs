namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyBrackets {
//  properties describing a real-class - 'def':'ATMStrategyBrackets'
    public static string[] properties = 
    { 
    };
}

}
