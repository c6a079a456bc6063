/*
 * Maps a menu item to a newly created screen control and reports, through an out string, which
 * screen view layout that control needs, as the name of a ScreenViewType member. GetUCData first
 * picks a routing id from the item and then switches on it. A few of its cases hand the whole job,
 * view type included, to OthersViewsHelper or FinanceViewsHelper. GetEInvoiceReportUCData switches
 * on MenuItemId alone and builds e-invoice, e-way bill and bulk delete screens, most of them
 * paired with a design object that supplies the report layout. The struct holds no fields, so its
 * default value is ready to use.
 */
using System.Windows.Controls;
using CalroVio.Enums;
using GarbeVik.EInvoiceTrans;
using FI_MasterToolLib.Views.MastersProperties;
using SyveNix.Authorization;
using SyveNix.General;
using SyveNix.Inventory;
using FI_SessionLib.Constants;
using SymeVex.Authorization;
using SymeVex.Views;
using FI_TransDesigner;
using FI_TransDesigner.General;
using JalveRio.Views;
using FenlaTra.Designs;
using SyveNix.PendingsNotifications;
using ZalnoLix.Reports;

namespace GarbeVik.Helpers;

/// <summary>
/// Get User Control data
/// </summary>
public struct ViewsUCHelper
{
    /// <summary>
    /// Get User Control Data
    /// </summary>
    /// <param name="userMenuItemData">User MenuItem Data</param>
    /// <param name="screenViewType">Screen View Type</param>
    /// <returns>User Control</returns>
    public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
    {
        // Defaulting to empty satisfies the out rule; the default case keeps it, so an unknown id
        // returns a blank UserControl with an empty view type.
        screenViewType = string.Empty;
        // Routing id precedence is UserReportId over BaseMenuItemId over MenuItemId. Example:
        // MenuItemId 5001 with BaseMenuItemId 1002 opens AccountsMastersUC; if UserReports is also
        // set and UserReportId is 9914, UserReportWizardWindow opens instead.
        // (AccountsMastersUC is AccountsMstUC here, UserReportWizardWindow UserReportWizardControl.)
        var menuItemId = userMenuItemData.MenuItemId;
        // A BaseMenuItemId of zero or less keeps MenuItemId as the routing id.
        if (userMenuItemData.BaseMenuItemId > 0)
        {
            menuItemId = userMenuItemData.BaseMenuItemId;
        }
        if (userMenuItemData.UserReports && userMenuItemData.UserReportId > 0)
        {
            menuItemId = userMenuItemData.UserReportId;
        }
        // Declared once before the switch because the whole switch block is one scope and two
        // cases need this variable.
        OthersViewsHelper otherView;
        switch (menuItemId)
        {
            // Every case builds a fresh control, so each call returns a new instance; the cases
            // compare against the chosen routing id, not against MenuItemId itself.
            case (int)MenuItemId.FIAccounts:
                screenViewType = ScreenViewType.SingleScreenView.ToString();
                // Only some controls receive the menu data; the rest are built with no arguments.
                return new LanvaTo.Masters.AccountsMstUC(userMenuItemData, true);
            case (int)MenuItemId.FITaxRates:
                screenViewType = ScreenViewType.SingleScreenView.ToString();
                return new TaxRates();
            case (int)MenuItemId.FITaxTypes:
                screenViewType = ScreenViewType.SingleScreenView.ToString();
                return new TaxTypeUC();
            case (int)MenuItemId.AssignExchangeRates:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new AssignCurrencyExchangeRatesUC(userMenuItemData);
            case (int)MenuItemId.BarcodePolicy:
                screenViewType = ScreenViewType.SingleScreenView.ToString();
                return new BarcodePolicyOptionsUC();
            case (int)MenuItemId.PProductSizes:
                screenViewType = ScreenViewType.TableEntryView.ToString();
                return new LanvaTo.Masters.ProductMstUC(userMenuItemData, true);
            // This case, like the other bare numeric cases, matches a literal id that has no
            // MenuItemId member.
            case 1139:
                screenViewType = ScreenViewType.TableEntryView.ToString();
                return new ConversionProcessUC();
            case (int)MenuItemId.CompanyInfo://CompanyInfo
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new CompanyInfo();
            case (int)MenuItemId.MobileReportGeneration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new MobileReportGenerationUC();
            case (int)MenuItemId.NewReportGeneration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new NewReportGenerationUC(new CreateProcedureUC());
            case (int)MenuItemId.UserReportCreation:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new UserReportWizardControl();
            case (int)MenuItemId.EmailConfiguration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new UserEmailConfigurationDataUC();
            case (int)MenuItemId.SMSConfiguration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new SMSConfiguration(userMenuItemData);
            case (int)MenuItemId.WhatsappConfiguration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new WhatsappConfiguration(userMenuItemData);
            case (int)MenuItemId.PendingsNotificationsConfiguration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new PendingsNotificationsUC(userMenuItemData);
            case (int)MenuItemId.BarcodeConfiguration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new BarcodeConfiguration(userMenuItemData);
            // The view type set here is overwritten, because the called GetUCData must assign the
            // same out parameter before it returns.
            case (int)MenuItemId.Options:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                otherView = new OthersViewsHelper();
                // OthersViewsHelper receives the full menu data, not the routing id chosen above.
                return otherView.GetUCData(userMenuItemData, out screenViewType);
            case 9924:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new TCSConfigUC();
            case (int)MenuItemId.VoucherSeriesConfiguration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new AdvancedVoucherSeriesConfigurationUC();
            case (int)MenuItemId.CreateCompanyTemplate:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new CreateCompanyTemplateUC(userMenuItemData);
            case (int)MenuItemId.MenuConfiguration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new SymeVex.Views.MenuConfigurationUC();
            case (int)MenuItemId.SetBranchStatus:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new SetBranchStatusUC();
            case (int)MenuItemId.Users://Users
                screenViewType = ScreenViewType.SingleScreenView.ToString();
                return new UsersUC();
            case (int)MenuItemId.UserRoles://User Roles
                screenViewType = ScreenViewType.SingleScreenView.ToString();
                return new UserRoleMstUC();
            case 9903:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new ClientRegistrationUC(userMenuItemData);
            case (int)MenuItemId.TransactionTool:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new FusilNewTransactionGenerationUC();
            // Features goes through the same delegate as Options, with the same overwrite of the
            // view type.
            case (int)MenuItemId.Features:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                otherView = new OthersViewsHelper();
                return otherView.GetUCData(userMenuItemData, out screenViewType);
            case (int)MenuItemId.MstInfinityCreator:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new UserMastersPropertiesUC();
            case (int)MenuItemId.ChangePassword:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new ChangePassword();
            case (int)MenuItemId.Backup:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new Backup(false);
            case (int)MenuItemId.ApplicationSettings:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new ApplicationSettingsandPrefernces();
            case (int)MenuItemId.BranchPreferences:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new BranchPreferncesUC(userMenuItemData);
            case (int)MenuItemId.UserShortcuts:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new UserShortcuts();
            case (int)MenuItemId.UserStartupScreen:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new UserStartUpScreen();
            // No view type is set here; FinanceViewsHelper's out assignment supplies it.
            case (int)MenuItemId.DashboardConfiguration:
                FinanceViewsHelper finance = new FinanceViewsHelper();
                return finance.GetFinanceOtherViewsData(userMenuItemData, out screenViewType);
            case (int)MenuItemId.UserRights://Users & Rights
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new FI_UserRightsUC();
            case (int)MenuItemId.Synchronization:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new InfinitySyncWindowUC();
            case (int)MenuItemId.SMSURI:
                screenViewType = ScreenViewType.SingleScreenView.ToString();
                return new SMSURIUC();
            case (int)MenuItemId.IndexRebuild:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new IndexRebuildUC();
            case (int)MenuItemId.AuthorizationConfiguration:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new AuthorizationConfiguarationUC(userMenuItemData);
            case (int)MenuItemId.PendingAuthorizations:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                // The control receives MenuItemId rather than the routing id, so an item that
                // reaches this case through its BaseMenuItemId still passes its own id.
                int menuId = userMenuItemData.MenuItemId;
                AuthorizationPendingsDesign design = new AuthorizationPendingsDesign();
                return new AuthorizationsPendingsUC(menuId, design.ReportDesign(), true);
            case (int)MenuItemId.DAUpdation:
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                return new DAUpdation();
            // Unmatched ids return an empty UserControl rather than null, unlike
            // GetEInvoiceReportUCData.
            default:
                return new UserControl();
        }
    }

    /// <summary>
    /// Get Einvoice UserControl
    /// </summary>
    /// <param name="userMenuItemData">User Menu Item Data</param>
    /// <param name="screenViewType">Screen View Type</param>
    /// <returns>User Control</returns>
    public UserControl GetEInvoiceReportUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
    {
        screenViewType = string.Empty;
        // Switching on MenuItemId directly means BaseMenuItemId and UserReportId play no part in
        // this method.
        switch (userMenuItemData.MenuItemId)
        {
            case (int)MenuItemId.EInvoiceCancellation:
                screenViewType = ScreenViewType.ReportWithPeriodView.ToString();
                int menuId = userMenuItemData.MenuItemId;
                EInvoiceCancelDesign design = new EInvoiceCancelDesign();
                // The design builder receives the same MenuItemId that the control is given.
                return new EInvoiceCancellationUC(menuId, design.ReportDesign(userMenuItemData.MenuItemId));
            case (int)MenuItemId.EWaybillGenerationByIRN:
                // This case leaves both the control and the view type to AccERPViewsHelper.
                AccERPViewsHelper einvoiceGsp = new AccERPViewsHelper();
                return einvoiceGsp.GetUCData(userMenuItemData, out screenViewType);
            case (int)MenuItemId.EWayBillCancellation:
                screenViewType = ScreenViewType.ReportWithPeriodView.ToString();
                int eMenuId = userMenuItemData.MenuItemId;
                EWBCancelDesign eWBCancelDesign = new EWBCancelDesign();
                return new EWBCancellationUC(eMenuId, eWBCancelDesign.ReportDesign(userMenuItemData.MenuItemId));
            case (int)MenuItemId.EInvoiceGeneration:
                screenViewType = ScreenViewType.ReportWithPeriodView.ToString();
                int eiMenuId = userMenuItemData.MenuItemId;
                EInvoiceGenerationDesign design1 = new EInvoiceGenerationDesign();
                return new EInvoiceGenerationUC(eiMenuId, design1.ReportDesign(userMenuItemData.MenuItemId));
            case (int)MenuItemId.EWaybillGenerationWithoutIRN:
                screenViewType = ScreenViewType.ReportWithPeriodView.ToString();
                int ewbMenuId = userMenuItemData.MenuItemId;
                EWayBillGenDesign gendesign = new EWayBillGenDesign();
                // This design call takes an empty string as a second argument along with the id.
                return new GarbeVik.EInvoiceTrans.EWaybillGenerationWithoutIRN(ewbMenuId, gendesign.ReportDesign(userMenuItemData.MenuItemId, string.Empty));
            case (int)MenuItemId.VoucherBulkDelete:
                // Bulk delete uses UserMasterWithPeriodView, while the other screens built here
                // use ReportWithPeriodView.
                screenViewType = ScreenViewType.UserMasterWithPeriodView.ToString();
                int bdMenuId = userMenuItemData.MenuItemId;
                BulkDeleteDesignUC bulkDeleteDesignUC = new BulkDeleteDesignUC();
                // Its design object takes no id, and the control gets false as its third argument,
                // where the pending authorizations screen gets true.
                return new BulkDeleteUC(bdMenuId, bulkDeleteDesignUC.ReportDesign(), false);
            default:
                // Unmatched ids return null here, so callers must check for null from this method
                // but for an empty control from GetUCData.
                return null;
        }
    }
}
