namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so no fields are packed.
/// </summary>
public class ATMStrategyTrailingStop {
//  properties describing a real-class - 'def':'ATMStrategyTrailingStop'
    public static string[] properties = 
    { 
    };
}

}
