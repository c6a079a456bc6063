/*
 * One enum of nineteen names numbered implicitly, from LoanAccount = 0 through NewDepositValue =
 * 18. It is declared in the root PririTix namespace, so code in any nested PririTix namespace sees
 * it without a using directive.
 */
namespace PririTix {
    public enum SocLoanCols
    {
        LoanAccount, Release, LedgerBalance, NetValue, SanctionedValue, GrossWeight, OrnNetWeight,
        LoanAccId, MemberName, MemberId, Tenure, DepositNo, BalancePrinciple,
        DActualValue, DLedgerBalance, DNetValue, DSanctionedValue,
        NewDepositNo,NewDepositValue
    }
}
