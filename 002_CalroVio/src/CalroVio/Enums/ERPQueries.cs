/*
 * Names ERP barcode and transaction lookups in ERPQueriesSP and a schemes query in ERPQueriesEnum.
 * No member has an explicit value, so each one equals its position counted from 0.
 */
namespace CalroVio.Enums
{
    public enum ERPQueriesSP
    {
        FSP_ERP_ProductBarcodeSearch,
        FSP_ERP_OutBarcodeScan,
        FSP_ERP_PVBarcodeSearch,
        FSP_ERP_SIBarcodeSearch,
        FSP_ERP_SReturnNSBCData,
        FSP_ERP_BarcodeScan,
        FSP_ERP_SRBarcodeScan,
        FSP_ERP_DLRBarcodeScan,
        FSP_ERP_ExchangeBCData,

        // Named by callers in the other parts.
        CB_ERPTransactionPageMethodData,
        /// <summary>
        /// Numbering runs on from the nine FSP_ entries (0 to 8), so
        /// CB_ERPTransactionPageMethodData is 9, this member is 10 and the last is 18.
        /// </summary>
        ERPOutputBarcodesDetails,
        erpProductSearchPanel,
        ERPPVBARCODESEARCH,
        ERP_GetSIToExchangeProcess,
        ExchangeDataGet,
        GetBarcodeDataByBarcode,
        GetBarcodeDetails,
        PercentageBillDiscounts,
        usp_zen_ERPTrans_GetBarcodeData
    }

    public enum ERPQueriesEnum
    { 
        ERPGetSchemesData
    }
}
