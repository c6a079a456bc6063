/*
 * Declares MembersOpeningEnum with fourteen members numbered 0 to 13 by position, so MobileNo is
 * 13.
 */
using Microsoft.Office.Interop.Excel;
using System.Windows;
using System.Windows.Threading;

namespace PririTix.Masters
{
    public enum MembersOpeningEnum
    {
        Series, SeriesNo, MembershipNo, OldNo, MemberName, NoOfShares, EachShare, ShareValue, ShareAccount,
        JoiningFee, JoiningFeeAccount, DividendAccount, DividendPayable, MobileNo
    }
}
