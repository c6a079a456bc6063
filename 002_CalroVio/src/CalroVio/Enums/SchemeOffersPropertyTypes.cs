using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Values start at 1; a value of 0 matches no property type.
    /// </summary>
    public enum SchemeOffersPropertyTypes
    {
        [Description("Product")]
        Product = 1,
        /// <summary>
        /// The display text drops the Product prefix used by the member name.
        /// </summary>
        [Description("Brand")]
        ProductBrand = 2,        
        [Description("Category")]
        ProductCategory = 3,
    }    
}
