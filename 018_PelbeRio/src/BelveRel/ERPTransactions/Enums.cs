/*
 * Declares two enums of named constants with no behaviour. Neither gives explicit values, so each
 * member takes the next integer from 0 in declaration order.
 */
namespace BelveRel.ERPTransactions
{
    public enum ProductionTables
    {
        FI_Trans_ProductionIndentHeader,
        FLinkedDataSetoff,
        FI_Trans_ProductionHeader,
        FI_Trans_ProductionPlanningHeader,
        FI_Trans_ProductionBody,
        FI_Trans_ReceiptsFromProductionBody,
        FI_Trans_AdditionalIssuesAndReceipts,
        FI_Trans_ERPProductBarcodeDetails,
        FStockValuation
    }

    /// <summary>
    /// AllUsers is 0 and CustMobileNo is 17, so inserting a member anywhere shifts the value of
    /// every member after it by one.
    /// </summary>
    public enum UnHoldEnum
    {
        AllUsers,
        Select,
        VoucherDate,
        FromDate,
        ToDate,
        Get,
        BillNo,
        GetBillNo,
        TransId,
        CustomerName,
        GetCID,
        Or,
        Clear,
        BillValue,
        MobileNo,
        Barcode,
        CustName,
        CustMobileNo
    }

    
}
