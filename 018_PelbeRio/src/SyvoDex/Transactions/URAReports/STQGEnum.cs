/*
 * Get, Product and Branch take 0 to 2. Then stock is 3, and the list ends with goodsName at 9.
 */
namespace SyvoDex.Transactions.URAReports
{
    public enum STQGEnum
    {
        Get = 0,

        Product,

        Branch,

        stock,

        goodsCode,

        stockPrewarning,

        productCode,

        commodityCategoryCode,

        Description,

        goodsName
    }
}
