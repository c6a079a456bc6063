/*
 * Maps finance menu items to the user controls that open them and prepares the column
 * configuration those screens start from. FinMenuHelper turns a menu item into a transaction
 * screen, a report tied to an open transaction, or a print-only or full-screen report or utility
 * view, returning the screen view type through an out parameter. OthersViesMenuHelper does the
 * same for device, settings, options, loyalty and price screens. FinScreenConfigData fills a
 * transaction's columns either from a saved view's XML or from the per-menu system design, then
 * applies a default view setting carried in the menu item's Tag. The screen lookups return null
 * for ids they do not know.
 */
using TellaDex.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using System.Collections.Generic;
using System.Windows.Controls;
using System;

namespace GalveFen.Transactions
{
    #region FinMenuHelper

    /// <summary>
    /// Struct with no fields; its methods keep no state between calls, so a default instance can
    /// call them.
    /// </summary>
    public struct FinMenuHelper
    {
        /// <summary>
        /// Returns the transaction screen for a menu item, or null when no case matches.
        /// screenViewType is set once to TransactionScreen and never changed. A user-defined
        /// transaction (BaseMenuItemId &gt; 0 and UserTransaction set) whose base item is in the
        /// "FI Finance" submodule opens the generic FinanceMasterTransaction instead of a fixed
        /// screen.
        /// </summary>
        public UserControl GetUCData(FusilMenuItemData userMenuItemData, out string screenViewType)
        {
            int menuItemId = userMenuItemData.MenuItemId;
            screenViewType = ScreenViewType.TransactionScreen.ToString();
            menuItemId = userMenuItemData.MenuItemId;
            // Both branches need a positive BaseMenuItemId; an item with no base always switches
            // on its own MenuItemId.
            if (userMenuItemData.BaseMenuItemId > 0 && userMenuItemData.UserTransaction)
            {
                string module = string.Empty;
                // Looks up the base item only to read its submodule. If no item is found, module
                // stays empty, the comparison below fails, and the switch runs with the item's own
                // id.
                FusilMenuItemData taskData = (new MenuListHelper()).GetTransLandevelMenuItemDataByMenuItemId(userMenuItemData.BaseMenuItemId.ToString());
                if (taskData != null)
                    module = taskData.SubModule;
                // Exact, case-sensitive match. Any other submodule falls through to the switch
                // with the item's own MenuItemId, not the base id.
                if (module.Equals("FI Finance"))
                    return new FinanceMasterTransaction(userMenuItemData);
            }
            else if (userMenuItemData.BaseMenuItemId > 0 && !userMenuItemData.UserTransaction)
            {
                // A copy of a built-in item that is not a user transaction opens the screen of the
                // item it is based on. For example, an item whose BaseMenuItemId is
                // FMenu.CashReceipts01 gets FinERPCashReceiptsUC.
                menuItemId = userMenuItemData.BaseMenuItemId;
            }
            // Each case builds the screen for one built-in finance transaction type and passes in
            // the caller's menu item data, not the base item's.
            switch (menuItemId)
            {
                case FMenu.PartyReceipts01: // Party Receipts
                    using (FinERPPartyReceiptsUC __Party = new FinERPPartyReceiptsUC(userMenuItemData))
                    {
                        return __Party;
                    }
                case FMenu.PartyPayments01: // Party Payments
                    using (FinERPPartyPaymentsUC _PartyPayments = new FinERPPartyPaymentsUC(userMenuItemData))
                    {
                        return _PartyPayments;
                    }
                case FMenu.CashReceipts01:
                    using (FinERPCashReceiptsUC _receipt = new FinERPCashReceiptsUC(userMenuItemData))
                    {
                        return _receipt;
                    }
                case FMenu.CashPayments01:
                    using (FinERPCashPaymentsUC _payment = new FinERPCashPaymentsUC(userMenuItemData))
                    {
                        return _payment;
                    }
                case FMenu.BankReceipts01:
                    using (FinERPBankReceiptsUC _ReceiptTo = new FinERPBankReceiptsUC(userMenuItemData))
                    {
                        return _ReceiptTo;
                    }
                case FMenu.BankPayments01:
                    using (FinERPBankPaymentsUC _paymentsTo = new FinERPBankPaymentsUC(userMenuItemData))
                    {
                        return _paymentsTo;
                    }
                case FMenu.DebitNote01:
                    using (FinERPDebitNoteUC _debitNote = new FinERPDebitNoteUC(userMenuItemData))
                    {
                        return _debitNote;
                    }
                case FMenu.SupplierCreditNote01:
                    using (FinERPSupCreditNoteUC _supdrCreditNote = new FinERPSupCreditNoteUC(userMenuItemData))
                    {
                        return _supdrCreditNote;
                    }
                case FMenu.CreditNote01:
                    using (FinERPCreditNoteUC _creditNote = new FinERPCreditNoteUC(userMenuItemData))
                    {
                        return _creditNote;
                    }
                case FMenu.CustomerDebitNote01:
                    using (FinERPCustDebitNoteUC _custdrDebitNote = new FinERPCustDebitNoteUC(userMenuItemData))
                    {
                        return _custdrDebitNote;
                    }
                case FMenu.JournalEntries01:
                    using (FinERPJournalEntriesUC _JournalEntery = new FinERPJournalEntriesUC(userMenuItemData))
                    {
                        return _JournalEntery;
                    }
                case FMenu.ContraEntries01:
                    using (FinERPContraEntriesUC _contraEntry = new FinERPContraEntriesUC(userMenuItemData))
                    {
                        return _contraEntry;
                    }
                case FMenu.BookExpense01:
                    using (FinERPBookExpensesUC _BookExpenses = new FinERPBookExpensesUC(userMenuItemData))
                    {
                        return _BookExpenses;
                    }
                case FMenu.BookIncomes01:
                    using (FinERPBookIncomesUC _BookIncome = new FinERPBookIncomesUC(userMenuItemData))
                    {
                        return _BookIncome;
                    }
                case FMenu.OpeningBalances01:
                    using (FinERPOpeningBalancesUC _OpBalance = new FinERPOpeningBalancesUC(userMenuItemData))
                    {
                        return _OpBalance;
                    }
                case FMenu.GiftVouchersIssue:
                    using (GiftVouchersIssueUC giftVouchers = new GiftVouchersIssueUC(userMenuItemData))
                    {
                        return giftVouchers;
                    }
                case FMenu.ReceivablesPayables01:
                    using (FinERPReceivablesPayablesSetOffUC _adjustments = new FinERPReceivablesPayablesSetOffUC(userMenuItemData))
                    {
                        return _adjustments;
                    }
                case FMenu.FIBankRecoTrans01:
                    using (FinERPBRSUC bts = new FinERPBRSUC(userMenuItemData))
                    {
                        return bts;
                    }
                case FMenu.ExFluc01:
                    using (FinERPBookExFluctuationUC fci = new FinERPBookExFluctuationUC(userMenuItemData))
                    {
                        return fci;
                    }
                default:
                    break;
            }
            // Null means the effective id matched none of the finance transaction screens.
            return null;
        }
        /// <summary>
        /// Builds the report for an existing transaction shown in an open screen, and returns the
        /// report control and its query (query stays empty when nothing is built). Returns null
        /// when uc is null, is not a FusilBaseTrans, or has no FMData. The module is read from
        /// userMenuItemData, not from the screen.
        /// </summary>
        public UserControl GetReportFeturesData(string existingTransactionId, FusilMenuItemData userMenuItemData, UserControl uc, out string query)
        {
            query = string.Empty;
            if (uc != null)
            {
                FusilBaseTrans btrans = uc as FusilBaseTrans;
                // The as-cast yields null for any control that is not a FusilBaseTrans, so such
                // screens get no report.
                if (btrans != null && btrans.FMData != null)
                {
                    // "CYRAREL" and "ERP" modules use the dynamic report builder, which also needs
                    // FMData. Every other module uses the accounting statement helper.
                    if (userMenuItemData.Module.Equals("CYRAREL") || userMenuItemData.Module.Equals("ERP"))
                        return new FI_TransDesigner.Helpers.CYRARELDynamicReportsByTransProcess().GetCYRARELReportByTransMenuId(existingTransactionId, btrans._configData, userMenuItemData, btrans.FMData, out query);
                    else
                        return new GenerateStatementHelper().GetAccountingReportByTransMenuId(existingTransactionId, btrans._configData, userMenuItemData, out query);
                }
            }
            return null;
        }
        /// <summary>
        /// Returns a report or utility view for a menu item, matching only on MenuItemId; unlike
        /// GetUCData, BaseMenuItemId is not consulted. Financial statements, the customer
        /// outstanding summary and the authorization reports are PrintOnly. Party return filing,
        /// GSTR validation and GSTR report screens, dashboard configuration and accounting
        /// migration are CompleteScreen. An unknown id leaves screenViewType empty and returns
        /// null.
        /// </summary>
        public UserControl GetOtherViewsData(FusilMenuItemData userMenuItemData, out string screenViewType)
        {
            screenViewType = string.Empty;
            int menuItemId = userMenuItemData.MenuItemId;
            switch (menuItemId)
            {

                case FMenu.TrialBalance:
                    // Each case sets the view type before creating the control, so the out value
                    // matches the control returned.
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int ReportMenuItemId = userMenuItemData.MenuItemId;
                    // The statement reports take the menu id, a design built for it, a false flag
                    // and the full menu item data.
                    using (GarbeVik.FITraialBalanceReportUC res = new GarbeVik.FITraialBalanceReportUC(ReportMenuItemId, new GarbeVik.FITrialBalanceDesign().ReportDesign(userMenuItemData.MenuItemId), false, userMenuItemData))
                    {
                        return res;
                    }
                case FMenu.ProfitAndLoss:
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int PROfileMenuItemId = userMenuItemData.MenuItemId;
                    using (GarbeVik.DynamicAddedReports.ProfitAndLossReport dei = new GarbeVik.DynamicAddedReports.ProfitAndLossReport(PROfileMenuItemId, new GarbeVik.DynamicAddedReports.ProfitAndLossReportDesign().ReportDesign(userMenuItemData.MenuItemId), false, userMenuItemData))
                    {
                        return dei;
                    }
                case FMenu.TradingAndProfitAndLoss:
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int MenuItemId = userMenuItemData.MenuItemId;
                    using (GarbeVik.FITradingAndProfitAndLossReportUC res = new GarbeVik.FITradingAndProfitAndLossReportUC(MenuItemId, new GarbeVik.FITradingAndProfitAndLossDesign().ReportDesign(userMenuItemData.MenuItemId), false, userMenuItemData))
                    {
                        return res;
                    }

                case FMenu.BalanceSheet:
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int BalSheetMenuItemId = userMenuItemData.MenuItemId;
                    // The balance sheet and detailed profit and loss designs are built by calling
                    // ReportDesign without the menu id, unlike the other designs in this switch.
                    using (GarbeVik.DynamicAddedReports.BalanceSheetReport bei = new GarbeVik.DynamicAddedReports.BalanceSheetReport(BalSheetMenuItemId, new GarbeVik.DynamicAddedReports.BalanceSheetReportDesign().ReportDesign(), false, userMenuItemData))
                    {
                        return bei;
                    }
                case FMenu.ProfitLossDetailed:
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int PROFILEMenuItemId = userMenuItemData.MenuItemId;
                    using (GarbeVik.FIProfitAndLossReportUC pri = new GarbeVik.FIProfitAndLossReportUC(PROFILEMenuItemId, new GarbeVik.FIProfitAndLossDesign().ReportDesign(), false, userMenuItemData))
                    {
                        return pri;
                    }
                case FMenu.BalanceSheetSummary:
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int BalMenuItemId = userMenuItemData.MenuItemId;
                    using (GarbeVik.FIBalanceSheetSummaryReportUC bsp = new GarbeVik.FIBalanceSheetSummaryReportUC(BalMenuItemId, new GarbeVik.FIBalanceSheetDesign().ReportDesign(userMenuItemData.MenuItemId), false, userMenuItemData))
                    {
                        return bsp;
                    }
                case FMenu.CustomerOutstandingFollowup:
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int fmMenuItemId = userMenuItemData.MenuItemId;
                    // This summary report takes no flag argument, only the id, its design and the
                    // menu item data.
                    using (CustomerOutstandingFollowupSummaryReportUC comr = new CustomerOutstandingFollowupSummaryReportUC(fmMenuItemId, new CustomerOutstandingFollowupSummaryDesign().ReportDesign(userMenuItemData.MenuItemId), userMenuItemData))
                    {
                        return comr;
                    }
                case FMenu.CheckPartyReturnsFiling:
                    // The filing, validation and GSTR screens receive only the menu item data and
                    // take the full screen.
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    using (GalveFen.Transactions.Reports.CheckPartyReturnFilingDetailsUC _PartyPayments = new GalveFen.Transactions.Reports.CheckPartyReturnFilingDetailsUC(userMenuItemData))
                    {
                        return _PartyPayments;
                    }
                case FMenu.GSTR1UploadValidations:
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    using (GalveFen.Transactions.Reports.GSTR1UploadValidationsUC gstr1 = new GalveFen.Transactions.Reports.GSTR1UploadValidationsUC(userMenuItemData))
                    {
                        return gstr1;
                    }
                case FMenu.GSTR2UploadValidations:
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    using (GalveFen.Transactions.Reports.GSTR2UploadValidationsUC gstr2 = new GalveFen.Transactions.Reports.GSTR2UploadValidationsUC(userMenuItemData))
                    {
                        return gstr2;
                    }
                case FMenu.GSTR3B: // for GSTR3B Report
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    using (GarbeVik.TaxReports.GSTR3BReportUC _gstr3b = new GarbeVik.TaxReports.GSTR3BReportUC(userMenuItemData))
                    {
                        return _gstr3b;
                    }
                case FMenu.GSTR1Report: // for GSTR1 Report
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    using (GarbeVik.TaxReports.GSTR1ReportUC _gstr1 = new GarbeVik.TaxReports.GSTR1ReportUC(userMenuItemData))
                    {
                        return _gstr1;
                    }
                case FMenu.GSTR2Report: // for GSTR2 Report
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    using (GarbeVik.TaxReports.GSTR2ReportUC _gstr2 = new GarbeVik.TaxReports.GSTR2ReportUC(userMenuItemData))
                    {
                        return _gstr2;
                    }
                case FMenu.GSTR9Report: // for GSTR9 Report
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    using (GarbeVik.TaxReports.GSTR9ReportUC _gstr9 = new GarbeVik.TaxReports.GSTR9ReportUC(userMenuItemData))
                    {
                        return _gstr9;
                    }
                case FMenu.FIFinanceTransactionAuthorizationPending: //FI COMPLETED TRANSCTION PENDING AUTHORIZATION
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int fiTransctionPendingAuthorizationMenuItemId = userMenuItemData.MenuItemId;
                    // All three authorization reports receive only the id and its design, not the
                    // menu item data.
                    using (GarbeVik.DynamicAddedReports.AuthorizationPendingsReportUC comr = new GarbeVik.DynamicAddedReports.AuthorizationPendingsReportUC(fiTransctionPendingAuthorizationMenuItemId, new GarbeVik.DynamicAddedReports.AuthorizationPendingsReportDesign().ReportDesign(userMenuItemData.MenuItemId)))
                    {
                        return comr;
                    }
                case FMenu.PendingsAuthorization: //Completed transaction pending authorization
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int menuItemId1 = userMenuItemData.MenuItemId;
                    using (GarbeVik.DynamicAddedReports.PendingsAuthorizationReportUC comr = new GarbeVik.DynamicAddedReports.PendingsAuthorizationReportUC(menuItemId1, new GarbeVik.DynamicAddedReports.PendingsAuthorizationReportUCDesign().ReportDesign(userMenuItemData.MenuItemId)))
                    {
                        return comr;
                    }
                case FMenu.UnAuthorizeReport://Unauthorized Users Report
                    screenViewType = ScreenViewType.PrintOnly.ToString();
                    int menuItemId2 = userMenuItemData.MenuItemId;
                    using (GarbeVik.DynamicAddedReports.UnAuthorizeReportUC comr = new GarbeVik.DynamicAddedReports.UnAuthorizeReportUC(menuItemId2, new GarbeVik.DynamicAddedReports.UnAuthorizeReportUCDesign().ReportDesign(userMenuItemData.MenuItemId)))
                    {
                        return comr;
                    }

                // The dashboard configuration and migration screens are created without any menu
                // item data.
                case FMenu.FormVI7DashboardConfiguration: //Dashboard configuration
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new FI_TransDesigner.Themes.DashBoardConfigurationUC();
                case FMenu.FIAccountingMigration:
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new GalveFen.Migration.FIAccountingMigrationUC();

                default:
                    break;
            }
            return null;

        }
    }

    #endregion

    #region OthersViesMenuHelper

    /// <summary>
    /// Maps device, e-way bill and e-invoice settings, options, features, loyalty points and
    /// set-prices screens to their controls. Every match is a CompleteScreen view, and only
    /// MenuItemId is read. An unknown id yields an empty view type and null.
    /// </summary>
    public class OthersViesMenuHelper
    {
        public UserControl GetUCData(FusilMenuItemData userMenuItemData, out string screenViewType)
        {
            screenViewType = string.Empty;
            switch (userMenuItemData.MenuItemId)
            {
                case FMenu.FVI7DeviceInitilazation: // ZRA Device Initilazation
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new JalveRio.Views.ZRADeviceInitilazation(userMenuItemData);
                case FMenu.ESDRegistration: // ESD Device Re-registration
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new JalveRio.Views.ESDRegistrationUC(userMenuItemData);
                case FMenu.VEFDConfiguration: // VEFD Device Configuration
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new JalveRio.Views.VEFDConfigurationUC(userMenuItemData);
                // These two ids come from FMenuItemStockTransfers rather than FMenu. Case labels
                // in one switch must differ, so their values cannot equal any FMenu id used here.
                case FMenuItemStockTransfers.EWB_Configuration: //EWB Settings
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new JalveRio.Views.EWBSettingsUC(userMenuItemData);
                case FMenuItemStockTransfers.EInvoice_Configuration: //E-Invoice Settings
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new JalveRio.Views.EInvoiceSettingsUC(userMenuItemData);
                // Options is the only screen here built without the menu item data.
                case FMenu.OptionsMenuItemId: // Options
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new JalveRio.Options.OptionsUC();
                case FMenu.FinanceFeatures: // CheckAvailableofFeatures
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new JalveRio.Features.FIFeaturesUC(userMenuItemData);
                case FMenu.LoyalityPointsDefinition: // Loyality Points Definition
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new FI_TransDesigner.Loyalti.LoyalityPointsDefinitionUC(userMenuItemData);
                case FMenu.SetPrices: // Set Prices
                    screenViewType = ScreenViewType.CompleteScreen.ToString();
                    return new FI_TransDesigner.SetPricesUC(userMenuItemData);
                default:
                    break;
            }
            return null;
        }
    }

    #endregion

    #region FinScreenConfigData
    /// <summary>
    /// Struct with no fields that produces the FTransFeaturesData column configuration a screen
    /// starts from.
    /// </summary>
    public struct FinScreenConfigData
    {
        /// <summary>
        /// Resolves a transaction screen's columns in three steps. First it picks the effective id:
        /// BaseMenuItemId when positive, else MenuItemId. Next it takes columns from the saved view
        /// named by ViewName if that view has XML, otherwise from the system design for that id.
        /// Finally it copies a default view setting from Tag. An unmatched id with no view returns
        /// configData as given, apart from DefaultVS.
        /// </summary>
        public FTransFeaturesData GetTransactionColumns(FusilMenuItemData fmData, FTransFeaturesData configData, object uc)
        {
            int menuItemId = fmData.MenuItemId;
            // For example, a user copy based on FMenu.JournalEntries01 uses the journal entries
            // design, whatever its own MenuItemId is.
            if (fmData.BaseMenuItemId > 0)
                menuItemId = fmData.BaseMenuItemId;

            // Records whether a saved view supplied the configuration, so the system design below
            // is skipped.
            bool IsFromReportView = false;
            if (!string.IsNullOrEmpty(fmData.ViewName))
            {
                string viewXmlData = new TransHelpers().GetViewData(fmData.ViewName);
                // A view whose XML comes back empty falls back to the system design below.
                if (viewXmlData != null && !string.IsNullOrEmpty(viewXmlData))
                {
                    // Rebuilds configData from the view XML, discarding the incoming object. uc is
                    // cast to FusilBaseTrans and IFContextMenu, and a uc of another type reaches
                    // the builder as null.
                    configData = new FusilPopupButtonWithViewDataProcess(uc as FusilBaseTrans).PrepreConfigData(viewXmlData,uc as FI_TransDesigner.Rules.IFContextMenu);
                    IsFromReportView = true;
                }
            }
            if (!IsFromReportView)
            {

                // Each design receives uc and the current configData and returns the configuration
                // with that transaction type's system-defined columns.
                switch (menuItemId)
                {
                    case FMenu.PartyReceipts01:
                        configData = new FinERPPartyReceiptsDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.PartyPayments01:
                        configData = new FinERPPartyPaymentsDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.CashReceipts01:
                        configData = new FinERPCashReceiptsDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.CashPayments01:
                        configData = new FinERPCashPaymentsDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.BankReceipts01:
                        configData = new FinERPBankReceiptsDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.BankPayments01:
                        configData = new FinERPBankPaymentsDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.DebitNote01:
                        configData = new FinERPDebitNotesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.SupplierCreditNote01:
                        configData = new FinERPSupCreditNotesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.CreditNote01:
                        configData = new FinERPCreditNotesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.CustomerDebitNote01:
                        configData = new FinERPCustDebitNotesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.JournalEntries01:
                        configData = new FinERPJournalEntriesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.ContraEntries01:
                        configData = new FinERPContraEntriesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.BookExpense01:
                        configData = new FinERPBookExpensesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.BookIncomes01:
                        configData = new FinERPBookIncomesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.OpeningBalances01:
                        configData = new FinERPOpeningBalancesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.GiftVouchersIssue:
                        configData = new GiftVouchersIssuesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.FIBankRecoTrans01:
                        configData = new FIERPBRSDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.ExFluc01:
                        configData = new FinERPBookExFluctuationDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case FMenu.ReceivablesPayables01:
                        configData = new FinERPReceivablesPayablesSetOffDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    default:
                        break;
                }
            }
            #region Ref View Sync
            // Only items based on another item take a default view setting from Tag. For
            // FReportToTransData, only a non-empty VS is copied, so an empty VS keeps the existing
            // DefaultVS. Any other Tag type is written as its ToString text.
            if (fmData.BaseMenuItemId > 0)
            {
                if (fmData.Tag != null)
                {
                    if (fmData.Tag is FReportToTransData)
                    {
                        FReportToTransData fi = (FReportToTransData)fmData.Tag;
                        if (fi.VS != null && !string.IsNullOrEmpty(fi.VS))
                            configData.DefaultVS = fi.VS;
                    }
                    else
                    {
                        // For example, a string Tag is stored unchanged as DefaultVS.
                        configData.DefaultVS = fmData.Tag.ToString();
                    }
                }
            }
            #endregion
            return configData;
        }

        /// <summary>
        /// For bank allocations, document attachment and standing instructions, builds the
        /// configuration from scratch, ignoring the incoming configData. It then overlays the
        /// user-defined columns saved under the menu id's string form. Any other id returns
        /// configData untouched and skips the user-column merge.
        /// </summary>
        public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData, object uc)
        {

            bool isvalid = false;
            switch (menuItemId)
            {
                case FMenu.BankAllocations: // BankAllocations
                    // Bank allocation columns are generated first and passed to the design, which
                    // builds the configuration from them.
                    List<TransColumnPropertiesData> _BACols = new FBAHelper().BANewDesingAndFillingProcess();
                    configData = new FI_TransDesigner.OtherWindows.FBADesign().GetBACols(_BACols);
                    // The functionality list is derived from the configuration just built, so it
                    // must follow GetBACols.
                    configData.screenFunctionalityList = new FI_TransDesigner.OtherWindows.FBADesign().GetFunctionality(configData);
                    isvalid = true;
                    break;
                case FMenu.DocumentAttachment: //Document Attachment
                    configData = new AccDocAttachmentDesign().GetDACols();
                    // Document attachment seeds header defaults through FConfigHelper, while
                    // standing instructions use this struct's own AddHeaderMembersToDictionary.
                    new FConfigHelper().AddHeaderMembersToDictionary(configData);
                    isvalid = true;
                    break;
                case FMenu.StandingInstructionsManager: //Standing Instructions
                    configData = new FI_TransDesigner.OtherWindows.AccStandingInstructionDesign().GetStandingInstructionDesignCols();
                    AddHeaderMembersToDictionary(configData);
                    isvalid = true;
                    break;
                default:
                    break;
            }
            // isvalid is set only by the three known cases, so user-defined columns are merged
            // only onto a freshly built design.
            if (isvalid)
            {
                // The menu id is passed as a string and keys which saved user-defined columns are
                // merged in.
                configData = new FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);
            }
            return configData;
        }
        /// <summary>
        /// Seeds the header value dictionary with one entry per header column, keyed by column
        /// name. Each entry holds the column's data type and a default value from
        /// FV2DesignerHelper, based on its CommonMst, DataType and CustomDataType.
        /// </summary>
        private void AddHeaderMembersToDictionary(FTransFeaturesData configData)
        {
            for (int i = 0; i < configData.HeaderColsList.Count; i++)
            {
                // Existing entries are kept as they are, and a repeated column name is added only
                // once. For example, two header columns both named X produce one entry, taken from
                // the first.
                if (!configData._headerData._MyDict.ContainsKey(configData.HeaderColsList[i].ColumnName))
                {
                    configData._headerData._MyDict.Add(configData.HeaderColsList[i].ColumnName, new FTransValuesData()
                    {
                        DataType = configData.HeaderColsList[i].DataType,
                        TValue = new FV2DesignerHelper().GetDefaultValue(configData.HeaderColsList[i].CommonMst, configData.HeaderColsList[i].DataType, configData.HeaderColsList[i].CustomDataType)
                    });
                }
            }
        }
    }
    #endregion
}
