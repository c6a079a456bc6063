/*
 * Get, Product and Branch take 0 to 2. The lowercase members run from productCode at 3 to
 * stockPrewarning at 18, so stock is 15 here but 3 in STQGEnum.
 */
namespace SyvoDex.Transactions.URAReports
{
    public enum STGIEnum
    {
        Get = 0,

        Product,

        Branch,

        productCode,

        commodityCategoryCode,

        commodityCategoryName,

        currency,

        goodsCode,

        exclusion,

        goodsName,

        goodsTypeCode,

        haveExciseTax,

        id,

        measureUnit,

        remarks,

        stock,

        taxRate,

        unitPrice,

        stockPrewarning
    }
}
