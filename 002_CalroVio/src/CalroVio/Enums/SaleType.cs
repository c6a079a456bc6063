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
        CreditSale = 1
    }
}
