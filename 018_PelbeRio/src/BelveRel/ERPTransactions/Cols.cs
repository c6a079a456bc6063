namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Column placeholder handed to the constructors of the pending and ledger rule records
    /// (TransPendingsData, FTransLedgerData), whose int argument selects no column.
    /// </summary>
    public static class Cols
    {
        public const int None = 0;
    }
}
