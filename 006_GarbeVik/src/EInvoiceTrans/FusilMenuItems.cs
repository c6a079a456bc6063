namespace GarbeVik.EInvoiceTrans
{
    /// <summary>
    /// Base menu items of the sales-side transactions an e-invoice can be generated from: the ids of
    /// the menu script's rows (011 MenuScript) that open each transaction screen, as the e-way bill
    /// screen (EWaybillGenerationWithoutIRN) names them for the same screens. The returns against
    /// invoices and the FMCG invoice against deliveries have no row in the menu script; they take
    /// the ids their menu helpers open them with.
    /// </summary>
    public enum FusilMenuItems
    {
        PosSalesInvoiceWithKotWithOptMarkingNFixedBilling = 8130, // 'Sales Invoices' (FI Accounting), AccERPSalesInvoicesUC
        PosSalesInvoiceWithKotWithOptMarkingWithoutFixedBilling = 8129, // 'Sales Invoices Against Deliveries' (FI Accounting), AccERPSalesInvoicesUC
        PosReturns = 8136, // 'Sales Returns' (FI Accounting), AccERPSalesReturnsUC
        POSReturnsAgainstSalesInvoice = 8137, // AccERPMenuHelper's SalesReturnAgainstSI, AccERPSRAgainstSIUC
        CYRARELSalesInvoiceForB2BWithKotWithoutOptMarking = 8330, // 'POS' (CYRAREL), CYRARELSalesInvoicesUC
        CYRARELSalesInvoiceForB2BWithKotWithOptMarking = 8329, // 'POS Against Deliveries' (CYRAREL), CYRARELSalesInvoicesUC
        CYRARELReturns = 8336, // 'POS Returns' (CYRAREL), CYRARELSalesReturnsUC
        CYRARELReturnsAgainstSalesInvoice = 8337, // CYRARELMenuHelper's 8337, POSReturnsAgainstPOSUC
        ErpSalesInvoicesWithAddlCharges = 8625, // 'POS' (ERP), ERPSalesInvoicesUC
        ErpSalesInvoicesWIthAddlChargesWithVehDetWithoutPartyDet = 8624, // 'POS Against Delivery Note' (ERP), ERPSalesInvoicesUC
        ErpSalesReturnsWithAddlCharges = 8628, // 'POS Returns' (ERP), ERPSalesReturnsUC
        ErpSalesReturnsAgainstSalesInvoices = 8629, // 'POS Returns Against POS' (ERP), ERPPOSReturnsAgainstPOSUC
        ERPDebitNoteWithDocSeriesWithAddlCharges = 8022, // 'Supplier Debit Notes' (FI Finance), FinERPDebitNoteUC
        ERPSupplierCreditNoteWithDocSeriesWithAddlCharges = 8023, // 'Supplier Credit Notes' (FI Finance), FinERPSupCreditNoteUC
        ERPCreditNoteUsingAccountsWithDocSeriesWithAddlCharges = 8024, // 'Customer Credit Notes' (FI Finance), FinERPCreditNoteUC
        ERPCustomerDebitNoteWithDocSeriesWithAddlCharges = 8025, // 'Customer Debit Notes' (FI Finance), FinERPCustDebitNoteUC
        BookIncomeERP = 8014, // 'Book Incomes' (FI Finance), FinERPBookIncomesUC
        JobcardInvoiceWithAdditionalCharges = 2961, // 'Jobcard Invoices' (Auto Service), Auto_JobCardInvoiceUC
        SRVehicleSalesInvoice = 2935, // 'Vehicle Sales Invoices' (Auto Showroom), AutoSR_VehicleSalesInvoicesUC
        AutoSRVehicleSalesReturnWithAddlCharges = 2941, // 'Vehicle Sales Returns' (Auto Showroom), AutoSR_VehicleSalesReturnUC
        FMCGSalesInvoiceB2BWithOptMarking = 6230, // 'Sales Invoices' (FMCG), FMCGSalesInvoicesUC
        FMCGSalesInvoicesB2BExclOptMarkingTaxWoTrfDel = 6227, // FMCGMenuHelper's SALES_INVOICE (against delivery), FMCGSalesInvoicesUC
        FMCGReturns = 6235 // 'Sales Returns' (FMCG), FMCGSalesReturnsUC
    }
}
