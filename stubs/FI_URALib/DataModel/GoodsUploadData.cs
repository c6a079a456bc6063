// Stand-in (FI_URALib): one goods record of the EFRIS goods upload (T130), serialized as JSON.
namespace FI_URALib.DataModel
{
    /// <summary>
    /// A flat record of string properties, prices and flags included, filled by the caller with no
    /// checks.
    /// </summary>
    public class GoodsUploadData
    {
        public string operationType { get; set; }
        public string goodsName { get; set; }
        public string goodsCode { get; set; }
        public string measureUnit { get; set; }
        public string unitPrice { get; set; }
        public string currency { get; set; }
        public string commodityCategoryId { get; set; }
        public string haveExciseTax { get; set; }
        public string description { get; set; }
        public string stockPrewarning { get; set; }
        public string pieceMeasureUnit { get; set; }
        public string havePieceUnit { get; set; }
        public string pieceUnitPrice { get; set; }
        public string packageScaledValue { get; set; }
        public string pieceScaledValue { get; set; }
        public string exciseDutyCode { get; set; }
        public string haveOtherUnit { get; set; }
    }
}
