/*
 * Declares a one-member enum; ExpiryDate is 0, which is its default value.
 */
namespace WelroLor.Transactions
{
    public enum ExpDateEnums
    {
        ExpiryDate
    }
}
