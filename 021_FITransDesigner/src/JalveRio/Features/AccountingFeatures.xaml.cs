/*
 * Switches accounting features on and off from button clicks: some enable handlers call a helper
 * directly, others open a selection dialog through FeaturesHelper, and most disable handlers ask
 * the user to confirm first. FeaturesHelper fills a FeaturesUC grid with menu items from the
 * modules configured in the login session and shows it in a CustomWindow. When the OK button
 * fires, it splits the rows by their "Select" value into checked and unchecked MenuItemId lists.
 * Checked ids go to the enable routine picked by the stored tool column id, and unchecked ids
 * drive removal scripts run in one batch. GetFeaturesViewDataNew must run before the OK handler,
 * because it stores _toolColId1, _popup_message_and_title, _uc and _cwin for the handler to read.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using WelneTor.AccSetup;
using WelneTor.Helpers;
using FI_TransDesigner.CustomControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


namespace JalveRio.Features
{
    /// <summary>
    /// Interaction logic for AccountingFeaturesUC.xaml
    /// </summary>
    public partial class AccountingFeaturesUC : UserControl
    {
        #region Private Variables
        /// <summary>
        /// Helpers the click handlers delegate to: _helper turns TToolColIds values into the tool
        /// column id strings, and the other four carry out the enable and disable work.
        /// </summary>
        private MstScript _helper;
        private AccToolScriptHelpr _accHelp;
        private ZRAToolScriptHelper _zraHelp;
        private FeaturesHelper _ftsHelp;
        private FeaturesReportsHelper _reportsHelp;
        #endregion

        public AccountingFeaturesUC()
        {
            InitializeComponent();
            // Creates an FIModuleWIseSetup from the session's connection string, configured
            // modules, integration type, version and database mode, and does not keep the
            // instance.
            new FIModuleWIseSetup(LoginUserSession._connectionString, LoginUserSession._AppConfigModulesList,LoginUserSession.IntegrationType, LoginUserSession._FVersion, LoginUserSession._dataBaseMode);
        }

        private void btnPBalQEnable_Click(object sender, RoutedEventArgs e)
        {
            // The description passed here must match one of the case labels in
            // _cwin__ButtonOkClickEvent; otherwise the dialog opens but no enable routine runs on
            // OK. The second argument becomes the dialog title and the start of the removal
            // message.
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(TToolColIds.AccBalQty), "Product Balance Qty");
        }

        private void btnPBalQDisable_Click(object sender, RoutedEventArgs e)
        {
            MSGHelper msgh = new MSGHelper();
            // The feature is disabled only when the confirmation returns true; declining changes
            // nothing.
            if (msgh.MessageBox(MessageType.Warning, "Are you sure, want to Disable 'Product Balance Qty'?", "Yes", "No"))
            {
                _accHelp.AccountingProductBalQtyDisable();
            }
        }

        private void btnUEnable_Click(object sender, RoutedEventArgs e)
        {
            AccInsertionProcess insert_proc = new AccInsertionProcess();
            // Gathers the report file names and the stored procedure file names first, then hands
            // both lists to the reports view for the Accounting module.
            List<string> rslt = insert_proc.ReportFileList();
            List<string> sslt = insert_proc.AccStoredProceduresFilesList();

            _reportsHelp.GetReportsViewDataNew(LoginUserSession.GetEnumDescription(GALBEVIKModule.Accounting), rslt, sslt);
        }

        private void btnUDisable_Click(object sender, RoutedEventArgs e)
        {
            MSGHelper msgh = new MSGHelper();
            if (msgh.MessageBox(MessageType.Warning, "Are you sure, want to Disable 'Accounting Reports'?", "Yes", "No"))
            {
                _accHelp.DisableAccountingReportsFeature();
            }
        }

        private void btnAccNegEnable_Click(object sender, RoutedEventArgs e)
        {
            // Uses the AccNegativeStock description as the tool column id, which routes OK to
            // AccNegativeStockEnable and removal to RemoveAssigningScriptForNegStockCols.
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(TToolColIds.AccNegativeStock), "Negative Stock Validation");
        }

        private void btnAccNegDisable_Click(object sender, RoutedEventArgs e)
        {
            MSGHelper msgh = new MSGHelper();
            if (msgh.MessageBox(MessageType.Warning, "Are you sure, want to Disable 'Negative Stock Validation'?", "Yes", "No"))
            {
                _accHelp.AccNegativeStockDisable();
            }
        }

        private void btnZRAReportsEnable_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other features, the ZRA reports are enabled and disabled without a
            // confirmation prompt.
            _zraHelp.ZRAAccountingReportsEnableProcess();
        }

        private void btnZRAReportsDisable_Click(object sender, RoutedEventArgs e)
        {
            _zraHelp.ZRADisableReport();
        }

        private void btnGenPendingsEnable_Click(object sender, RoutedEventArgs e)
        {
            _accHelp.EnableGenPendingsReports();
        }

        private void btnMultiUnitEnable_Click(object sender, RoutedEventArgs e)
        {
            CYRARELToolScriptHelpr helpr = new CYRARELToolScriptHelpr();
            // Multi Units goes through the CYRAREL helper with a fixed feature key. The same key must
            // be used when disabling.
            helpr.CYRARELFeatureEnable("EnableMultiUnits", "Multi Units", "FI Accounting");
        }

        private void btnMultiUnitDisable_Click(object sender, RoutedEventArgs e)
        {
            CYRARELToolScriptHelpr helpr = new CYRARELToolScriptHelpr();
            // The key and name match the ones used in btnMultiUnitEnable_Click.
            helpr.CYRARELFeatureDisable("EnableMultiUnits", "Multi Units");
        }

        private void btnFreeQtyEnable_Click(object sender, RoutedEventArgs e)
        {
            // Free Qty is the one case whose enable and removal calls also receive the matching
            // DataRows, not just the menu item ids.
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(TToolColIds.FreeQty), "Free Qty");
        }

        private void btnFreeQtyDisable_Click(object sender, RoutedEventArgs e)
        {
            MSGHelper msgh = new MSGHelper();
            if (msgh.MessageBox(MessageType.Warning, "Are you sure, want to Disable 'Free Qty'?", "Yes", "No"))
            {
                _accHelp.AccountingFreeQtyDisable();
            }
        }

        private void btnZRASmartInvoiceEnable_Click(object sender, RoutedEventArgs e)
        {
            MSGHelper msgh;
            // A true result lets the user confirm enabling; a false result only shows the "already
            // enabled" warning and makes no change.
            if (_accHelp.ValidateSmartInvoiceEnabled())
            {
                msgh = new MSGHelper();
                if (msgh.MessageBox(MessageType.Warning, "Are you sure, want to Enable 'ZRA Smart Invoice'?", "Yes", "No"))
                {
                    _accHelp.AccountingZRASmartInvoiceEnable();
                }
            }
            else
            {
                msgh = new MSGHelper();
                msgh.MessageBox(MessageType.Warning, "ZRA Smart Invoice Already Enabled.");
            }
        }

        private void btnZRASmartInvoiceDisable_Click(object sender, RoutedEventArgs e)
        {
            MSGHelper msgh = new MSGHelper();
            if (msgh.MessageBox(MessageType.Warning, "Are you sure, want to Disable 'ZRA Smart Invoice'?", "Yes", "No"))
            {
                _accHelp.AccountingZRASmartInvoiceDisable();
            }
        }
    }

    #region new Structure
    /// <summary>
    /// Value type that holds the dialog state between opening the feature window and handling its
    /// OK button. IsCloudConnString is the only public setting and is passed only to the pendings
    /// notifications enable routine.
    /// </summary>
    public struct FeaturesHelper
    {
        AccToolScriptHelpr _accHelp;
        TransToolScript _fetHelp;
        FeaturesUC _uc;
        CustomWindow _cwin;
        /// <summary>
        /// Title of the feature dialog; also the start of the "removed successfully" message.
        /// </summary>
        string _popup_message_and_title;
        /// <summary>
        /// Tool column id saved by GetFeaturesViewDataNew; both switch statements branch on it.
        /// </summary>
        string _toolColId1;
        CYRARELToolScriptHelpr _rgfhelp;
        MSGHelper _msgh;
        ERPToolScriptHelpr _erphelp;
        public bool IsCloudConnString;
        /// <summary>
        /// Shows a 500 by 500 modal window with the transactions of one module and returns the
        /// MenuItemId of every row whose Select value reads "true" in any letter case. It returns
        /// an empty list when the user does not click OK, when the table is null or when it has no
        /// rows.
        /// </summary>
        public List<int> GetFeaturesViewData(string module)
        {
            int uli = 0;
            FeaturesDesigns design = new FeaturesDesigns();
            var uc1 = new FeaturesUC(uli, design.ReportDesign(uli), false);
            uc1.GetTransactionsList(module);
            var win = new CustomWindow(uc1, "Ok", "Close", "Transactions");
            win.Width = 500;
            win.Height = 500;
            uc1.win = win;
            win.ShowDialog();
            if (win.OKClicked == true)
            {
                var table = uc1._design.GetBodyDataSource();
                if (table != null)
                {
                    if (table.Rows.Count > 0)
                    {
                        // Example: rows with Select True, false and TRUE and MenuItemId 5, 7 and 9
                        // give [5, 9]. Each MenuItemId must convert to an Int32, or
                        // Convert.ToInt32 throws.
                        return table.AsEnumerable().Where(x => x["Select"].ToString().ToLower().Equals("true")).Select(y => Convert.ToInt32(y["MenuItemId"])).ToList();
                    }
                    else
                    {
                        return new List<int>();
                    }
                }
            }
            return new List<int>();
        }

        /// <summary>
        /// Same flow as the single-module overload, but returns null rather than an empty list when
        /// the dialog is cancelled or the table is null or empty. Callers must check for null. If
        /// rows exist but none is selected, it still returns an empty list.
        /// </summary>
        public List<int> GetFeaturesViewData(List<string> moduleList)
        {
            int uli = 0;
            FeaturesDesigns design = new FeaturesDesigns();
            var uc1 = new FeaturesUC(uli, design.ReportDesign(uli), false);
            uc1.GetTransactionsList(moduleList);
            var win = new CustomWindow(uc1, "Ok", "Close", "Transactions");
            win.Width = 500;
            win.Height = 500;
            uc1.win = win;
            win.ShowDialog();
            if (win.OKClicked == true)
            {
                var table = uc1._design.GetBodyDataSource();
                if (table != null)
                {
                    if (table.Rows.Count > 0)
                    {
                        return table.AsEnumerable().Where(x => x["Select"].ToString().ToLower().Equals("true")).Select(y => Convert.ToInt32(y["MenuItemId"])).ToList();
                    }
                }
            }
            return null;
        }

        public void GetFeaturesViewDataNew(string toolColId, string popup_message)
        {
            // Only modules present in the session configuration are offered; see
            // GetModuleNamesList for the order.
            var moduleList = GetModuleNamesList();
            _toolColId1 = toolColId;
            _popup_message_and_title = popup_message;

            int uli = 0;
            FeaturesDesigns design = new FeaturesDesigns();
            _uc = new FeaturesUC(uli, design.ReportDesign(uli), false);
            // The tool column id is passed to the grid along with the modules, so the grid can
            // reflect the feature being configured.
            _uc.GetTransactionsList(moduleList, toolColId);
            _cwin = new CustomWindow(_uc, "Assign / Remove", "Close", popup_message, false);
            // Caps the window at 200 pixels less than the primary screen in each direction, then
            // sizes it to its content. On a 1920 by 1080 screen the limits are 1720 by 880.
            _cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            _cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            _cwin.SizeToContent = SizeToContent.WidthAndHeight;
            _cwin.btnOk.Width = 120;
            // The OK button raises _cwin__ButtonOkClickEvent, which decides on its own whether to
            // close the window; ShowDialog blocks until it does.
            _cwin._ButtonOkClickEvent += _cwin__ButtonOkClickEvent;
            _uc.win = _cwin;
            _cwin.ShowDialog();
        }

        private void _cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // Reads the unfiltered rows, so rows hidden by a grid filter still count as checked or
            // unchecked.
            var table = _uc._design.GetBodyDataSourceWithoutFilter();
            if (table != null)
            {
                if (table.Rows.Count > 0)
                {
                    // Rows whose Select reads "true" in any letter case are the items to enable.
                    var check_list = table.AsEnumerable().Where(x => x["Select"].ToString().ToLower().Equals("true")).Select(y => Convert.ToInt32(y["MenuItemId"])).ToList();
                    if (check_list != null)
                    {
                        if (check_list.Count > 0)
                        {
                            // An empty result means success. The PartyBalance, TCSAccount and
                            // CreditLimit cases return nothing here, so result stays empty for
                            // them.
                            var result = "";
                            // A tool column id that matches no case enables nothing but still goes
                            // on to the removal step below.
                            switch (_toolColId1)
                            {
                                case "PartyBalance":
                                    _fetHelp.PartyBalanceEnable(check_list);
                                    break;
                                case "TCSAccount":
                                    _fetHelp.TCSFunctionEnableProcess(check_list);
                                    break;
                                case "CreditLimit":
                                    _fetHelp.CreditLimitInsertionEnable(check_list);
                                    break;
                                case "CreditLimitVal":
                                    result = _fetHelp.CreditLimitValidationEnable(check_list);
                                    break;
                                case "CYRARELBalQty":
                                    result = _rgfhelp.CYRARELProductBalQtyEnable(check_list);
                                    break;
                                case "AccBalQty":
                                    result = _accHelp.AccountingProductBalQtyEnable(check_list, true);
                                    break;
                                case "AccNegativeStock":
                                    result = _accHelp.AccNegativeStockEnable(check_list);
                                    break;
                                case "CYRARELNegativeStock":
                                    result = _rgfhelp.CYRARELNegativeStockEnable(check_list);
                                    break;
                                case "RefBillNoVal":
                                    result = _fetHelp.RefbillNoValidationEnable(check_list);
                                    break;
                                case "UnitId":
                                    result =_accHelp.MultiUnitsEnable(check_list);
                                    break;
                                case "FreeQty":
                                    // Free Qty also passes the selected DataRows themselves; these
                                    // are the same rows that produced check_list.
                                    var FreeQtyCols = table.AsEnumerable().Where(x => x["Select"].ToString().ToLower().Equals("true")).ToList();
                                    if (FreeQtyCols != null)
                                        result = _accHelp.AccFreeQtyEnable(check_list, FreeQtyCols);
                                    break;
                                case "ERPBalQty":
                                    result = _erphelp.ERPProductBalQtyEnable(check_list);
                                    break;
                                case "PendingsNotifications":
                                    result = _fetHelp.PendingsNotificationsEnable(check_list, IsCloudConnString);
                                    break;
                                case "MobAppNotifications":
                                    result = _fetHelp.MobAppNotificationsEnable(check_list);
                                    break;
                                case "EditAuthentication":
                                    result = _fetHelp.EditAuthenticationEnable(check_list);
                                    break;
                                case "DeleteAuthentication":
                                    result = _fetHelp.DeleteAuthenticationEnable(check_list);
                                    break;
                            }
                            //uncheck menu items  
                            var uncheck_list = table.AsEnumerable().Where(x => x["Select"].ToString().ToLower().Equals("false")).Select(y => Convert.ToInt32(y["MenuItemId"])).ToList();
                            // Only rows reading "false" are removed. A Select value that is
                            // neither true nor false, such as an empty cell, is left out of both
                            // lists.
                            if (uncheck_list != null)
                                if (uncheck_list.Count > 0)
                                    RemoveColsForUncheckMenuList(uncheck_list, table);
                            // Only the enable result decides whether the window closes; the text
                            // returned by the removal step is not checked on this path.
                            if (string.IsNullOrEmpty(result))
                            {
                                // OKClicked is set before Close so that code reading the window
                                // after ShowDialog sees the OK outcome.
                                _cwin.OKClicked = true;
                                _cwin.Close();
                            }
                            else
                                _cwin.OKClicked = false;
                        }
                        else
                        {
                            // Nothing is checked, so the only work left is removing the feature
                            // from the unchecked items.
                            var uncheck_list = table.AsEnumerable().Where(x => x["Select"].ToString().ToLower().Equals("false")).Select(y => Convert.ToInt32(y["MenuItemId"])).ToList();
                            if (uncheck_list != null)
                            {
                                if (uncheck_list.Count > 0)
                                {
                                    var result = RemoveColsForUncheckMenuList(uncheck_list, table);
                                    // Closes with a success message only when the removal returns
                                    // a non-null empty string. Null, meaning no case produced a
                                    // script, or any returned text keeps the dialog open with no
                                    // message.
                                    if (result != null)
                                        if (string.IsNullOrEmpty(result))
                                        {
                                            _msgh.MessageBox(MessageType.Warning, _popup_message_and_title + " removed successfully.");
                                            _cwin.OKClicked = true;
                                            _cwin.Close();
                                        }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one removal script per unchecked id for the current tool column id, joins them
        /// with line breaks and runs them in a single GetResult call. It returns GetResult's text,
        /// or null when no case matched.
        /// </summary>
        private string RemoveColsForUncheckMenuList(List<int> uncheckmenuItemIdsList, DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < uncheckmenuItemIdsList.Count; i++)
            {
                switch (_toolColId1)
                {
                    case "PartyBalance":
                        sb.AppendLine(_fetHelp.RemoveAssigningScriptForPartyBalanceCols(uncheckmenuItemIdsList[i]));
                        break;
                    case "TCSAccount":
                        sb.AppendLine(_fetHelp.RemoveAssigningScriptForTcsFunCols(uncheckmenuItemIdsList[i]));
                        break;
                    case "CreditLimit":
                        sb.AppendLine(_fetHelp.RemoveAssigningScriptForCreditLimitCols(uncheckmenuItemIdsList[i]));
                        break;
                    case "CreditLimitVal":
                        sb.AppendLine(_fetHelp.RemoveAssigningScriptForCreditLimitValidationCols(uncheckmenuItemIdsList[i]));
                        break;
                    case "CYRARELBalQty":
                        sb.AppendLine(_rgfhelp.RemoveAssigningScriptForCYRARELProductBalanceQty(uncheckmenuItemIdsList[i]));
                        break;
                    case "AccBalQty":
                        sb.AppendLine(_accHelp.RemoveAssigningScriptForAccBalQtyCols(uncheckmenuItemIdsList[i]));
                        break;
                    case "AccNegativeStock":
                        sb.AppendLine(_accHelp.RemoveAssigningScriptForNegStockCols(uncheckmenuItemIdsList[i]));
                        break;
                    case "CYRARELNegativeStock":
                        sb.AppendLine(_rgfhelp.RemoveAssigningScriptForCYRARELNegStockCols(uncheckmenuItemIdsList[i]));
                        break;
                    case "RefBillNoVal":
                        sb.AppendLine(_fetHelp.RemoveAssigningScriptForRefBillNoValidationCols(uncheckmenuItemIdsList[i]));
                        break;
                    case "UnitId":
                        sb.AppendLine(_accHelp.RemoveAssigningScriptForMultiUnitCols(uncheckmenuItemIdsList[i]));
                        break;
                    case "FreeQty":
                        // Recomputes the unchecked Free Qty rows for each id and passes all of
                        // them with every id. For example, three unchecked ids each receive the
                        // same three rows.
                        var  FreeQtyCols = dt.AsEnumerable().Where(x => x["Select"].ToString().ToLower().Equals("false")).ToList();
                        if (FreeQtyCols.Count > 0)
                        {
                            sb.AppendLine(_accHelp.RemoveAssigningScriptForFreeQtyCols(uncheckmenuItemIdsList[i], FreeQtyCols));
                        }
                        break;
                }
            }

            // AppendLine adds a line break even when a helper returns an empty string, so any
            // matched case makes the builder non-empty and sends it to GetResult.
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                return new DataConnectionHelper().GetResult(sb.ToString());
            }
            return null;
        }

        /// <summary>
        /// Returns the configured modules in a fixed order: Sales, Accounting, Prime, ReceiptSale,
        /// Sales_ERP, Signage, Velocity_ERP, ME_Desk. If only Accounting and Sales are configured,
        /// the result is [Sales, Accounting]. The list is empty when none of them is configured.
        /// </summary>
        private List<string> GetModuleNamesList()
        {
            var list = new List<string>();

            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.Sales)))
            {
                list.Add(LoginUserSession.GetEnumDescription(GALBEVIKModule.Sales));
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.Accounting)))
            {
                list.Add(LoginUserSession.GetEnumDescription(GALBEVIKModule.Accounting));
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.Prime)))
            {
                list.Add(LoginUserSession.GetEnumDescription(GALBEVIKModule.Prime));
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.ReceiptSale)))
            {
                list.Add(LoginUserSession.GetEnumDescription(GALBEVIKModule.ReceiptSale));
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.Sales_ERP)))
            {
                list.Add(LoginUserSession.GetEnumDescription(GALBEVIKModule.Sales_ERP));
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.Signage)))
            {
                list.Add(LoginUserSession.GetEnumDescription(GALBEVIKModule.Signage));
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.Velocity_ERP)))
            {
                list.Add(LoginUserSession.GetEnumDescription(GALBEVIKModule.Velocity_ERP));
            }
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.ME_Desk)))
            {
                list.Add(LoginUserSession.GetEnumDescription(GALBEVIKModule.ME_Desk));
            }


            return list;
        }
    }
}
#endregion
