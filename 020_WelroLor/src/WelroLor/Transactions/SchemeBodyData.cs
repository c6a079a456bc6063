/*
 * Holds the buy and get product group, product, brand, category and barcode identifiers for one
 * scheme rule.
 */
using System;

namespace WelroLor.Transactions
{
    public class SchemeBodyData
    {
        public long BuyProductGroupId;
        public long GetProductGroupId;
        public long BuyProductId;
        public long GetProductId;
        public long BuyBrandId;
        public long BuyCategoryId;
        public String BuyBarcode;
        public String GetBarcode;
    }
}
