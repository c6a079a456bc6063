/*
 * License request states with display labels; values 0 to 3 are consecutive, while Cancel is fixed
 * at 7, leaving 4 to 6 unused.
 */
using System.ComponentModel;

namespace InfinitySetup
{
    public enum LicenseRequestStatus
    {
        [Description("Request")]
        Request = 0,
        [Description("Issued")]
        Issued = 1,
        [Description("Upgrade Request")]
        UpgradeRequest = 2,
        [Description("ReIssue Request")]
        ReIssueRequest = 3,
        [Description("Cancel")]
        Cancel = 7
    }
}
