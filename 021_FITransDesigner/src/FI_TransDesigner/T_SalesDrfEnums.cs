/*
 * Declares the MstBranchPreferences table name and its columns. These are per-branch defaults:
 * price list, executive, discount structure, tax class, voucher type, round-off, and account ids
 * for sales, purchase, tax, cash, card and the UPIAccId series.
 */
namespace FI_TransDesigner
{
    public enum BranchPrefTableNames
    {
        MstBranchPreferences
    }
    public enum BranchPreFCols
    {
        MstId,
        Save,
        Refresh,
        PriceListId,
        ExecutiveId,
        AccountId,
        CGSTInputAccId,
        SGSTInputAccId,
        SalesAccId,
        SalesReturnAccId,
        PurchaseAccId,
        PurchaseReturnAccId,
        DiscStructureId,
        TaxClassId,
        /// <summary>
        /// UPIAccId2 comes before UPIAccId, so member values do not follow the numeric suffixes.
        /// </summary>
        UPIAccId2,
        UPIAccId,
        CashAccId,
        CardAccId,
        DiscStructure,
        VoucherTypeId,
        RoundoffTypeId,
        RoundoffAccId,
        BillDiscAccId,
        IGSTOutputAccId,
        IGSTInputAccId,
        SGSTOutputAccId,
        CGSTOutputAccId,
        CessInputAccId,
        CessOutputAccId,
        UPIAccId3,
        UPIAccId4

    }
}
