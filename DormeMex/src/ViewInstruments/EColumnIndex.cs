namespace DormeMex.ViewInstruments
{
    /// <summary>
    /// Columns of one instrument group in the instruments editor, in the order
    /// InstrumentsEditorVM.GetColumns adds them. COUNT is the number of columns in a group.
    /// </summary>
    public enum EColumnIndex
    {
        INSTRUMENT,
        DATAFEED,
        EXCHANGE,
        CATEGORY,
        CHARTTYPE,
        RESOLUTIONTYPE,
        RESOLUTIONSIZE,
        RESOLUTIONPARAMS,
        QUOTEFIELD,
        SESSION,
        BUILDVOLUMES,
        COUNT
    }
}
