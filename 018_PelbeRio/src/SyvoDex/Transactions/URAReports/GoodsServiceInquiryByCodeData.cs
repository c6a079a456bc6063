/*
 * One goods inquiry result row, all strings, filled by Newtonsoft deserialization in the inquiry
 * window; its lowercase property names are both the JSON keys it reads and the body ColumnNames of
 * the goods grid, in the same order as those columns.
 */
namespace SyvoDex.Transactions.URAReports
{
    public class GoodsServiceInquiryByCodeData
    {
        public string goodsCode { get { return GoodsCode; } set { GoodsCode = value; } }
        public string haveOtherUnit { get { return HaveOtherUnit; } set { HaveOtherUnit = value; } }
        public string havePieceUnit { get { return HavePieceUnit; } set { HavePieceUnit = value; } }
        public string id { get { return Id; } set { Id = value; } }
        public string measureUnit { get { return MeasureUnit; } set { MeasureUnit = value; } }
        public string packageScaledValue { get { return PackageScaledValue; } set { PackageScaledValue = value; } }
        public string pieceMeasureUnit { get { return PieceMeasureUnit; } set { PieceMeasureUnit = value; } }
        public string pieceScaledValue { get { return PieceScaledValue; } set { PieceScaledValue = value; } }
        public string statusCode { get { return StatusCode; } set { StatusCode = value; } }

        /// <summary>
        /// Fields start as empty strings, so a key absent from the JSON reads as "" rather than
        /// null.
        /// </summary>
        private string GoodsCode = string.Empty;
        private string HaveOtherUnit = string.Empty;
        private string HavePieceUnit = string.Empty;
        private string Id = string.Empty;
        private string MeasureUnit = string.Empty;
        private string PackageScaledValue = string.Empty;
        private string PieceMeasureUnit = string.Empty;
        private string PieceScaledValue = string.Empty;
        private string StatusCode = string.Empty;
    }
}
