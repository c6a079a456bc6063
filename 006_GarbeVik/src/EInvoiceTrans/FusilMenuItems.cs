namespace GarbeVik.EInvoiceTrans
{
    /// <summary>
    /// Base menu items of the sales-side transactions an e-invoice can be generated from. The ERP
    /// sales invoice and return items take the menu ids the e-way bill screen names for the same
    /// transaction screens (EWaybillGenerationWithoutIRN); the others are unique negative
    /// placeholders, which match no menu item, since the sources give no id for them.
    /// </summary>
    public enum FusilMenuItems
    {
        PosSalesInvoiceWithKotWithOptMarkingNFixedBilling = -10601,
        PosSalesInvoiceWithKotWithOptMarkingWithoutFixedBilling = -10602,
        PosReturns = -10603,
        POSReturnsAgainstSalesInvoice = -10604,
        CYRARELSalesInvoiceForB2BWithKotWithoutOptMarking = -10605,
        CYRARELSalesInvoiceForB2BWithKotWithOptMarking = -10606,
        CYRARELReturns = -10607,
        CYRARELReturnsAgainstSalesInvoice = -10608,
        ErpSalesInvoicesWithAddlCharges = 8625, // 'POS' (ERP), ERPSalesInvoicesUC
        ErpSalesInvoicesWIthAddlChargesWithVehDetWithoutPartyDet = 8624, // 'POS Against Delivery Note' (ERP), ERPSalesInvoicesUC
        ErpSalesReturnsWithAddlCharges = 8628, // 'POS Returns' (ERP), ERPSalesReturnsUC
        ErpSalesReturnsAgainstSalesInvoices = 8629, // 'POS Returns Against POS' (ERP), ERPPOSReturnsAgainstPOSUC
        ERPDebitNoteWithDocSeriesWithAddlCharges = -10609,
        ERPSupplierCreditNoteWithDocSeriesWithAddlCharges = -10610,
        ERPCreditNoteUsingAccountsWithDocSeriesWithAddlCharges = -10611,
        ERPCustomerDebitNoteWithDocSeriesWithAddlCharges = -10612,
        BookIncomeERP = -10613,
        JobcardInvoiceWithAdditionalCharges = -10614,
        SRVehicleSalesInvoice = -10615,
        AutoSRVehicleSalesReturnWithAddlCharges = -10616,
        FMCGSalesInvoiceB2BWithOptMarking = -10617,
        FMCGSalesInvoicesB2BExclOptMarkingTaxWoTrfDel = -10618,
        FMCGReturns = -10619
    }
}
