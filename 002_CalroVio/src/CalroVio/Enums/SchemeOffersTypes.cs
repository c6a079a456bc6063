/*
 * Numbers scheme offer kinds contiguously from 1 to 10, and gives the first seven display text
 * through Description attributes.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum SchemeOffersTypes
    {
        [Description("Qty")]
        NormalQtyScheme = 1,
        [Description("Discount")]
        NormalDiscountScheme = 2,
        [Description("Combo Scheme")]
        ComboScheme = 3,
        /// <summary>
        /// BillScheme (4), shown as Bill Scheme, is separate from BillWise (8) and BillWiseScheme
        /// (9), which have no display text.
        /// </summary>
        [Description("Bill Scheme")]
        BillScheme= 4,
        [Description("Qty Base Discount")]
        NormalQtyBaseScheme = 5,
        [Description("Least MRP Discount")]
        NormalLMRPDiscountScheme = 6,
        [Description("Fixed Rate")]
        NormalFixedRateDiscountScheme = 7,

        // Named by callers in the other parts.
        BillWise = 8,
        BillWiseScheme = 9,
        ProductBillwise = 10
    }
}
