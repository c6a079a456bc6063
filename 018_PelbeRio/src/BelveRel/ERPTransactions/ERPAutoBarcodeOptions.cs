using CalroVio.Enums;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Barcode types of a product row (the long value of FCols.BarcodeType), compared with
    /// long.Equals, so each is a long. Serial-number and batch barcodes are the barcode product
    /// types of the masters; the generator, sticker-roll and batch-date barcodes have no master
    /// id there and take their own numbers.
    /// </summary>
    public static class ERPAutoBarcodeOptions
    {
        public const long SerialNoBarcode = (long)MstIdsEnum.SerialNoBarcodeProduct;
        public const long BatchBarcode = (long)MstIdsEnum.BatchBarcodeProduct;
        public const long BarcodeGeneratorBarcode = 1;
        public const long StickerRollBarcode = 2;
        public const long BatchDateBarcode = 3;
    }
}
