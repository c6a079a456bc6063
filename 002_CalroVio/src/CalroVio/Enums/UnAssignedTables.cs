/*
 * Three table names numbered by position: FLedger 0, FStockLedger 1, Pending 2.
 */
namespace CalroVio.Enums
{
    public enum UnAssignedTables
    {
        FLedger,
        FStockLedger,
        Pending
    }
}
