/*
 * Lists procedure-style names as enum members: twelve that begin with FSP_, then nine more. No
 * member sets a value, so they run from 0 to 20 in declaration order. An enum's ToString returns
 * the identifier, so renaming a member changes that text.
 */
namespace CalroVio.Enums
{
    public enum CYRARELQueriesSP
    {
        FSP_CYRARELStockLedgerReport,
        FSP_CYRARELStockSearchReportData,
        FSP_CYRARELStockLedgerWithBarcodeReportData,
        FSP_CYRARELBarcodeScan,
        FSP_CYRARELOutBarcodeScan,
        FSP_CYRARELExchangeBCData,
        FSP_RGFSRBarcodeScan,
        FSP_RGFDLRBarcodeScan,
        FSP_RGFSIBarcodeSearch,
        FSP_RGFPVBarcodeSearch,
        FSP_CYRARELProductBarcodeSearch,
        FSP_RGFSReturnNSBCData,

        // Named by callers in the other parts.
        Acc_TransData_Exchange,
        CYRARELBarcodeFillingQuery,
        New_Get_Stock_Position,
        NSBarcodeProcess,
        RGFSIBarcodeDetailsDataGettingSP,
        SearchPanel,
        SPBarcodeAdding,
        spFIGetReturnBillDetailsAutoView,
        /// <summary>
        /// SP_STOCK_ON_HAND is the last member, at 20. Appending after it leaves every existing
        /// number unchanged.
        /// </summary>
        SP_STOCK_ON_HAND
    }
}
