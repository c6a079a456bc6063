/*
 * Shared constants for barcode handling: the option names a barcode policy's parts can carry, the
 * ERP column keys the barcode query reads, and the master ids that classify a product's barcode
 * type. Everything here is a compile-time constant, so callers compare against these values
 * instead of repeating literals. Because const values are copied into each caller when it
 * compiles, changing a value here reaches another assembly only after that assembly is rebuilt.
 */
namespace FI_TransDesigner.Enums
{
    /// <summary>
    /// The option names of a barcode policy's parts (BarcodePolicyDetails.BarcodeOption), as the
    /// CYRAREL barcode query matches them; the two hyphenated date formats are stored with their
    /// hyphens.
    /// </summary>
    public static class BarcodeOptions
    {
        /// <summary>
        /// Each string equals its member name, and a stored option must hold one of these strings
        /// exactly to match. Branch, Party and each product attribute come in three forms: the bare
        /// name, a Code form and a Description form.
        /// </summary>
        public const string Branch = "Branch";
        public const string BranchCode = "BranchCode";
        public const string BranchDescription = "BranchDescription";
        public const string Product = "Product";
        public const string ProductCode = "ProductCode";
        public const string ProductDescription = "ProductDescription";
        public const string ProductBrand = "ProductBrand";
        public const string ProductBrandCode = "ProductBrandCode";
        public const string ProductBrandDescription = "ProductBrandDescription";
        public const string ProductCategory = "ProductCategory";
        public const string ProductCategoryCode = "ProductCategoryCode";
        public const string ProductCategoryDescription = "ProductCategoryDescription";
        public const string ProductType = "ProductType";
        public const string ProductTypeCode = "ProductTypeCode";
        public const string ProductTypeDescription = "ProductTypeDescription";
        public const string ProductStyle = "ProductStyle";
        public const string ProductStyleCode = "ProductStyleCode";
        public const string ProductStyleDescription = "ProductStyleDescription";
        public const string ProductVariant = "ProductVariant";
        public const string ProductVariantCode = "ProductVariantCode";
        public const string ProductVariantDescription = "ProductVariantDescription";
        public const string ProductColor = "ProductColor";
        public const string ProductColorCode = "ProductColorCode";
        public const string ProductColorDescription = "ProductColorDescription";
        public const string ProductSize = "ProductSize";
        public const string ProductSizeCode = "ProductSizeCode";
        public const string ProductSizeDescription = "ProductSizeDescription";
        public const string StyleNo = "StyleNo";
        public const string PartNo = "PartNo";
        public const string DesignNo = "DesignNo";
        public const string Party = "Party";
        public const string PartyCode = "PartyCode";
        public const string PartyDescription = "PartyDescription";
        public const string Rate = "Rate";
        public const string MRP = "MRP";
        /// <summary>
        /// The date-part options are also .NET date format strings, so they can be used directly as
        /// formats. MM is the month, unlike lowercase mm, which is minutes. yy keeps only the last
        /// two digits of the year. ddMMyyyy gives eight digits, day first, and yyyyMMdd gives eight
        /// digits, year first.
        /// </summary>
        public const string dd = "dd";
        public const string MM = "MM";
        public const string yy = "yy";
        public const string yyyy = "yyyy";
        public const string ddMMyyyy = "ddMMyyyy";
        public const string yyyyMMdd = "yyyyMMdd";
        /// <summary>
        /// The member names spell out the hyphen because a C# identifier cannot contain one. Their
        /// values keep the real hyphens, so a barcode part built from them carries separators that
        /// the compact forms lack.
        /// </summary>
        public const string ddHyphenMMHyphenyyyy = "dd-MM-yyyy";
        public const string yyyyHyphenMMHyphendd = "yyyy-MM-dd";
        public const string LCodeId = "LCodeId";
        public const string BranchCodeId = "BranchCodeId";
        public const string UserCodeId = "UserCodeId";
    }

    /// <summary>
    /// Keys of the ERP screens' header and row columns that the barcode query reads.
    /// </summary>
    public static class ERPColumns
    {
        /// <summary>
        /// These keys are compared as plain strings against the columns the screens define, so
        /// their spelling must match those column names exactly.
        /// </summary>
        public const string HIsNonInventory = "HIsNonInventory";
        public const string HIsSerialNoProduct = "HIsSerialNoProduct";
        public const string HBarcodes = "HBarcodes";
        public const string HBarcodesList = "HBarcodesList";
    }

    /// <summary>
    /// A product's barcode type (its IsSerialNoProduct master id, MstIdsEnum's barcode product
    /// types): the serial pair and the batch pair are the ids the ERP screens test together.
    /// </summary>
    public static class ProductBatchTypes
    {
        /// <summary>
        /// Each value is the MstIdsEnum member cast to long when this code compiles. That keeps the
        /// ids in step with the enum here, while other assemblies that use them keep the old number
        /// until they are rebuilt.
        /// </summary>
        public const long SerialDriven = (long)CalroVio.Enums.MstIdsEnum.SerialNoBarcodeProduct;
        public const long SizeMandatoryWithSerialNo = (long)CalroVio.Enums.MstIdsEnum.SplitableBarcodeProduct;
        public const long BatchDriven = (long)CalroVio.Enums.MstIdsEnum.BatchBarcodeProduct;
        public const long SizeMandatoryWithBatch = (long)CalroVio.Enums.MstIdsEnum.ThanBarcodeProduct;
        public const long StaticBatchDriven = (long)CalroVio.Enums.MstIdsEnum.StaticBatchBarcodeProduct;
    }
}
