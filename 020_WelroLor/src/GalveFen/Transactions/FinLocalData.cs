/*
 * Declares only enums and runs no code. Their members are sets of names: FinColNames and
 * FGVColumns hold field names, FinSPNames holds names that all begin with USP_, and
 * FinTableColumns, GVTableName and FinTables hold column and table names. None of these enums sets
 * explicit values, so each numbers its members from zero in declaration order. ToString on a
 * member returns exactly its name, so renaming or reordering members changes the text or number
 * that any caller gets from them.
 */
using GalveFen.Transactions;
using TellaDex.Classes;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Blank lines and comments between groups do not affect numbering, so BAccountId is 0, Amount
    /// is 3 and Status is 34.
    /// </summary>
    public enum FinColNames
    {
        BAccountId,
        ContraAccountId,
        ChargesAccountId,
        Amount,
        Charges,
        FinanceType,
        Debit,
        Credit,
        DrCrSum,
        AccTypeId,

        AmountAdjust,
        PendingValue,
        PendingBalance,
        MulitBranch,

        AutoAdjust,
        PendingRaised,

        Get,

        InstrumentType,
        InstrumentNo,
        InstrumentDate,
        InstrumentDetails,
        LineInfo,
        VoucherNo,
        Date,
        AsAtDate,
        FromDate,
        ToDate,
        ClearDate,
        BalanceAsPerBooks,
        UnclearedDebits,
        UnclearedCredits,
        PreviousUnclearedDebits,
        PreviousUnclearedCredits,
        BalanceAsPerBanks,
        Status,
        AgainestTransId,
        AgainestRNo,
        ShowZeroBalAcc,
        BalancePerExRate,
        ExchangeFluctuation,
        ExchangeRateType,
        DebitInCC,
        CreditInCC,
        AccountId,
        BalanceInCC,
        PartyAdd1,
        PartyAdd2,
        PartyMobile,
        PartyEmail,
        PartyGST,
        ContraAccBal,
        /// <summary>
        /// Several members on one line still count one by one, so RCM is one more than
        /// RCMIGSTAccId.
        /// </summary>
        RCMCGSTAccId, RCMSGSTAccId, RCMIGSTAccId, RCM,

        //Hidden Columns
        SubLedgerId,
        BAccTypeId,
        BBA,
        BBalance,
        LBalance,
        APARBalance,

        // Named by the party receipts, dispatch and interest calculation designs.
        BranchId,
        HAmount,
        Id,
        Narration,
        Roundoff,
        RoundoffAccountId,
        GetPendings,
        GetDispatchers,
        Courier,
        DispatchDate,
        TrackingNo,
        InvoiceDate,
        InvoiceValue,
        DueDays,
        AgeDays,
        InterestAccId,
        InterestRate,
        CalcIntRate,
        InterestDays,
        InterestAmount

    }
    public enum FinSPNames
    {
        USP_BRSAsAtDateData,
        USP_BRSFromDateToDateData,
        USP_BRSOpeningBalanceData,
        USP_BRSPreviousData,
        USP_BRSEditedVoucherData,
        USP_BRSB2EditedVoucherData,
        USP_PartyPaymentStatusAsAtDateData,
        USP_PartyPaymentStatusEditedVoucherData,
        USP_FinICPendingVouchersData,
        USP_FYEGetIncExp
    }
    public enum FGVColumns
    {
        Date,
        Branch,
        IncomeAccount,
        GiftVoucher,
        GiftVoucherId,
        Validation,
        Value,
        GiftVoucherNo,
        ExpiryDate,
        Qty,
        CostCenter,
        Agent,
        RefBillNo,
        Transpoter,
        Executive,
        InputQty,
        Remarks,
        RefBillDate,
        LRNo,
        LRDate,
        Broker,
        Waybill,
        Vehicle,
        Driver,
        GVForSaleValue
    }
    /// <summary>
    /// Status is 3 here but 34 in FinColNames, so moving a value between these two enums has to go
    /// by name, not by a numeric cast.
    /// </summary>
    public enum FinTableColumns
    {
        TransId,
        RNo,
        AgainestTransId,
        Status,
        ClearDate,
        AgainestRNo,
        LineInfo,
        ExAmount
    }
    /// <summary>
    /// GiftVoucherNo is also a member of FGVColumns; the two are separate values of different
    /// types.
    /// </summary>
    public enum GVTableName
    {
        GV_TransHeaderData,
        GiftVoucherNo,
        FI_Trans_GV_CurrentGiftVouchers
    }
    public enum FinTables
    {
        FBRSBody,
        FI_Trans_RCMHeader,
        FI_Trans_CCLedger,
        FBRSBody2,
        FI_Trans_Fin_PartyPaymetStatusUpdate,
        FI_Trans_Fin_InterestCalculationHeader,
        FI_Trans_Fin_InterestCalculationBody
    }
}
