/*
 * Defines new transactions based on an existing base transaction, or edits ones already defined,
 * and stores them in the user-transactions table, optionally with a linked report. The form binds
 * to one FusilUserTransData instance. The module and report-module combos fill their dependent
 * sub-module lists, and Get opens a report dialog whose chosen DataRow is loaded back into that
 * instance, with editMenuItemId holding its id. Save runs the field checks and two name-uniqueness
 * queries, then sends one SQL batch made of an insert plus optional report inserts. Update runs
 * the field and name checks and one UPDATE keyed by editMenuItemId, and a successful write clears
 * the form back to save mode.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using JalveRio.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    public partial class FusilNewTransactionGenerationUC : UserControl
    {
        /// <summary>
        /// Id of the row last loaded through Get. It is used as the WHERE key for Update and as the
        /// excluded id in MenuItemNameValidationInUpdate. ClearProcess does not reset it, so it
        /// keeps the last loaded id until another Get.
        /// </summary>
        Int32 editMenuItemId = 0;

        #region Data
        /// <summary>
        /// Single binding source for the header panel. Every validation, query builder and load
        /// step reads or writes this object rather than the controls.
        /// </summary>
        FusilUserTransData _headerData;
        /// <summary>
        /// Kept so GetNewTransGenerationViewData can find the module object by name and assign an
        /// instance that is in the combo's own items.
        /// </summary>
        List<MstType> modulesList;
        /// <summary>
        /// Filled only by comboModule_SelectionChanged, so it stays null until a module has been
        /// chosen.
        /// </summary>
        List<MstType> subModuleslist;
        List<MstType> reportModuleList;
        List<MstType> reportsubModuleslist;
        List<FToolMstData> customViewlist;
        /// <summary>
        /// Base transactions offered in comboTransactions. It is null until a module with a
        /// positive Id has been selected.
        /// </summary>
        List<FusilMenuItemData> MenuItemNameList;
        List<string> _componentList;
        ToolDesignerHelper _tth = new ToolDesignerHelper();
        FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        #endregion
        #region Constructor
        public FusilNewTransactionGenerationUC()
        {
            InitializeComponent();
            _headerData = new FusilUserTransData();
            wpheader.DataContext = _headerData;
            modulesList = _tth.GetModulesList();
            // Report modules come from a separate call filtered by the parent id 3, not from
            // modulesList.
            reportModuleList = _tth.GetModulesListByMenuItemParentId(3);
            comboModule.ItemsSource = modulesList;
            comboReportModule.ItemsSource = reportModuleList;
            customViewlist = _tth.GetPopupButtonGettingQuery();
            comboCustomViews.ItemsSource = customViewlist;
            _componentList = _tth.GetComponentsList();
            comboComponent.ItemsSource = _componentList;
            // Each Focus call moves keyboard focus, so the last of these three that can take focus
            // ends up holding it.
            comboComponent.Focus();
            comboModule.Focus();
            comboReportModule.Focus();
        }
        #endregion
        #region Control Events
        /// <summary>
        /// Checks run in order and stop at the first failure: required fields, the global name
        /// check, the name check excluding editMenuItemId, and then the report sub-module rule.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (TransactionValidation())
            {
                if (MenuItemNameValidation())
                {
                    if (MenuItemNameValidationInUpdate())
                    {
                        // A required report needs a report sub-module, because UserReportScript
                        // reads ReportSubModule.Id without a null check.
                        if (_headerData.RequiredReport == 1 && _headerData.ReportSubModule == null)
                            _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Please Select Report Sub Module.");
                        else
                            SavingProcess();
                    }
                    else
                    {
                        // MenuItemNameValidationInUpdate has already shown its own toast by this
                        // point, so the user sees two messages.
                        _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "MenuItem Name Already Exists. Please Enter Another Name");
                        txtMenuItemName.Focus();
                        txtMenuItemName.SelectAll();
                    }
                }
                else
                    _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "MenuItem Name Already Exists. Please Enter Another Name");
            }
        }
        /// <summary>
        /// Computes the next transaction id as the table maximum plus one. ISNULL makes an empty
        /// table read as 60000, so the first id is 60001. An empty result returns 0, and a result
        /// that fails to parse leaves tempCellId at 0, so 1 is returned.
        /// </summary>
        Int32 GetMaxId()
        {
            Int32 tempCellId = 0;
            String menuItemQry = " select ISNULL(Max(MenuItemId),60000) from dbo." + FTables.LandevelUserTransactions.ToString();
            GetDataBaseResultHelper getdata = new GetDataBaseResultHelper();
            String result = getdata.GetResultFromDB(menuItemQry);
            if (!String.IsNullOrEmpty(result))
            {
                Int32.TryParse(result, out tempCellId);
                return tempCellId + 1;
            }
            else
                return tempCellId;
        }
        /// <summary>
        /// The transaction insert and any report inserts go to the database as one batch string
        /// through a single ExecuteQueryFromDB call. An empty returned string is taken as success.
        /// </summary>
        void SavingProcess()
        {
            Int32 menuItemId = GetMaxId();
            StringBuilder Querystr = new StringBuilder();
            Querystr.AppendLine(NewTransGenerationQueryProcess(menuItemId));
            // The new id is passed as text because it becomes the TransMenuItemId value in the
            // link row. When no report is required this appends an empty line.
            Querystr.AppendLine(UserReportScript(Convert.ToString(menuItemId)));
            var result = new GetDataBaseResultHelper().ExecuteQueryFromDB(Querystr.ToString());
            if (String.IsNullOrEmpty(result))
            {
                _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "New Transaction Generation Saved Successfully.");
                ClearProcess();
            }
            else
                _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Please Check Details.");
        }
        /// <summary>
        /// Resets only the per-entry fields and switches back to save mode. Module, sub-module,
        /// transaction and WithoutPostings are kept so the next entry can reuse them;
        /// btnClear_Click clears those as well.
        /// </summary>
        void ClearProcess()
        {
            _headerData.Position = 0;
            _headerData.MenuItemName = string.Empty;
            _headerData.DefaultVoucherSeries = string.Empty;
            btnUpdate.Visibility = System.Windows.Visibility.Collapsed;
            btnSave.Visibility = System.Windows.Visibility.Visible;
            _headerData.RequiredReport = 0;
            _headerData.ReportModule = null;
            _headerData.ReportSubModule = null;
            _headerData.CustomView = null;
            _headerData.Component = null;
            comboComponent.Focus();
        }
        /// <summary>
        /// Checks fields in the order component, transaction, sub-module, name, voucher series, and
        /// focuses the first one missing. A missing sub-module, or one with Id 0 such as the added
        /// "Other Tabs" entry, returns false without any toast.
        /// </summary>
        bool TransactionValidation()
        {
            if (!String.IsNullOrEmpty(_headerData.Component))
            {
                if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
                {
                    if (_headerData.SubModule != null && _headerData.SubModule.Id > 0)
                    {
                        if (!String.IsNullOrEmpty(_headerData.MenuItemName))
                        {
                            if (!String.IsNullOrEmpty(_headerData.DefaultVoucherSeries))
                            {
                                return true;
                            }
                            else
                            {
                                _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Please Enter Default Vocuher Series.");
                                txtDefaultVoucherSeries.Focus();
                            }
                        }
                        else
                        {
                            _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Please Enter MenuItem Name.");
                            txtMenuItemName.Focus();
                        }
                    }
                }
                else
                {
                    _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Please Enter Transaction.");
                    comboTransactions.Focus();
                }
            }
            else
            {
                _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Please Select Component.");
                comboTransactions.Focus();
            }

            return false;
        }

        Boolean MenuItemNameValidation()
        {
            // Apostrophes are doubled so a name such as Stock'In is sent as 'Stock''In'. A null
            // name is checked as the empty string.
            String menuItemQry = "if exists (Select * from dbo." + FTables.LandevelUserTransactions.ToString()
                + " Where MenuItemName='" + (_headerData.MenuItemName ?? string.Empty).Replace("'", "''") + "' ) select 1 else select 0";
            GetDataBaseResultHelper getdata = new GetDataBaseResultHelper();
            String result = getdata.GetResultFromDB(menuItemQry);
            // The query returns 1 or 0. An empty result is treated as "name free" here, while
            // MenuItemNameValidationInUpdate treats the same case as taken.
            if (!String.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                    return true;
            }
            else
                return true;
            _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Transaction Name Already Exist.");
            return false;
        }

        /// <summary>
        /// Same existence test, but it ignores the row whose MenuItemId equals editMenuItemId, so
        /// an edited row can keep its own name. With editMenuItemId at 0, every row is compared.
        /// </summary>
        Boolean MenuItemNameValidationInUpdate()
        {
            String menuItemQry = "  If exists(select * from dbo.FusilUserTransactions Where"
                    + " MenuItemName = '" + (_headerData.MenuItemName ?? string.Empty).Replace("'", "''") + "' and MenuItemId NOT IN("
                    + editMenuItemId.ToString() + ")) select 1 else select 0";
            GetDataBaseResultHelper getdata = new GetDataBaseResultHelper();
            String result = getdata.GetResultFromDB(menuItemQry);
            // Only a literal "0" passes. An empty or any other result falls through to the toast
            // and returns false.
            if (!String.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                    return true;
            }
            _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Transaction Name Already Exist.");
            return false;
        }

        /// <summary>
        /// Builds the INSERT column map from the header data. String values go through
        /// GetStringValueForPosting, while ids, Position and WithoutPostings are passed as they
        /// are. It relies on TransactionValidation having made Transaction and SubModule non-null.
        /// </summary>
        String NewTransGenerationQueryProcess(Int32 menuItemId)
        {
            PrepareQueryHelper prhelper = new PrepareQueryHelper();
            Dictionary<String, Object> keyValues = new Dictionary<string, object>();
            keyValues.Add("MenuItemId", menuItemId);
            keyValues.Add("BaseMenuItemId", _headerData.Transaction.MenuItemId);
            keyValues.Add("MenuItemParentId", _headerData.SubModule.Id);
            keyValues.Add("MenuitemName", prhelper.GetStringValueForPosting(_headerData.MenuItemName));
            keyValues.Add("DefaultVoucherSeries", prhelper.GetStringValueForPosting(_headerData.DefaultVoucherSeries));
            keyValues.Add("Position", _headerData.Position);
            keyValues.Add("WithoutPostings", _headerData.WithoutPostings);
            // CustomView is not checked by TransactionValidation, so an empty view name is saved
            // when none is selected.
            keyValues.Add("ViewName", prhelper.GetStringValueForPosting(_headerData.CustomView?.Name ?? string.Empty));
            keyValues.Add("ComponentName", prhelper.GetStringValueForPosting(_headerData.Component));
            return prhelper.PrepareInsertQuery(FTables.LandevelUserTransactions.ToString(), keyValues);
        }
        /// <summary>
        /// Returns an empty string unless RequiredReport is 1. Otherwise it builds two inserts: a
        /// UserReports row and a link row pairing the new transaction id with the new report id.
        /// </summary>
        string UserReportScript(string existingTransacid)
        {
            if (_headerData.RequiredReport == 1)
            {
                StringBuilder reportscript = new StringBuilder();

                PrepareQueryHelper prhelper = new PrepareQueryHelper();

                Dictionary<String, Object> keyValues;
                Dictionary<String, Object> keyValues1;
                // maxId is used both as the report's own id in the report row and as
                // ReportMenuItemId in the link row, so the two inserts stay paired.
                Int32 maxId = Convert.ToInt32(new MstReportListHelper().GetMaxMenuItemId());
                // The report is named after the transaction with " Report" appended, so "Sales
                // Return" gives "Sales Return Report". It gets the transaction's Position.
                keyValues = new MstReportListHelper().GetUserReportsSaveScript(maxId
                    , _headerData.MenuItemName + " Report", Convert.ToInt32(_headerData.ReportSubModule.Id)
                    , _headerData.Position, 0, existingTransacid);

                keyValues1 = new Dictionary<string, object>();
                keyValues1.Add("TransMenuItemId", existingTransacid);
                keyValues1.Add("ReportMenuItemId", maxId);

                reportscript.AppendLine(prhelper.PrepareInsertQuery(FTables.UserReports.ToString(), keyValues));
                reportscript.AppendLine(prhelper.PrepareInsertQuery(FTables.LandevelTransactionToReport.ToString(), keyValues1));

                return reportscript.ToString();
            }
            else
                return string.Empty;
        }
        #endregion
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The && stops at the first false, so the name query is skipped when the field checks
            // fail. Unlike save, no global name check or report rule runs here.
            if (TransactionValidation() && MenuItemNameValidationInUpdate())
            {
                UpdateProcess();
            }
        }

        void UpdateProcess()
        {
            StringBuilder Querystr = new StringBuilder();
            Querystr.AppendLine(NewTransGenerationUpdateProcess());
            var result = new GetDataBaseResultHelper().ExecuteQueryFromDB(Querystr.ToString());
            if (String.IsNullOrEmpty(result))
            {
                _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "New Transaction Generation Updated Successfully.");
                ClearProcess();
            }
            else
                _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Please Check Details.");
        }
        /// <summary>
        /// Unlike the insert builder, this quotes values by hand: each is wrapped in apostrophes
        /// with inner ones doubled, so Position 5 becomes '5' and a null name or view becomes ''.
        /// WithoutPostings is passed unquoted.
        /// </summary>
        string NewTransGenerationUpdateProcess()
        {
            StringBuilder sbscript = new StringBuilder();
            Dictionary<String, object> keyValues = new Dictionary<string, object>();
            keyValues.Add("BaseMenuItemId", "'" + _headerData.Transaction.MenuItemId + "'");
            keyValues.Add("MenuItemParentId", "'" + _headerData.SubModule.Id + "'");
            keyValues.Add("MenuitemName", "'" + _headerData.MenuItemName?.Replace("'", "''") + "'");
            keyValues.Add("DefaultVoucherSeries", "'" + _headerData.DefaultVoucherSeries?.Replace("'", "''") + "'");
            keyValues.Add("Position", "'" + _headerData.Position + "'");
            keyValues.Add("WithoutPostings", _headerData.WithoutPostings);
            keyValues.Add("ViewName", "'" + _headerData.CustomView?.Name?.Replace("'", "''") + "'");
            keyValues.Add("ComponentName", "'" + _headerData.Component?.Replace("'", "''") + "'");
            // The WHERE clause targets editMenuItemId, so Update changes the row last loaded
            // through Get.
            var str = new PrepareQueryHelper().PrepareUpdateQuery(FTables.LandevelUserTransactions.ToString(), keyValues,
                " Where MenuItemId = " + editMenuItemId.ToString());
            sbscript.AppendLine(str);

            return sbscript.ToString();
        }
        /// <summary>
        /// Clears the selection fields that ClearProcess leaves alone, then runs ClearProcess for
        /// the rest and the return to save mode.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Module = null;
            _headerData.SubModule = null;
            _headerData.Transaction = null;
            _headerData.WithoutPostings = 0;
            _headerData.RequiredReport = 0;
            _headerData.ReportModule = null;
            _headerData.ReportSubModule = null;
            ClearProcess();
        }
        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            GetNewTransGenerationViewData();
        }
        /// <summary>
        /// Opens a report listing transactions derived from the selected base transaction. When the
        /// dialog closes with OK and a DataRow in Tag, it loads that row into the form and switches
        /// to update mode.
        /// </summary>
        void GetNewTransGenerationViewData()
        {
            int MNuAsID = 0;
            FusilNewTransactionGenerationReportUCDesign reportdesign = new FusilNewTransactionGenerationReportUCDesign();
            if (_headerData.Transaction == null)
            {
                _msgh.ToastMessage(CalroVio.Enums.MessageType.INFORMATION, "Please Enter Transaction.");
                comboTransactions.Focus();
                return;
            }
            // The dialog contents are built from the selected transaction's MenuItemId, which is
            // why a transaction must be chosen first.
            var Designfusilreportucs = new FusilNewTransactionGenerationReportUC(MNuAsID, reportdesign.ReportDesign(_headerData.Transaction.MenuItemId), false);
            var CW = new CustomWindow(Designfusilreportucs, "", "Close", "New Transaction Generation Report");
            CW.Width = 600;
            CW.Height = 400;
            // The report control gets a reference to its hosting window, so it can close it and
            // set OKClicked and Tag.
            Designfusilreportucs.win = CW;
            CW.ShowDialog();
            if (CW.OKClicked)
            {
                if (CW.Tag != null)
                {
                    if (CW.Tag is DataRow)
                    {
                        DataRow dr = (DataRow)CW.Tag;
                        // EditRow and dr refer to the same row.
                        DataRow EditRow = (DataRow)CW.Tag;
                        _headerData.Position = Convert.ToInt32(dr["Position"]);
                        editMenuItemId = Convert.ToInt32(dr["MenuItemId"]);
                        _headerData.MenuItemName = dr["MenuItemName"].ToString();
                        _headerData.DefaultVoucherSeries = dr["DefaultVoucherSeries"].ToString();
                        _headerData.WithoutPostings = Convert.ToInt32(dr["WithoutPostings"]);

                        // Module and sub-module are not in the row, so they are looked up from the
                        // session menu list by the loaded id and matched by module name and parent
                        // id.
                        var subModulefmdata = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(editMenuItemId)).FirstOrDefault();
                        if (subModulefmdata != null)
                        {
                            _headerData.Module = modulesList.Where(x => x.Name.Equals(subModulefmdata.Module)).FirstOrDefault();
                            // The sub-module is restored only if subModuleslist is already filled
                            // by comboModule_SelectionChanged. Otherwise SubModule keeps its
                            // current value.
                            if (subModuleslist!=null && subModuleslist.Count>0)
                            {
                                var submoduleData = subModuleslist.Where(x => x.Id.Equals(subModulefmdata.MenuItemParentId)).FirstOrDefault();
                                if (submoduleData != null)
                                    _headerData.SubModule = submoduleData;
                            }
                        }
                        var fmdata = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId((dr["BaseMenuItemId"].ToString()));
                        if (fmdata != null)
                        {
                            // An item from MenuItemNameList is preferred so the bound combo gets
                            // an object from its own items. When that list is null or empty, the
                            // helper's object is assigned instead.
                            if (MenuItemNameList!=null && MenuItemNameList.Count>0)
                            {
                                var menuItemDetails = MenuItemNameList.Where(x => x.MenuItemId.Equals(fmdata.MenuItemId)).FirstOrDefault();
                                if (menuItemDetails!=null)
                                    _headerData.Transaction = menuItemDetails;
                            }
                            else
                                _headerData.Transaction = fmdata;
                        }
                        if (EditRow.Table.Columns.Contains("ViewId"))
                        {
                            // The stored ViewId is matched against view names, and the first match
                            // is used. Without a match, CustomView keeps its previous value.
                            var viewlist = customViewlist.Where(x => x.Name.ToString().Equals(EditRow["ViewId"].ToString())).ToList();
                            if (viewlist != null && viewlist.Count() > 0)
                            {
                                _headerData.CustomView = viewlist[0];
                            }
                        }
                        if (EditRow.Table.Columns.Contains("ComponentName"))
                        {
                            // Unlike the view, an unmatched component name clears Component to
                            // null.
                            var compolst = _componentList.Where(x => x.Equals(EditRow["ComponentName"].ToString())).ToList();
                            if (compolst != null && compolst.Count() > 0)
                            {
                                _headerData.Component = compolst[0];
                            }
                            else
                                _headerData.Component = null;
                        }

                        btnSave.Visibility = System.Windows.Visibility.Collapsed;
                        btnUpdate.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }
        /// <summary>
        /// A module with a positive Id loads its sub-modules plus an extra "Other Tabs" entry with
        /// Id 0. It also loads the base transactions, which are all session transactions with
        /// BaseMenuItemId 0 and do not depend on which module is chosen. No module clears both
        /// dependent selections and lists.
        /// </summary>
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                subModuleslist = _tth.GetSubModulesList(_headerData.Module);
                // This entry has Id 0, so selecting it fails the sub-module check in
                // TransactionValidation.
                MstType type = new MstType(0, "Other Tabs");
                subModuleslist.Add(type);
                comboSubModule.ItemsSource = subModuleslist;
            }
            else
            {
                _headerData.SubModule = null;
                comboSubModule.ItemsSource = null;
            }
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                MenuItemNameList = new List<FusilMenuItemData>();
                MenuItemNameList = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemTypeId == (int)MenuItemTypeId.Transactions && x.BaseMenuItemId == 0).ToList();
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else
            {
                _headerData.Transaction = null;
                comboTransactions.ItemsSource = null;
            }
        }
        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        /// <summary>
        /// Shows the report module selectors. Saving then needs a report sub-module, since
        /// RequiredReport becomes 1.
        /// </summary>
        private void txtRequiredReport_Checked(object sender, RoutedEventArgs e)
        {
            tbReportSubModule.Visibility = System.Windows.Visibility.Visible;
            tbReportModule.Visibility = System.Windows.Visibility.Visible;
            comboReportSubModule.Visibility = System.Windows.Visibility.Visible;
            comboReportModule.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// Only hides the selectors. ReportModule and ReportSubModule keep any values already
        /// chosen.
        /// </summary>
        private void txtRequiredReport_Unchecked(object sender, RoutedEventArgs e)
        {
            tbReportSubModule.Visibility = System.Windows.Visibility.Collapsed;
            tbReportModule.Visibility = System.Windows.Visibility.Collapsed;
            comboReportSubModule.Visibility = System.Windows.Visibility.Collapsed;
            comboReportModule.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Same dependent-list pattern as comboModule_SelectionChanged, but with no extra "Other
        /// Tabs" entry.
        /// </summary>
        private void comboReportModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.ReportModule != null && _headerData.ReportModule.Id > 0)
            {
                reportsubModuleslist = _tth.GetSubModulesList(_headerData.ReportModule);
                comboReportSubModule.ItemsSource = reportsubModuleslist;
            }
            else
            {
                _headerData.ReportSubModule = null;
                comboReportSubModule.ItemsSource = null;
            }
        }
        
        /// <summary>
        /// Switches the source picker from base transaction to custom view. Transaction is hidden
        /// but not cleared, so TransactionValidation still requires one.
        /// </summary>
        private void byCustomView_Click(object sender, RoutedEventArgs e)
        {
            tbTransactions.Visibility = System.Windows.Visibility.Collapsed;
            comboTransactions.Visibility = System.Windows.Visibility.Collapsed;
            tbCustomViews.Visibility = System.Windows.Visibility.Visible;
            comboCustomViews.Visibility = System.Windows.Visibility.Visible;
        }

        private void byBaseTransaction_Click(object sender, RoutedEventArgs e)
        {
            tbTransactions.Visibility = System.Windows.Visibility.Visible;
            comboTransactions.Visibility = System.Windows.Visibility.Visible;
            tbCustomViews.Visibility = System.Windows.Visibility.Collapsed;
            comboCustomViews.Visibility = System.Windows.Visibility.Collapsed;
            // Rebinds the transaction list, which is null until a module has been chosen.
            comboTransactions.ItemsSource = MenuItemNameList;
        }
    }
}
