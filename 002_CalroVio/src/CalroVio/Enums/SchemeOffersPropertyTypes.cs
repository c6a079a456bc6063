/*
 * Numbers the property kinds a scheme offer can target from 1 to 13. Only the first three carry
 * Description text, so a lookup by that text can reach only them.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum SchemeOffersPropertyTypes
    {
        [Description("Product")]
        Product = 1,
        /// <summary>
        /// Its Description is Brand, so matching the text Brand yields ProductBrand (2), not the
        /// Brand member (4).
        /// </summary>
        [Description("Brand")]
        ProductBrand = 2,        
        [Description("Category")]
        ProductCategory = 3,

        // Named by callers in the other parts.
        Brand = 4,
        CategoryBased = 5,
        DiscountProduct = 6,
        FOCProduct = 7,
        NormalProduct = 8,
        ProductWise = 9,
        SubCategoryBased = 10,
        ONOF = 11,
        BUPRO = 12,
        BGPRO = 13
    }    
}
