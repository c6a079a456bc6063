/*
 * Declares LoanOpeningEnum with 24 members whose integer values follow declaration order, starting
 * with Series at 0.
 */
using Microsoft.Office.Interop.Excel;
using System.Windows;
using System.Windows.Threading;

namespace PririTix.Masters
{
    public enum LoanOpeningEnum
    {
        Series, SeriesNo, LoanDate, MembershipNo, OldNo,
        LoanAmount, IntRate, Tenure, DueDate, PaidPrinciple, LastIntCalDate, PenalIntCalDate,
        PendingPrinciple, PendingInterest, PenalInterestRate, PenalGraceDays, PaidInterest,
        PaidPenal, PaidOtherCharges, AdditionalAmount, RatePerGram, LoanSanctioner, EMIRoundoffAmt,
        /// <summary>
        /// Values are positional, so inserting a member above this one moves LastEMIDate from 23.
        /// </summary>
        LastEMIDate
    }
}
