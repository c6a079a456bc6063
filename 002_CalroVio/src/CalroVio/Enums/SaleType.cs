using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// CashSale is 0, so an unset SaleType reads as a cash sale.
    /// </summary>
    public enum SaleType
    {
        [Description("Cash Sale")]
        CashSale = 0,

        [Description("Credit Sale")]
        CreditSale = 1,

        // Named by callers in the other parts.
        AdvanceSale = 2,
        Ex = 3,
        In = 4,
        Sale = 5
    }
}
