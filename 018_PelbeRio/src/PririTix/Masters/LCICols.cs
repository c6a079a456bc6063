/*
 * One enum of four names numbered implicitly, from AccountNo = 0 through ChargesAmount = 3.
 */
namespace PririTix.Masters
{
    public enum LCICols
    {
        AccountNo, AccountId, ChargesAccId, ChargesAmount
    }
}
