/*
 * Enums giving a column's validation severity, its editing control, and its display form.
 */
namespace DormeMex.Helper
{
    public enum ETypeValidationImportance
    {
        None,
        Error,
        Warning         
    }

    public enum ETypeEdit
    {
        CheckBox,
        TextBox,
        ComboBox,
        Integer,
        Double,
        CustomResolution
    }

    public enum ETypeView
    {
        CheckBox,
        TextBlock
    }
}
