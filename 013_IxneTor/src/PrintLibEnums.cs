namespace IxneTor
{
    /// <summary>
    /// The stored procedure that keeps the print designs.
    /// </summary>
    public enum SPNamePrintLib
    {
        USP_Printing
    }

    /// <summary>
    /// The requests of USP_Printing that the designer sends.
    /// </summary>
    public enum TransTypePrintLib
    {
        GetPrintFormat,
        DeletePrintDesign
    }

    /// <summary>
    /// The column types of a body column (CommonPrintPropertiesLists.GetColumnTypeList).
    /// </summary>
    public enum PrintingColumnType
    {
        NonNumericColumn,
        NumericColumn,
        Image
    }
}
