/*
 * Declares the accounting-side name sets used alongside the ERP ones: column names, table columns,
 * tables and get actions. Each enum starts at 0, either explicitly or by default, and numbers its
 * members in declared order. Many names repeat those in the BelveRel ERP enums but carry different
 * numbers.
 */
namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// PriceListId is pinned at 0 and the rest follow in order. CashAmt, CardAmt and LinkedTransId
    /// also exist in other enums, but with different values.
    /// </summary>
    public enum AccERPColNames
    {
        PriceListId = 0,
        AddlDiscRate,
        CopyVNo,
        BB,
        CD,
        Ex,
        BA,
        Add,
        DALDEFEN,
        GetProducts,
        AgainstInvNo,
        FQFP,
        WithoutInverntory,
        InvoiceNo,
        Fill,
        DiscPercentage,
        DiscPersFill,
        BBAcc,
        IsFinance,
        AuthCode,
        Financier,
        AsAtDate,
        ToBranch,
        BranchTransfered,
        STToBranch,
        ToLocation,
        LinkedId,
        ContraAccId,
        ExSalesAccount,
        CardAccId,
        CashAccId,
        CashAmt,
        CardAmt,
        PhysicalQty,
        SystemQty,
        DiffQty,
        DiffAdd,
        DiffLess,
        DiffQtyInForStockPosting,
        DiffQtyOutForStockPosting,
        RMQty,
        FGQty,
        HRMQty,
        HFGQty,
        CustomerId,
        CustName,
        CustMobileNo,
        CustEmail,
        CustAddress1,
        CustAddress2,
        CustAddress3,
        CustGSTN,
        CDCharges,
        CDDeductions,
        CDTotalCharges,
        ExchangeAmount,
        BBAmt,
        TotalBillDisc,
        BillDiscRate,
        BillDisc,
        ApplyTotalBillDisc,
        PendingTypeId,
        PendingRefBillDate,
        PendingBalanceQty,
        PendingQty,
        PendingRefBillNo,
        PendingVNoDate,
        PendingVNo,
        Barcode,
        Barcodes,
        BarcodesList,
        FinancierBalance,
        RoundoffDr,
        RoundoffCr,
        PendingId,
        InvQty,
        AgainstTransId,
        DiscStructure,
        FromSize,
        ToSize,
        TotalQty,
        AddProducts,
        PRate,
        SalesRate,
        SaveTime,
        DNAQWS,
        UPIAccId,
        PartyTIN,
        CodeAdd,
        Items,
        Tender,
        ProductSearch,
        Hold,
        Currency,
        DelRows,
        AmountReturn,
        BillDiscAccId,
        GetData,
        LinkedTransId,
        LinkedRNo,
        UPIAccId2,
        IsScheme,
        SchemeRowData,
        Combo,
        IsComboScheme,
        ComboSchemeData,
        IsZRASmartInvoice,
        TaxRateCode,
        UploadDirectSmartInvoice,
        DisableSmartInvoicePrompt
    }

    /// <summary>
    /// Inclusive is 0, Refund is 48 and the last member, UPIAccId2, is 72. The trailing comma after
    /// UPIAccId2 is allowed and does not add a member.
    /// </summary>
    public enum AccERPTableColumns
    {
        Inclusive = 0,
        WOI, //without inventory
        CB,
        Date,
        BranchId,
        LocationId,
        BinId,
        AccountId,
        ContraAccId,
        CGSTAccId, //cgst
        SGSTAccId, //sgst
        IGSTAccId, //igst
        RoundoffAccId, //RoundOff
        TaxClassId,
        PriceListId,
        VoucherTypeId,
        ExecutiveId,
        RefBillNo,
        RefBillDate,
        Remarks,
        RoundoffTypeId, //roundoff type
        RoundoffAmt,
        BillValue,
        ExchangeAccId,
        CashAccId,
        CardAccId,
        BuyBackAccId,
        AuthCode,
        FinancierId,
        ProductId,
        Qty, //qty
        MRP,
        Rate, //both rate and srate
        DiscRate,
        Disc,
        AV,
        CGSTRate, //cgst%
        SGSTRate, //sgst%
        IGSTRate, //igst%
        Narration,
        CustomerId,
        CashAmt,
        CardAmt,
        ExchangeAmt,
        BuyBackAmt,
        BillDiscAccId,
        BillDisc,
        BillDiscRate,
        Refund,  //1 if return ,0 if sales
        IsFinance,
        NLC,
        CompositeProductId,
        PRNo,
        LinkedId,
        Balance,
        Payment,
        DiscSctrAccId,
        BarcodeId,
        BrandId,
        CategoryId,
        ColourId,
        SizeId,
        ConsignmentNo,
        StyleNo,
        PRate,
        SalesRate,
        UPIAccId,
        UPI,
        LinkedTransId,
        LinkedRNo,
        PendingSetoffValue,
        /// <summary>
        /// UPI2 and UPIAccId2 are the last two members, at 71 and 72. Putting any new member after
        /// them keeps every existing value unchanged.
        /// </summary>
        UPI2,
        UPIAccId2,
    }

    /// <summary>
    /// FHeader is 0 and FLinkedDataSetoff is 11.
    /// </summary>
    public enum AccERPTables
    {
        FHeader,
        AccHeader,
        FSecHeader,
        AccSalesHeader,
        FProducts,
        DALDEFENOthHeader,
        FCurrentStock,
        FBarcodeMst,
        FCompositeProducts,
        FLinkedData,
        FBarcodeAttributes,
        FLinkedDataSetoff,
    }

    /// <summary>
    /// Matches ERPGetEnums member for member: GetRetData 0, ExQty 1, GetVoucherData 2.
    /// </summary>
    public enum AccGetEnums
    {
        GetRetData = 0,
        ExQty,
        GetVoucherData
    }
}
