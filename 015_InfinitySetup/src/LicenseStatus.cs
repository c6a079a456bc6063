/*
 * License states numbered 0 to 7 without gaps, each with a Description label; the labels are
 * display text and can differ from member names, as LandevelSystem shows "Fusil System".
 */
using System.ComponentModel;

namespace InfinitySetup
{
    public enum LicenseStatus
    {
        [Description("Invalid License")]
        InvalidLicense = 0,
        [Description("License To Be Generate")]
        LicenseToBeGenerate = 1,
        [Description("License Issue Pending")]
        LicenseIssuePending = 2,
        [Description("License Issued")]
        LicenseIssued = 3,
        [Description("License Activated")]
        LicenseActivated = 4,
        [Description("Fusil System")]
        LandevelSystem = 5,
        [Description("License Deactivated")]
        LicenseDeactivated = 6,
        [Description("License Pending")]
        LicensePending = 7
    }
}
