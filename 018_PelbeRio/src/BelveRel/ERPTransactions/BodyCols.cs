using CalroVio.Enums;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Body column names of the stock production screen whose change works out the row's gross
    /// and the finished goods rate again.
    /// </summary>
    public static class BodyCols
    {
        public const string Qty = nameof(FCols.Qty);
        public const string Rate = nameof(FCols.Rate);
    }
}
