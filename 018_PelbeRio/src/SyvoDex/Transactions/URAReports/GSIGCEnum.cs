/*
 * Get, Product and Branch take 0 to 2. The lowercase members continue from haveOtherUnit at 3 to
 * pieceScaledValue at 11.
 */
namespace SyvoDex.Transactions.URAReports
{
    public enum GSIGCEnum
    {
        Get = 0,

        Product,

        Branch,

        haveOtherUnit,

        havePieceUnit,

        id,

        measureUnit,

        goodsCode,

        statusCode,

        packageScaledValue,

        pieceMeasureUnit,

        pieceScaledValue
    }
}
