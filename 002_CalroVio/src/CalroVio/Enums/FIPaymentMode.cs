/*
 * Lists four payment modes. Cash is 10 while the others are 1 to 3, so the default value 0 names
 * no member.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum FIPaymentMode
    {
        [Description("Cash")]
        Cash = 10,
        [Description("Card")]
        Card = 1,
        [Description("Cheque")]
        Cheque = 2,
        [Description("Electronic Transfer")]
        ElectronicTransfer = 3
    }
}
