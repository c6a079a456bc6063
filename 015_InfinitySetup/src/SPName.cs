/*
 * Stored procedure names; with no explicit values, members number 0 to 6 in declaration order.
 */
namespace InfinitySetup
{
    public enum SPName
    {
        USP_GSTUpgradationHelper,
        USP_LicenseHelper,
        USP_LicenseIssueHelper,
        USP_LicenseUpgradationHelper,
        USP_LicenseReIssueHelper,
        USP_FI_GetMaxMstId,
        USP_CheckSubReleaseUpdate
    }
}
