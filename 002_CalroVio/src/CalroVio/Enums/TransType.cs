namespace CalroVio.Enums
{
    /// <summary>
    /// Server request kinds numbered implicitly from 0 in declaration order. Inserting or
    /// reordering a member changes the number of every member after it. Any stored or transmitted
    /// numeric value would then point at the wrong request.
    /// </summary>
    public enum TransType
    {
        GetAuthId,
        ChecLogoutDoneOrNot,
        GetAuthorizationData,
        GetClientAMCRenewalDateData,
        UpdateDataBaseStatus,
        UpdateAMCRenewalDateData,
        ValidationForHolidays,
        UpdateAMCRDateForLandevelSystem,
        GetClientRegistrationData,
        GetAMCRenewalDateData,
        InactiveUnWantedUsers,
        GetServerDate,
        GetCompanyInfoData,
        GetUserRequiredBranches,
        GetUserLoginCommonMstData,
        GetUserLoginFilterMenuData,
        GetOptionsForMenus,
        GetFeaturesForMenus,
        GetAppsetting,
        GetLastVoucherDateForBackDateEntry,
        CheckAndInsertUserLogData,
        GetMaxUserMenuId,
        GetLastVSVN,
        ValidationForUserMenuId,
        InsertUserLogData,
        GetDataBaseName,
        GetUserLoginUserDefinedMenuData,
        GetModuleWiseMenusDataForOtherUsers,
        GetModuleWiseMenusDataForAdminstrator,
        GetUsersBasedOnUserId,
        GetShiftsDataBasedOnServerTime,

        GetCompanyVoucherCharacter,
        GetReleaseNoData,
        /// <summary>
        /// Several members are declared on one line, but they are still numbered in order from left
        /// to right.
        /// </summary>
        GetBranchCodeIdForRequiredBranch, GetUserWiseBranchesListWithoutProperties, GetMstBaseUnitData, GetPrintFormat,
        SetPrintFormat, GetMasterIdByBranchWise, GetLastVNo, UpdatePrintFormat, GetSchedulingReports, GetReportConfigurationData,
        GetPrintFormatUserWise, GetCompanyInfoPrintFormat, SetReportConfigurationData, SetUserDefinedMenuData, GetTaxRatesData,
        GetSMSConfigurationData, GetSMURIData, Backup,
        CreateNewDB, GetLicenseData, GetShortcutsForDashboard, CreateProcedures, GetMaxUserReportId, SaveUserReport, GetMstAssignedColumnsData, GetMstColumnCreationData,
        GetMstAssignMasterData, GetMstLandevelCreateMasterTypeData, GetMaxMstColumnIdData, GetMaxToolMstIdData, ValidateToolMst,
        ColumnNameValidation, ImportMasters, AssignColumnValidation, CreateMstWithProperties, ClearAllTransactionsData, ClearAllEditedTransactionData,
        ClearAllDeletedTransactionData, SetUserRights, GetReleaseNoDataForSync, GetOfflineSyncExecutionProcedureFromServer, CheckProcedureExistsOrNot, CreateTables, CreateTypes,
        SetOptionsNew,CheckIfSameVSExists, GetBranchPreferences, 
        /// <summary>
        /// GetEInvEWBSandBoxData and GetEInvEWBSandboxData (further down) differ only by letter
        /// case. C# treats them as two distinct members with different numbers.
        /// </summary>
        CreateOrAlterProcedure,DropProcedure, AlterProcedures, GetDocumentLocation, UserReportInsertAndUpdate,GetEInvEWBSandBoxData,GetEInvEWBData,

        GetEInvClinetData,SaveOrUpdateEInvClientData,SaveOrUpdateEWBClientData,GetEWBClinetData,GetFAppSettingsData
        ,GetDBIdFromServer,GetMaxDBIdFromServer,SetDBId,InsertDBIdDetails,SaveVoucherHistory,SaveDraftVoucherHistory,GetMaxTransId,GetMaxPendingId,GetMaxCustomerId,
        CheckOfflineReleaseCompatability, GetMaxMstId, GetMaxDraftId, SavePivotReport, GetMaxBId,
        GetMaxBarcodeId,GetEInvEWBSandboxData,GetEInvAPIData,GetEWBAPIData,GetMaxChassisNoId,GetMaxBatchId, SaveUpdateVoucherHistory,
        RestoreDeletedVouchersSaveHistory, GetSubReleaseNoData,
        GetBarcodesData, SetBarcodesData,GetWhatsappIntegrationStatus, CheckWhatsappIntegrationStatus,SendRequestForWhatsapp, GetMainReleaseData,
        GetCloudCredentials,
        GetMaxClientKey, InsertFI_AppConfigDetails, InsertAppConfigDetails, GetMaxAppConfigClientKey, GetAppConfigDetails, CheckIsLandevelSystem, GetExpandedMasterData,
        GetMstDataWithProp, SearchAccountsTree, SaveFScreenSaveHistoryData
    }
}
