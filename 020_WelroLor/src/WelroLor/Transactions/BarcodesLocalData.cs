/*
 * Declares only enums. BarcodesMstEnum is the broad set of names, and every member of
 * BarcodeTokenEnums, BarcodeEnums and BarcodeWSPEnums also appears in it. Each enum numbers its
 * members from zero in declaration order.
 */
using TellaDex.Classes;

namespace WelroLor.Transactions
{
    public enum BarcodesMstEnum
    {
        New, Import, Find, HBarcode, All, Save, ImportSave, Clear, GSF, Browse,

        /// <summary>
        /// Barcode is 10 here, after the ten names on the line above, but 0 in BarcodeEnums, so
        /// converting between these enums must go by name.
        /// </summary>
        Barcode, ProductId, BrandId, CategoryId, SubCategoryId, TypeId, ColourId, SizeId, PartNo, DesignNo, PRate, StyleNo,
        MstMRP, MstRSP, MstRSPDiscRate, MstRSPDisc, MstPCost,
        Rates, RSPDiscRate, RSPDisc, PCost, ExpiryDate, TokenRate, TokenAmt, WSP, WSPMargin, Token, HWSP, VendorId,
        DeleteDuplicateRows, SyncBarcodeData,
        SubTypeId,
        FitId,
        PatternId,
        FashionId,

        BCPrint,
        QtyToPrint,
        QtyToPrintFill,

        OSP,
        DNADisc,
        BranchId,
        BRSP1,
        BRSP2
    }
    public enum BarcodeTokenEnums
    {
       TokenRate,TokenAmt
    }
    public enum BarcodeEnums
    {
        Barcode, ProductId, BrandId, CategoryId, SubCategoryId, TypeId, ColourId, SizeId, SubTypeId, FitId, FashionId, PatternId,
        PartNo, DesignNo, StyleNo, VendorId, DNADisc,
        MstMRP, PRate, MstRSP, MstRSPDiscRate, MstRSPDisc
    }
    public enum BarcodeWSPEnums
    {
        WSP, WSPMargin
    }
}
