/*
 * Numbers the pending set-off tabs explicitly from 1 to 10. The first seven carry Descriptions
 * equal to their identifiers. No member is 0, so the enum's default value matches no tab.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum PendingSetoffTabIds
    {
        [Description("Products")]
        Products = 1,
        [Description("BA")]
        BA = 2,
        [Description("CreditVoucher")]
        CreditVoucher = 3,
        [Description("HBalance")]
        HBalance = 4,
        [Description("ReceivablesSetoff")]
        ReceivablesSetoff = 5,
        [Description("PayablesSetoff")]
        PayablesSetoff = 6,
        [Description("BRSBounce")]
        BRSBounce = 7,

        // Named by callers in the other parts.
        Cr = 8,
        Dr = 9,
        Pendingsetoff = 10
    }
}
