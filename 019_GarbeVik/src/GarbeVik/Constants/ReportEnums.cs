namespace GarbeVik
{
    /// <summary>
    /// Report option member names.
    /// </summary>
    public enum ReportOptionEnum
    {
        AsAtDate
    }

    /// <summary>
    /// User role ids; 1 is the administrator (the role id the trial balance compares with).
    /// </summary>
    public enum RoleEnum
    {
        Admin = 1
    }

    /// <summary>
    /// The company's stock valuation mode (StkValuation of the company info); 2 is FIFO, the mode
    /// for which the accounting reports fill the opening and closing stock from the FIFO
    /// valuation procedures.
    /// </summary>
    public enum StockValuationEnum
    {
        SVFIFO = (int)CalroVio.Enums.StkValuationMethod.FIFOMethod
    }

    /// <summary>
    /// MultiSelection of a report option: 0 for one value, 1 for several.
    /// </summary>
    public enum FMultiSelection : byte
    {
        No = 0,
        Yes = 1
    }
}
