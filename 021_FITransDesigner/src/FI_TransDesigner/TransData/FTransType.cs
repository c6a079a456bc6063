namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// Kind of a transaction: handed as an int to the FTransFeaturesData constructor, stored as
    /// the configuration Category, and compared with the transactionType of a charges/deductions
    /// tab (purchase 1, sales 2, as the screens pass them).
    /// </summary>
    public static class FTransType
    {
        public const int Default = 0;
        public const int Purchase = 1;
        public const int Sales = 2;
        public const int Voucher = 3;
    }
}
