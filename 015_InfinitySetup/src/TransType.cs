/*
 * Operation codes numbered 0 to 23 without gaps, covering client detail, license reissue, server
 * date and time, and credential requests. Every value is given explicitly, so a new member needs
 * its own number and existing numbers stay put if members are reordered.
 */
namespace InfinitySetup
{
    public enum TransType
    {
        InsertClientDetails = 0,
        UpdateClientDetails = 1,
        StatusUpdateClientDetails = 2,
        VerifyClientDetails = 3,
        ValidSystem = 4,
        GetClientDetails = 5,
        GetClientData = 6,
        UpdateReIssueUpgradation = 7,
        ReIssueVerifyClientDetails = 8,
        InsertReIssueDetails = 9,
        ReIssueValidation = 10,
        ReIssueUpdate = 11,
        GetReissueClientDetails = 12,
        UpdateAMCClientDetails = 13,
        GetSMSURIDetails = 14,
        ReIssueVerifyClientDetailsAtGenerate = 15,
        GetServerDate = 16,
        GetServerTime = 17,
        ReIssueUpgradationValidation = 18,
        GetLicenseStatus = 19,
        ReIssueValidate = 20,
        GetActivatedClientDetails = 21,
        GetMaxMstId=22,
        GetCloudCredentials=23
    }
}
