/*
 * Fiscal integration types with display labels, numbered 0 to 6; None is 0, which is also the
 * default of an unset field of this enum type.
 */
using System.ComponentModel;

namespace InfinitySetup
{
    public enum ZRAType
    {
        [Description("None")]
        None = 0,
        [Description("ZRA-ESD")]
        ZRAESD = 1,
        [Description("ZRA-VEFD")]
        ZRAVEFD = 2,
        [Description("ZRA-Smart Invoice")]
        ZRASmartInvoice = 3,
        [Description("EFRIS")]
        EFRIS = 4,
        [Description("Multi-Currency-Zambia")]
        MultiCurrency = 5,
        [Description("Multi-Currency-India")]
        MultiCurrencyInd = 6,
    }
}
