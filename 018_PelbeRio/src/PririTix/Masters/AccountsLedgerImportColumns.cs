/*
 * One enum of five names numbered implicitly, from Date = 0 through Credit = 4.
 */
namespace PririTix.Masters
{
    public enum AccountsLedgerImportColumns
    {
        Date, AccountNo, ContraAccountId, Debit, Credit
    }
}
