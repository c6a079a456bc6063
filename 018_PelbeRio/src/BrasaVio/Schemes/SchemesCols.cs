/*
 * One enum whose 14 members are numbered implicitly, from SchemeType = 0 to FreeQty = 13.
 */
namespace BrasaVio.Schemes
{
    public enum SchemesCols { SchemeType, BuyProductId, BuyBrandId, DiscRate, Disc, FromDate, ToDate, Branch, Customer, CustomerCategory, SchemeName, Qty, Gross, FreeQty }

    
}
