/*
 * One enum of two names numbered implicitly: AccountNo = 0 and DepositNo = 1.
 */
namespace PririTix.Masters
{
    public enum DepositImportColumns
    {
        AccountNo, DepositNo
    }
}
