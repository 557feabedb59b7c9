namespace eltavio {
/// <summary>
/// Marker type with no fields; its properties list is empty, so the packer writes no fields for it.
/// </summary>
public class ATMStrategyStop {
//  properties describing a real-class - 'def':'ATMStrategyStop'
    public static string[] properties = 
    { 
    };
}

}
