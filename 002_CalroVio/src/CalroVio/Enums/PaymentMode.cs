/*
 * Lists four payment modes, 0 to 3. Only ElectronicTransfer's Description differs from its
 * identifier, by adding a space.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum PaymentMode
    {
        [Description("Cash")]
        Cash,
        [Description("Card")]
        Card, 
        [Description("Cheque")]
        Cheque,
        [Description("Electronic Transfer")]
        ElectronicTransfer,
    
    }
}
