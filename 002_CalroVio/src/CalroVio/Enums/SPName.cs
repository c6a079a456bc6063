/*
 * Lists routine names as enum members with no explicit values, so the compiler numbers all 401
 * members from 0 upward in declaration order, from USP_FI_DashBoardConfiguration at 0 to
 * UpdateDatas at 400. Enum.ToString() and nameof return each identifier exactly as written, so its
 * spelling, casing and underscores are the text any caller gets. Region directives only group
 * lines in the editor; they neither reset nor skip a number.
 */
namespace CalroVio.Enums
{
    /// <summary>
    /// No member has a Description attribute, so the identifier is the only text a member carries,
    /// and Enum.Parse, which matches case-sensitively by default, needs that exact text to find it.
    /// </summary>
    public enum SPName
    {
        /// <summary>
        /// As the first member it takes value 0, which is also what default(SPName) and an
        /// unassigned SPName field hold.
        /// </summary>
        USP_FI_DashBoardConfiguration,

        USP_FI_AMCRenewalDate,

        USP_FI_BranchCodeForRequiredBranch,

        USP_FI_ReleaseNoAndDataBase,

        USP_FI_GetModuleWiseMenus,

        USP_FI_UserLoginUserDefinedMenu,

        USP_FI_UserLoginCommonMst,

        USP_FI_UserRequiredBranches,

        USP_FI_VoucherCharcter,

        /// <summary>
        /// Value 9. USP_CompanyInfo (28) and GetCompanyInfo further down are separate members with
        /// their own values, so a text match must use the full identifier and not a shared suffix.
        /// </summary>
        USP_FI_CompanyInfo,

        /// <summary>
        /// Value 10. It differs from USP_FI_AMCRenewalDate (1) only by the FI_ segment, and the two
        /// are distinct members.
        /// </summary>
        USP_AMCRenewalDate,

        USP_FI_UserLoginFilterMenu,

        USP_FI_ServerDateAndTime,

        USP_UpdateClientReginfo,

        USP_ClientRegistration,

        USP_BackDatedEntries,

        USP_GeneralShiftsMst,

        USP_FI_Authorization,

        USP_ClientSideLIC_Prop_Updation,

        USP_UserLog,

        USP_UserMenuItemGeneration,

        USP_FI_UserWiseBranches,

        USP_FI_ProductMstBaseUnit,

        /// <summary>
        /// Value 23, while USP_FI_Printing is 48. In the same way USP_Tools is 26 and USP_FI_Tools
        /// is 51.
        /// </summary>
        USP_Printing,

        USP_GettingMaxId,

        USP_FI_GetLastVSForReprint,

        USP_Tools,

        USP_Configuration,

        USP_CompanyInfo,

        USP_UserLoginTaxRates,

        USP_DBOperations,

        USP_FI_CreateFIProcedures,

        USP_UserReports,

        /// <summary>
        /// The CYRAREL stock pair runs Insert then Delete (33, 34), and the hold pair that follows
        /// does the same (35, 36).
        /// </summary>
        USP_CYRARELCurrentStockInsert,

        USP_CYRARELCurrentStockDelete,

        USP_CYRARELHoldCurrentStockInsert,

        USP_CYRARELHoldCurrentStockDelete,

        USP_UserAndUserRoleStatusReport,

        USP_EditedMstReport,

        USP_EditedVouchersReport,

        USP_DeletedVouchersReport,

        USP_SavedVouchersReport,

        USP_EditAuthenticatedVouchersReport,

        USP_UserDefinedReport,

        USP_FI_MST_ToolReports,

        USP_MaxMstId,

        USP_FI_Mst_Import,

        USP_ExecutiveMst,

        USP_FI_Printing,

        USP_FIClearLogData,

        USP_AssignExchangeRate,

        /// <summary>
        /// Value 51, the last member before the Accounts region. The region directive does not
        /// restart counting, so the next member is 52.
        /// </summary>
        USP_FI_Tools,

        #region Accounts
        /// <summary>
        /// Value 52. The eight members of this region take 52 to 59: six against-invoice header,
        /// body and validation entries in ZRA and plain forms, then two CopyVNo entries.
        /// </summary>
        FSP_Acc_ZRA_AgainstInvHeaderFilling,

        FSP_Acc_ZRA_AgainstInvBodyFilling,

        FSP_Acc_AgainstInvBodyFilling,

        FSP_Acc_AgainstInvHeaderFilling,

        FSP_Acc_ZRA_AgainstInvValidation,

        FSP_Acc_AgainstInvValidation,

        FSP_Acc_CopyVNoBodyFilling,

        FSP_Acc_CopyVNoHeaderFilling,
        #endregion

        #region Retail General Features
        /// <summary>
        /// Values 60 and 61. The body entry comes before the header entry, as in the Accounts
        /// CopyVNo pair at 58 and 59.
        /// </summary>
        FSP_CYRAREL_CopyVNoBodyFilling,

        FSP_CYRAREL_CopyVNoHeaderFilling,
        #endregion

        /// <summary>
        /// Value 62. It sits between regions, so adding a member anywhere above it shifts this
        /// value and every later value by one.
        /// </summary>
        USP_FI_UserWiseBranchPreferences,

        USP_GV_IssueReport,

        USP_FI_UserRights,

        #region EFRIS
        /// <summary>
        /// The EFRIS region holds 65 to 69: one validation entry, then header and body entries for
        /// SR, then for PR.
        /// </summary>
        FSP_Acc_EFRIS_AgainstInvValidation,

        FSP_Acc_EFRIS_SRAgainstInvHeaderFilling,

        FSP_Acc_EFRIS_SRAgainstInvBodyFilling,

        FSP_Acc_EFRIS_PRAgainstInvHeaderFilling,

        FSP_Acc_EFRIS_PRAgainstInvBodyFilling,
        #endregion

        #region Mstupdation

        /// <summary>
        /// Value 70, the only member inside this region.
        /// </summary>
        USP_MstRatesImportValidationProcedure,

        #endregion

        USP_Import_BaseUnitAndAliasValidationProcedure,

        USP_Import_MstBaseUnitInsertionProcedure,

        USP_Import_UniqueMstCodeInsertionProcedure,

        USP_OfflineSyncExecutionProcedure,

        USP_CreateUSP_OfflineSyncExecutionProcedureInClient,

        USP_OLSSyncForBarcodeMst,

        USP_Import_AlterImportProcedure,

        USP_FI_RestoreVoucherDelete,

        USP_FinReceivableOrPayablesSetOff,

        USP_FI_DocumentAttachments,

        USP_FI_PendingsAuthorization,

        USP_CYRAREL_PRAPOSDateRangeGettingQuery,

        USP_CYRAREL_PRAPOSVoucherWiseFillingQuery,

        USP_CYRAREL_PRAPOSCustomerWiseGettingQuery,

        USP_CYRAREL_PRAPOSBarcodeWiseFillingQuery,

        USP_CYRAREL_PRAPOSCustomerIdWiseGettingQuery,

        USP_CYRAREL_PRAPOSCustomerMobileNoWiseGettingQuery,

        USP_AccSRASICustomerIdWiseGettingQuery,

        USP_AccSRASICustomerMobileNoWiseGettingQuery,

        USP_AccSRASICustomerWiseGettingQuery,

        USP_AccSRASIDateRangeGettingQuery,

        USP_AccSRASIVoucherWiseFillingQuery,

        USP_DALDEFENSal_SRASIBarcodeWiseFillingQuery,

        USP_DALDEFENSal_SRASICustomerIdWiseGettingQuery,

        USP_DALDEFENSal_SRASICustomerMobileNoWiseGettingQuery,

        USP_DALDEFENSal_SRASICustomerWiseGettingQuery,

        USP_DALDEFENSal_SRASIVoucherWiseFillingQuery,

        USP_DALDEFENSal_SRASIDateRangeGettingQuery,

        /// <summary>
        /// Value 99. The sandbox variant follows at 100, and USP_GSP_MultiComp_EInvoiceEWaybillData
        /// sits much later at 150.
        /// </summary>
        USP_GSP_EInvoiceEWaybillData,

        USP_GSP_EInvoiceEWaybillSandboxData,

        USP_BookExchangeFluctuation,

        USP_BookExFluctuationForZeroBalance,

        USP_BookExFlucEditedVoucher,

        FSP_CYRAREL_StockProductionAttributesUpdationReport,

        FSP_Acc_EFRIS_SRStatusUpdationToVoided,

        FSP_Acc_EFRIS_GetPendingSIForUpload,

        FSP_Acc_EFRIS_GetPendingPVForUpload,

        FSP_Acc_EFRIS_StockVariationReport,

        USP_GetAuthorizeAndUnAuthorizeReport,

        USP_FI_VoucherSaveHistory,

        USP_FI_GetMaxTransId,

        USP_FI_GetMaxPendingId,

        USP_FI_GetMaxCustomerId,

        USP_FI_GetMaxMstId,

        /// <summary>
        /// Value 115. The identifier is kept exactly as spelled here, so a caller that builds the
        /// name from text must spell it the same way to parse it.
        /// </summary>
        USP_PivotConfiguraion,

        USP_FI_GetMaxDraftId,

        USP_Soc_GetAuthorizeAndUnAuthorizeReport,

        USP_Soc_PendingsAuthorization,

        FSP_AdhocSales_GetSaleVouchersDataWithCashBills,

        FSP_AdhocSales_GetSaleVouchersData,

        /// <summary>
        /// The five UserRights_Get members take 121 to 125. The later USP_Get..._Report members
        /// (375 to 379) are a separate group with different values.
        /// </summary>
        USP_UserRights_GetMasters,

        USP_UserRights_GetTransactions,

        USP_UserRights_GetReports,

        USP_UserRights_GetSettings,

        USP_UserRights_GetTools,

        FSP_Payroll_GetEmployeeDetailsInBulkPaySlip,

        FSP_Payroll_GetEmployeePayComponentsInBulkPayslip,

        FSP_Auto_GetVehicleDetails,

        FSP_Auto_GetCustomerDetails,

        FSP_Auto_GetJobcardNoDetails,

        FSP_Soc_LinkedTransactionsReport,

        FSP_Auto_JobcardBookingCancellation,

        /// <summary>
        /// Value 133, the last member before the ERP block.
        /// </summary>
        FSP_Auto_LinkedTransaction,

        /// <summary>
        /// The ERP stock members mirror the CYRAREL and FMCG stock routines under their own names.
        /// </summary>
        FSP_ERP_CurrentStockDelete,

        /// <summary>
        /// Value 135. The ERP stock pair lists Delete (134) before Insert, the reverse of the
        /// CYRAREL pair at 33 and 34.
        /// </summary>
        FSP_ERP_CurrentStockInsert,

        FSP_ERP_CopyVNoBodyFilling,

        FSP_ERP_CopyVNoHeaderFilling,

        FSP_ERP_HoldCurrentStockInsert,

        FSP_ERP_HoldCurrentStockDelete,

        FSP_ERP_PRAPOSCustomerMobileNoWiseGettingQuery,

        FSP_ERP_PRAPOSCustomerIdWiseGettingQuery,

        FSP_ERP_PRAPOSCustomerWiseGettingQuery,

        FSP_ERP_PRAPOSDateRangeGettingQuery,

        FSP_ERP_PRAPOSBarcodeWiseFillingQuery,

        FSP_ERP_PRAPOSVoucherWiseFillingQuery,

        FSP_ERP_StockProductionAttributesUpdationReport,

        FSP_ERP_StockSearchReportData,

        USP_FI_GetMaxBarcodeId,

        USP_FI_GetMaxBId,

        USP_GSP_MultiComp_EInvoiceEWaybillData,

        FSP_Auto_JobcardInvHeaderFilling,

        FSP_Auto_JobcardInvValidation,

        FSP_Auto_JBInvBodyProductsFilling,

        FSP_Auto_JBInvLabourProductsFilling,

        /// <summary>
        /// The ASM stock pair takes 155 and 156 with Insert first. The FMCG pair
        /// USP_FMCGCurrentStockInsert and USP_FMCGCurrentStockDelete takes 177 and 178.
        /// </summary>
        FSP_ASM_CurrentStockInsert,

        FSP_ASM_CurrentStockDelete,

        FSP_Auto_JobcardInvReturnFilling,

        FSP_Auto_JIReturnLabourFilling,

        FSP_Auto_JobcardNoDateRangeGettingQuery,

        FSP_Auto_JBVoucherGettingQuery,

        FSP_Auto_JobcardNoGettingQuery,

        FSP_Auto_JBVoucherWiseHeaderFillingQuery,

        FSP_AutoJobcard_CopyVNoHeaderFilling,

        FSP_AutoJobcard_CopyVNoBodyFilling,

        FSP_Autolabour_CopyVNoBodyFilling,

        FSP_ASM_GetMaxChassisNoId,

        FSP_ASM_AgainstInvValidation,

        FSP_ASM_AgainstInvHeaderFilling,

        FSP_ASM_AgainstInvBodyFilling,

        FSP_ASM_CopyVNoHeaderFilling,

        FSP_ASM_CopyVNoBodyFilling,

        FSP_ASM_GetPDIJobcardNoDetails,

        FSP_FMCG_GetMaxBatchId,

        FSP_ASM_CRMEnquiryValidation,

        FSP_ASM_AgainstSEHeaderFilling,

        FSP_ASM_AgainstSEBodyFilling,

        USP_FMCGCurrentStockInsert,

        USP_FMCGCurrentStockDelete,

        FSP_FMCG_CopyVNoBodyFilling,

        FSP_FMCG_CopyVNoHeaderFilling,

        FSP_Acc_BOMFillProcess,

        FSP_Acc_GetLastPRatesInSimpleProduction,

        FSP_Acc_GetWtAvgRatesInSimpleProduction,

        USP_CheckSubReleaseUpdate,

        USP_VoucherBulkDelete,

        USP_FI_GetMaxFBId,

        USP_WhatsappIntegrationData,

        FSP_ERP_SRAPOSBarcodeWiseFillingQuery,

        FSP_ERP_FG_RMBodyBarcodeSearch,

        FSP_ASM_VPB2FillingQuery,

        FSP_ASM_PRAgainstInvValidation,

        USP_FI_VoucherReNumbering,

        USP_CancelledVouchersReport,

        USP_FIAccountMst,
        /// <summary>
        /// Value 195, the last member before the block that starts at Acc_Sp_GetCustomerInvoices
        /// (196). The lower-case usp_ prefix is part of the identifier and of its ToString text.
        /// </summary>
        usp_R_CloudDBDetailsForSQLAuth,

        // Named by callers in the other parts.
        Acc_Sp_GetCustomerInvoices,
        /// <summary>
        /// From here each line holds one member, so values rise by exactly one per line: this one
        /// is 197, and UpdateDatas at the end is 400.
        /// </summary>
        Acc_Sp_GetCustomerInvoicesByMobileNo,
        Acc_Sp_GetCustomerInvoicesByName,
        Acc_SP_GetData,
        Acc_Sp_GetPurchaseBill,
        AgainstFillSCSP,
        AuthorizationPendingsProcess,
        BranchWiseMultiCompany_Update_EWBAPI_AuthDetails,
        CancelledVouchers,
        CheckAgainstVoucherNoSN,
        ClientKeyCRUD,
        CYRARELUpdateFCurrentStockInDelete,
        CYRARELUpdateFCurrentStockInHoldTransDelete,
        CYRARELUpdateHoldFCStock,
        DataFetcherSP,
        DuplicationCheck,
        ERPInvTrans,
        ERP_LinkedRecords,
        ERP_RestoreTheDeletedVoucher,
        ERP_SavedVouchers,
        ERP_UserAndUserRoleStatus,
        FAUTO_DELETE_F_CURRENT_STOCK,
        FAUTO_UPDATE_F_CURRENT_STOCK,
        FCreateBarcode,
        FCustomerMaxNos,
        FFillDocumentLocation,
        FGetJobcardAndllForSelectedGetData,
        FGetUserinfo,
        FGSP,
        FIAccGet_InvoiceByCustomerId,
        FIAccGet_InvoiceByCustomerName,
        FIAccGet_InvoiceByDateRange,
        FIAccGet_InvoiceByMobileNo,
        filluserwiseshift,
        FiProcGetDetailsAgInv,
        FIsp_Soc_GetLinkedTransInfo,
        FIX_SetReportMenuPermissions,
        FI_F_FillApiLoginDetailsByAppkey_EInvoice,
        FI_F_FillEwayApiSession,
        FI_Split,
        FI_SP_AutoFillInvoiceConversionLessForCancellation,
        FI_SP_AutoFillInvoiceItemsForCancellation,
        FI_SP_GetJobcardAndDetailsCols,
        FI_SP_GetMstCore,
        FI_Sp_OfflineSync_ExeUpdateScript,
        FI_Sp_OfflineSync_GetExeUpdateScript,
        FI_SP_SIUD_LibraryReleases,
        FI_SP_UA_01,
        FI_SP_UA_04,
        FI_UspGetConnectedCompanyName,
        FI_USPGetEInvDetails,
        FLoginUser,
        FPL_Masters,
        FSP_Acc_UnHoldGetJobData,
        FSP_ASM_ChassisNoUpdation,
        FSP_Colving_SalesInvForSR,
        FSP_GetCYRARELCheckList,
        FSP_GetCYRARELExchangeBody,
        FSP_GetCYRARELExchId,
        FSP_GetVoucherSeriesTransListBody,
        FSP_GetVoucherSeriesTransListHeader,
        FSP_Select_Acc_SalesInvoiceBody,
        FSP_Select_Acc_SalesInvoiceHeader,
        FunGetExecTempTableGetClause,
        FunGetExecTempTableGetClauseForErp,
        FunGetExecTempTableGetClauseForFmcg,
        FunGetVoucherValidations,
        F_AutoFillApiLoginDetailsByASPUserId,
        GeneralMstData,
        GetAllLocationInfoDetails,
        GetBOMDetailsForProduction,
        GetBulkDeleteData,
        GetCompanyData,
        GetCompanyInfo,
        GetCYRARELDetailsbyBarcodeView,
        GetFMGCBatchesMstId,
        GetLastPeriodRateOfProduct,
        GetMaxChassisNoMstId,
        GetMstList,
        GetNextVS,
        GetServiceCopyVoucherBody1Details,
        GetServiceCopyVoucherBodyDetails,
        GetServiceCopyVoucherHeaderDetails,
        GetSMTP,
        GetUserLogInfo,
        GetUserMenuList,
        GetUserReportsData,
        GetVehicleDetailsForPopUp,
        GetVoucherSeriesNoFromMenuItemId,
        GetWeightedAvgRateOfProduct,
        GetXmlScript,
        gv_Issue,
        G_PM_InsertMIData,
        InsertReportConfiguration,
        InvoiceGetByBarcode,
        InvoiceGetByCustomerId,
        InvoiceGetByCustomerName,
        InvoiceGetByDateRange,
        InvoiceGetByMobileNo,
        LandevelCompanyInfo,
        LandevelSync,
        Landevel_FI_GetBranchPreferencesByUserId,
        Landevel_FI_GetDetailsByMenuItemId,
        Landevel_FI_GetFIQueryCommonData,
        ManageMasterTableData,
        moduleTrans_V_1_Sp_FMCG_CopyVoucher_Body,
        moduleTrans_V_1_Sp_FMCG_CopyVoucher_Header,
        moduleTrans_V_1_Sp_FMCG_CurrentStockDeletion,
        moduleTrans_V_1_Sp_FMCG_CurrentStockUpdation,
        PartyMst,
        Proc_Get_Master_Base_Unit,
        RGFFCStockUpdation,
        RptTranAuthorizationInfo,
        spCloudData,
        SPC_InitialLoad,
        SPErpFCurrentStockUpdationInHoldTransQuery,
        SPErpUpdateFcurrentStockQueryInDelete,
        SPErpUpdateFcurrentStockQueryInHoldTransDelete,
        spFIGetIBillDetailsView,
        spFIGetInvoiceDateRangeDataCIDView,
        spFIGetInvoiceDateRangeDataCNameView,
        spFIGetInvoiceDateRangeDataMobNoView,
        spFIGetInvoiceGetDataByDateRangePRView,
        spFin_Rpt_SPAttributeUpdation,
        spFin_Rpt_StockSearchNew,
        spGetCustomerDetailsByCustomer,
        spGetLinkedTransBodyByTransid,
        SPLandevelGetirbBodyWB,
        SPLandevelGetirbHeaderWB,
        SPRGetEditedMst,
        SPR_UpdateGSPDetailsForBranchWiseMultiCompanyEInvoice,
        SPR_UpdateGSPDetailsForSandboxEinvoice,
        spSCBCheckandUncheck,
        SP_CMD_MASTERS,
        SP_ExcuteStatement,
        Sp_FillJobCardingByInvoiceForCancellation,
        sp_Fill_AutoSR_ASEToSI,
        SP_FI_Mst_Details,
        Sp_FI_ProcessVoucherRenumbering,
        SP_GetDocumentLocation,
        SP_GetMaxMenuItemId,
        SP_GetMaxVoucherDate,
        SP_GetServerDate,
        /// <summary>
        /// Value 339. SP_GetDocumentLocation (335) is a different member, and because the two names
        /// differ in underscores as well as case, even case-insensitive parsing keeps them apart.
        /// </summary>
        sp_get_document_location,
        SP_Print_Format,
        SP_Trans_GetBalance,
        SP_Trans_GetBalance_ZeroVisible,
        SP_Trans_JIToJBReturn_HeaderData,
        SP_Trans_JIToJBReturn_InvNo,
        SP_Trans_JIToJBReturn_LProducts,
        SP_Trans_JIToJBReturn_Products,
        SP_Trans_VapiD,
        TransGetData,
        UDSP_GetCompanyInfoByMenuItemNameUserNameForPrint,
        UDSP_GetPrintFormatsByMenuItemNameUserNameForPrint,
        udsp_GetUserCustomReportMenus,
        UpdateErpFCurrentStock,
        UpdateFCurrentStockInDeleteTrans_ERP,
        UpdateFMCGCurrentStockFromFStockLedgerInDelete,
        UpdateFMCGCurrentStockFromStockLedger,
        Update_EWBAPI_AuthDetails,
        UspSelecttbl_FMReportSenderType,
        USP_BodyFilling,
        USP_GETALLTEST,
        usp_GetBIdMaxNoForAppReference,
        usp_GetBIdMaxNoTrns,
        USP_GET_JC_DETAILS,
        USP_GET_PANDING_SETOFF,
        USP_HeaderFilling,
        /// <summary>
        /// Values 365 and 366. The trailing 72 and 73 are part of these identifiers and have no tie
        /// to the values.
        /// </summary>
        USP_MstBaseUnitAndAliasProcedure72,
        USP_MstBaseUnitAndAliasProcedure73,
        usp_SEL_SYS_DeletedVouchersDtl,
        usp_SEL_SYS_EditedVouchersDtl,
        usp_SEL_SYS_ExchangeRates,
        Zp_CompanyPreferences,
        /// <summary>
        /// Value 371. The leading underscore is legal in a C# identifier and is part of the text
        /// ToString returns, as with the three _Dp_ members after it.
        /// </summary>
        _AA_FTrans_PDI_JobcardDetails,
        _Dp_SpProcessGettingMaxDraftId,
        _Dp_SpProcessGettingMaxPendingId,
        _Dp_SpProcessGettingMaxTransIdDataList,
        USP_GetMasters_Report,
        USP_GetReports_Report,
        USP_GetSettings_Report,
        USP_GetTools_Report,
        USP_GetTransactions_Report,
        SP_AuthorizedAndUnAuthorizedVouchers,
        SRP_GetPendingsVouchers,
        GetMasterTableInfo,
        USP_GenerateNewPayslipforEmployees,
        USP_PayrollComponents,
        spSRAutoASM_InvoiceValidate,
        spSRAutoASM_InvoiceSelectHeader,
        spSRAutoASM_InvoiceSelectBody,
        spSRAutoASM_ASEValidate,
        spSRAutoASM_ASESelectHeader,
        spSRAutoASM_ASESelectBody,
        spSRAutoASM_ProformaSelectHeader,
        spSRAutoASM_ProformaSelectBodyB2,
        spSRAutoASMPRSelectHeaderEFRIS,
        /// <summary>
        /// Value 394, next to spSRAutoASMPRSelectHeaderEFRIS at 393. The two names differ only by
        /// an underscore, as do spSRAutoASM_PRSelectHeader (397) and spSRAutoASMPRSelectHeader
        /// (399).
        /// </summary>
        spSRAutoASM_PRSelectHeaderEFRIS,
        spSRAutoASM_PRSelectBodyEFRIS,
        spSRAutoASMPRSelectHeaderZRA,
        spSRAutoASM_PRSelectHeader,
        spSRAutoASM_PRSelectBody,
        spSRAutoASMPRSelectHeader,
        /// <summary>
        /// Value 400, the last member. A member appended after it gets 401 and leaves every
        /// existing value unchanged, while a member inserted anywhere above shifts all later
        /// values.
        /// </summary>
        UpdateDatas
    }

}
