/*
 * Maps a user's menu selection to the screen control that opens for it, and reports through an out
 * string which kind of screen that is: Master, Import, Transaction_Voucher or Reports. GetUCData
 * first decides which id to dispatch on. That is the item's own MenuItemId, or its BaseMenuItemId
 * when the item is based on another menu item and is not a user transaction. A switch over the
 * societies menu enum then builds the matching control. Entry screens receive the full menu item
 * data, and the three report screens receive a separately built report design. Ids with no case
 * yield null.
 */
using CalroVio;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using System.Windows.Controls;
using PririTix.Masters;
using PririTix.Reprots;
using PririTix.Transactions;

namespace PririTix.Helpers
{
    /// <summary>
    /// Holds no state, so callers can use a default instance to call GetUCData.
    /// </summary>
    public struct SocERPMenuHelper
    {
        /// <summary>
        /// Returns the control for the menu item, or null when the resolved id matches no case.
        /// screenViewType is set on every path: each case overwrites it before returning, and the
        /// default case keeps the initial value, so a null control always comes with
        /// "Transaction_Voucher".
        /// </summary>
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            Enums.ScreenViewType viewType = Enums.ScreenViewType.Transaction_Voucher;
            // Assigned up front because C# requires an out parameter to be set on every return
            // path, including the default case that returns null.
            screenViewType = viewType.ToString();
            // The id used for dispatch; it stays the item's own id unless the base-item rule below
            // replaces it.
            var menuItemId = userMenuItemData.MenuItemId;

            #region Transaction and Report base menu item
            // A positive BaseMenuItemId marks an item derived from another menu item; zero or a
            // negative value leaves dispatch on MenuItemId.
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                // For user transaction items, the base item's transaction data is looked up by its
                // id converted to a string. menuItemId is not changed in this branch, so the
                // switch still runs on the item's own id.
                if (userMenuItemData.UserTransaction)
                {
                    var subModuleName = string.Empty;
                    var objMenuListHelper = new MenuListHelper();
                    var tranData = objMenuListHelper.GetTransLandevelMenuItemDataByMenuItemId(
                        userMenuItemData.BaseMenuItemId.ToString());
                    // A null lookup result leaves subModuleName empty instead of throwing.
                    if (tranData != null) subModuleName = tranData.SubModule;
                }
                else
                {
                    // Non-transaction items open the screen of their base item. Example:
                    // MenuItemId 500 with BaseMenuItemId 40 and UserTransaction false dispatches
                    // on 40, while the report cases below still pass 500 as their control id.
                    menuItemId = userMenuItemData.BaseMenuItemId;
                }
            }
            #endregion

            // Each case sets viewType and copies its name into screenViewType before building the
            // control, so the view type the caller receives matches the returned screen.
            switch (menuItemId)
            {
                // Opening uploads, the configuration screen and the detail imports all report the
                // Import view type.
                case (int)Enums.SocietiesERPMenuEnums.ShareMemberUpload:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    using (Soc_MemberOpeningsUC entryUC = new Soc_MemberOpeningsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.SocietiesConfiguration:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    using (Soc_SocietiesConfigUC entryUC = new Soc_SocietiesConfigUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.LoanOpenings:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    using (Soc_LoanOpeningsUC entryUC = new Soc_LoanOpeningsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                // Member creation is the only case reported as a Master view, and its control
                // takes an extra argument, true.
                case (int)Enums.SocietiesERPMenuEnums.ShareMemberCreation:
                    viewType = Enums.ScreenViewType.Master;
                    screenViewType = viewType.ToString();
                    using (Soc_MembersCreationMstUC entryUC = new Soc_MembersCreationMstUC(userMenuItemData, true))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.LoanApplication:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_LoansUC entryUC = new Soc_LoansUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                // Cash and bank payments share one pair of case labels and open the same control
                // type, built from the same menu data.
                case (int)Enums.SocietiesERPMenuEnums.CashPayments:
                case (int)Enums.SocietiesERPMenuEnums.BankPayments:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_CashPaymentsUC entryUC = new Soc_CashPaymentsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                // Cash and bank receipts likewise share one control type.
                case (int)Enums.SocietiesERPMenuEnums.CashReceipts:
                case (int)Enums.SocietiesERPMenuEnums.BankReceipts:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_CashReceiptsUC entryUC = new Soc_CashReceiptsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.LoanBearingReceipts:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_LoanReceiptsUC entryUC = new Soc_LoanReceiptsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.Deposits:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_DepositsUC entryUC = new Soc_DepositsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.DepositInterestCalculations:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_InterestCalculationsUC entryUC = new Soc_InterestCalculationsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.DepositAccountClosing:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_AccountClosingUC entryUC = new Soc_AccountClosingUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.Transfers:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_TransfersUC entryUC = new Soc_TransfersUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.LoanInterestCalculations:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_LoanInterestCalculationsUC entryUC = new Soc_LoanInterestCalculationsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                // Report cases build their design object first and pass its ReportDesign result
                // together with the item's own MenuItemId, not the resolved menuItemId. This case
                // reports Import even though it opens a report screen, and it passes true as an
                // extra argument.
                case (int)Enums.SocietiesERPMenuEnums.AuthorizationReport:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    var ucID = userMenuItemData.MenuItemId;
                    Soc_PendingsAuthDesign reportDesign = new Soc_PendingsAuthDesign();
                    return new Soc_PendingsAuthorizationReportUC(ucID, reportDesign.ReportDesign(), true);
                // ReportDesign here takes this same case's menu enum value, so the design depends
                // on the report itself rather than on the user's menu id.
                case (int)Enums.SocietiesERPMenuEnums.AuthorizeAndUnAuthorizeAndDeleteVoucherReport:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    var ucID2 = userMenuItemData.MenuItemId;
                    Soc_AuthorizeAndUnAuthorizeReportDesign authReportDesign = new Soc_AuthorizeAndUnAuthorizeReportDesign();
                    return new Soc_DeleteAuthorizeAndUnAuthorizeVouchersReportUC(ucID2, authReportDesign.ReportDesign((int)Enums.SocietiesERPMenuEnums.AuthorizeAndUnAuthorizeAndDeleteVoucherReport));
                // The dues list is the one case reported with the Reports view type.
                case (int)Enums.SocietiesERPMenuEnums.DuesListReport:
                    viewType = Enums.ScreenViewType.Reports;
                    screenViewType = viewType.ToString();
                    var ucID3 = userMenuItemData.MenuItemId;
                    DuesListReportDesignUC dutListReportDesign = new DuesListReportDesignUC();
                    return new DuesListReportUC(ucID3, dutListReportDesign.ReportDesign((int)Enums.SocietiesERPMenuEnums.DuesListReport));
                case (int)Enums.SocietiesERPMenuEnums.AdditionalShares:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_AdditionalSharesUC entryUC = new Soc_AdditionalSharesUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.ShareTransfers:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_ShareTransfersUC entryUC = new Soc_ShareTransfersUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.ShareDividendTransfers:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_ShareDividendUC entryUC = new Soc_ShareDividendUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.ShareWithdrawals:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_SharewithdrawalsUC entryUC = new Soc_SharewithdrawalsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.Notices:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_NoticesUC entryUC = new Soc_NoticesUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                // SanctionSchedule opens the loan top-up control.
                case (int)Enums.SocietiesERPMenuEnums.SanctionSchedule:
                    viewType = Enums.ScreenViewType.Transaction_Voucher;
                    screenViewType = viewType.ToString();
                    using (Soc_LoanTopUpUC entryUC = new Soc_LoanTopUpUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                // The remaining upload and ledger-import cases all report Import.
                case (int)Enums.SocietiesERPMenuEnums.DepositOpeningsUpload:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    using (Soc_DepositOpeningsUC entryUC = new Soc_DepositOpeningsUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.OrnamentDetailsUpload:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    using (Soc_OrnamentDetailsImportUC entryUC = new Soc_OrnamentDetailsImportUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.DepositDetailsUpload:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    using (Soc_DepositDetailsImportUC entryUC = new Soc_DepositDetailsImportUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.AccountLedgers:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    using (Soc_AccountsLedgerImportUC entryUC = new Soc_AccountsLedgerImportUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                case (int)Enums.SocietiesERPMenuEnums.LoanChargesTabUpload:
                    viewType = Enums.ScreenViewType.Import;
                    screenViewType = viewType.ToString();
                    using (Soc_LoanChargesTabImportUC entryUC = new Soc_LoanChargesTabImportUC(userMenuItemData))
                    {
                        return entryUC;
                    }
                // Unknown ids fall through to null, including user transaction items whose own id
                // has no case.
                default:
                    return null;
            }
        }
    }
}
