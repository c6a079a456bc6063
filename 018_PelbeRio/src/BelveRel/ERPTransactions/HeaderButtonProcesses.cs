namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Column names of the header buttons of the stock production screen (ERPTransCols.BOMGet
    /// and ERPTransCols.HRawGet), for the screen's ButtonProcess switch.
    /// </summary>
    public static class HeaderButtonProcesses
    {
        public const string BOMGet = nameof(ERPTransCols.BOMGet);
        public const string HRawGet = nameof(ERPTransCols.HRawGet);
    }
}
