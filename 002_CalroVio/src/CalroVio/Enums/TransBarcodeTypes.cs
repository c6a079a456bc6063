/*
 * Names numbered by position with no explicit values, from Purchase at 0 through View at 25.
 */
namespace CalroVio.Enums
{
    public enum TransBarcodeTypes
    {
        /// <summary>
        /// Purchase is the default, and inserting a member anywhere shifts every later number.
        /// </summary>
        Purchase,
        Sale,

        // Named by callers in the other parts.
        Article,
        Auto,
        AutoGeneration,
        Barcode,
        BarcodeData,
        BarcodeWise,
        Batch,
        BID,
        Eligible,
        FRACTION,
        GoodsReceipt,
        Ineligible,
        InputTransaction,
        InventoryIn,
        InventoryOut,
        Oth,
        OutputTransaction,
        ProductLevel,
        ProductLevelWithHistory,
        PurchaseInvoice,
        RateWise,
        Server,
        SKU,
        View
    }
}
