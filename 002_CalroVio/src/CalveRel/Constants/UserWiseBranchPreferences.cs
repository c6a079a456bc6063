namespace CalveRel.Constants
{
    /// <summary>
    /// The signed-in user's default masters for the selected branch (accounts, price list, location...).
    /// Public fields, since the login fills them through long.TryParse out arguments.
    /// </summary>
    public class UserWiseBranchPreferences
    {
        public long AccountId;
        public long BillDiscAccId;
        public long BinId;
        public long BranchId;
        public long CardAccId;
        public long CashAccId;
        public long CessInputAccId;
        public long CessOutputAccId;
        public long CGSTInputAccId;
        public long CGSTOutputAccId;
        public long DiscStructureId;
        public string ExecutiveGroupId = string.Empty;
        public long ExecutiveId;
        public long IGSTInputAccId;
        public long IGSTOutputAccId;
        public long LocationId;
        public long PriceListId;
        public long PurchaseAccId;
        public long PurchasePartyId;
        public long PurchaseReturnAccId;
        public long RoundoffAccId;
        public long RoundoffTypeId;
        public long SalesAccId;
        public string SalesPartyGroupId = string.Empty;
        public long SalesReturnAccId;
        public long SGSTInputAccId;
        public long SGSTOutputAccId;
        public long TaxClassId;
        public long UPIAccId;
        public long VoucherTypeId;
    }
}
