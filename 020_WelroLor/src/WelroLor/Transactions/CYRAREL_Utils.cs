namespace WelroLor.Transactions
{
    /// <summary>
    /// Names the purchase import gives the row values it adds (CYRARELPurchaseMasterTransaction):
    /// the barcodes found in the database, the first barcode's id and parent id, and the service-item flag.
    /// </summary>
    public static class CYRAREL_Utils
    {
        public enum RCs
        {
            DBBarcodes,
            BarcodeId,
            BBId,
            IsServiceItem,
        }
    }
}
