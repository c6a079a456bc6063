/*
 * Lets a user assign an inbound column to a transaction and save it as a row in the
 * FusilInboundColumn table. The user picks a module, then a sub-module, then a transaction, and
 * adds a tab, a function and an optional component. All header fields live in the single
 * _headerData object, so the handlers read and write that object rather than the controls. Save
 * checks the required fields, rejects a column name already used for the transaction, then inserts
 * the row. Get opens a report dialog; picking a row there loads it into the form, locks the column
 * name and replaces Save with Update, which rewrites that row by its EntityId; Clear leaves this
 * edit mode.
 */
#region Open Namespaces.

using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using GarbeVik;
using JalveRio.Helpers;
using JalveRio.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_MessageLib.Default;
using FI_SessionLib;

#endregion
namespace JalveRio.Views
{
    public partial class AssignInboundColumnUC : UserControl
    {
        #region Declaration
        /// <summary>
        /// DataContext of wpheader; the selection handlers and every query read their values from
        /// this object, so the header controls must stay bound to it.
        /// </summary>
        FusilInboundColumnData _headerData = new FusilInboundColumnData();
        List<MstType> modulesList;
        List<MstType> subModuleslist;
        ToolUserTransHelper _th = new ToolUserTransHelper();
        List<FusilMenuItemData> MenuItemNameList;
        List<MstType> ColumnList;
        /// <summary>
        /// Holds the names of the FTabs members in declaration order; GetFusilInboundColumnViewData
        /// matches a report row's TabName against these strings.
        /// </summary>
        List<string> tabNamesList = new List<string>();
        List<FunctionData> funNamesList;
        ToolDesignerHelper _tth = new ToolDesignerHelper();
        MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// Component names from _tth; a report row's ComponentName must equal one of these exactly
        /// to be shown.
        /// </summary>
        List<string> _componentList;
        #endregion

        #region AssignInboundColumnUC_C.
        /// <summary>
        /// Loads the tab, module, function and component lookups once; Get relies on these same
        /// lists to match a selected report row back to list items.
        /// </summary>
        public AssignInboundColumnUC()
        {
            InitializeComponent();
            this.wpheader.DataContext = _headerData;
            foreach (var enumItem in Enum.GetValues(typeof(FTabs)))
            {
                tabNamesList.Add(enumItem.ToString());
            }
            cbTabName.ItemsSource = tabNamesList;
            modulesList = _tth.GetModulesList();
            comboModule.ItemsSource = modulesList;
            funNamesList = _th.GetFunctionsList();
            comboFunction.ItemsSource = funNamesList;
            _componentList = _tth.GetComponentsList();
            comboComponent.ItemsSource = _componentList;
        }
        #endregion

        #region Events
        /// <summary>
        /// FieldsValidation must run first: InboundColumnNameValidation reads
        /// _headerData.Transaction.MenuItemId without a null check.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                if (InboundColumnNameValidation())
                {
                    SavingProcess();
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Info, "Inbound Column Already Exists. Please Select Another Inbound Column.");
                    txtInboundColumn.Focus();
                }
            }
        }

        /// <summary>
        /// An empty result from ExecuteQueryFromDB counts as success, and any other text counts as
        /// failure. On success, Clear keeps the module, sub-module and transaction, so the next
        /// column can go to the same transaction.
        /// </summary>
        private void SavingProcess()
        {
            string Query = AssignInboundColumnQueryProcess();
            string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(Query);
            if (string.IsNullOrEmpty(result))
            {
                _msgh.ToastMessage(MessageType.Info, "Assign Inbound Column Saved Successfully.");
                Clear();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Info, "Please Check Details.");
            }
        }

        /// <summary>
        /// Builds an insert with no EntityId value. Function is dereferenced here, which is only
        /// reached after FieldsValidation has checked it for null.
        /// </summary>
        private string AssignInboundColumnQueryProcess()
        {
            StringBuilder sbQuery = new StringBuilder();
            PrepareQueryHelper _pqh = new PrepareQueryHelper();
            Dictionary<string, object> pageValues = new Dictionary<string, object>();
            pageValues.Add("MenuItemId", _headerData.Transaction.MenuItemId);
            pageValues.Add("ColumnName", _pqh.GetStringValueForPosting(_headerData.InboundColName));
            pageValues.Add("TabName", _pqh.GetStringValueForPosting(_headerData.TabName));
            pageValues.Add("FunctionName", _pqh.GetStringValueForPosting(_headerData.Function.FunctionName));
            pageValues.Add("ComponentName", _pqh.GetStringValueForPosting(_headerData.Component));
            sbQuery.AppendLine(_pqh.PrepareInsertQuery(FTables.FusilInboundColumn.ToString(), pageValues));
            return sbQuery.ToString();
        }

        /// <summary>
        /// Checks run in a fixed order, transaction, column name, tab, function, and stop at the
        /// first failure with a toast; only the function failure moves focus. Component is never
        /// required.
        /// </summary>
        private bool FieldsValidation()
        {
            if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
            {
                if (!string.IsNullOrEmpty(_headerData.InboundColName))
                {
                    if (!string.IsNullOrEmpty(_headerData.TabName))
                    {
                        if (_headerData.Function != null && !string.IsNullOrEmpty(_headerData.Function.FunctionName))
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.ToastMessage(MessageType.Warning, "Please Select Function.");
                            comboFunction.Focus();
                        }
                    }
                    else
                    {
                        _msgh.ToastMessage(MessageType.Warning, "Please Select TabName.");
                    }
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Warning, "Please Enter Inbound Column.");
                }
            }
            else
            {
                _msgh.ToastMessage(MessageType.Info, "Please Select Transaction.");
            }
            return false;
        }

        /// <summary>
        /// Returns true when the lookup yields "0" or an empty result, and false for anything else
        /// such as "1". Single quotes in the name are doubled before it is placed in the string
        /// literal.
        /// </summary>
        private bool InboundColumnNameValidation()
        {
            string Query = ("if exists (Select * from dbo." + FTables.FusilInboundColumn.ToString() + " Where MenuItemId=" + _headerData.Transaction.MenuItemId.ToString()  + " and ColumnName = '" + (_headerData.InboundColName ?? string.Empty).Replace("'", "''") + " ') select 1 else select 0");
            string result = new GetDataBaseResultHelper().GetResultFromDB(Query);
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike Clear, this also empties the module, sub-module and transaction selections.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Module = null;
            _headerData.SubModule = null;
            _headerData.Transaction = null;
            Clear();
        }

        /// <summary>
        /// Resets only the per-column fields and leaves edit mode: the column box and transaction
        /// combo are enabled again, Save is shown and Update is hidden.
        /// </summary>
        private void Clear()
        {
            _headerData.Component = null;
            _headerData.TabName = null;
            _headerData.InboundColName = string.Empty;
            _headerData.Function = null;
            txtInboundColumn.IsEnabled = true;
            comboTransactions.IsEnabled = true;
            this.btnSave.Visibility = Visibility.Visible;
            this.btnUpdate.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// A null module or one with Id 0 or less empties the sub-module list and its selection.
        /// Otherwise the list gets an extra "Other Tabs" entry with Id 0, which
        /// comboSubModule_SelectionChanged treats as a separate case.
        /// </summary>
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this._headerData.Module != null && this._headerData.Module.Id > 0)
            {
                subModuleslist = _tth.GetSubModulesList(this._headerData.Module);
                MstType otherSubMod = new MstType(0, "Other Tabs");
                subModuleslist.Add(otherSubMod);
                comboSubModule.ItemsSource = subModuleslist;
            }
            else
            {
                this._headerData.SubModule = null;
                comboSubModule.ItemsSource = null;
            }
        }

        /// <summary>
        /// There are three cases. A positive Id loads that sub-module's menu items, Id 0 (the
        /// "Other Tabs" entry) loads the other-tabs list, and a null selection clears the
        /// transaction.
        /// </summary>
        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this._headerData.SubModule != null && this._headerData.SubModule.Id > 0)
            {
                MenuItemNameList = _tth.GetMenuItemNameList(this._headerData.SubModule.Id);
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else if (_headerData.SubModule != null && _headerData.SubModule.Id == 0)
            {
                MenuItemNameList = new GetMstListHelper().GetOtherTabsList();
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else
            {
                this._headerData.Transaction = null;
                comboTransactions.ItemsSource = null;
            }
        }

        private void comboTransactions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }        

        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
            {
                GetFusilInboundColumnViewData();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Info, "Please Select Transaction.");
                comboTransactions.Focus();
            }
        }

        private void GetFusilInboundColumnViewData()
        {
            int EntityId = 0;
            CustomWindow win;
            // The report is passed EntityId 0, and its design is built for the selected
            // transaction's MenuItemId.
            FusilInboundFunctionalityReportUC uc = new FusilInboundFunctionalityReportUC(EntityId, new FusilInboundFunctionalityReportUCDesign().ReportDesign(this._headerData.Transaction.MenuItemId), false);
            win = new CustomWindow(uc, "", "Close", "Inbound Column's Report") { Width = 670, Height = 400 };
            // Gives the report a reference to its hosting window before the modal dialog is shown.
            uc.win = win;
            win.ShowDialog();
            // The form changes only when OK was clicked and Tag holds a DataRow; otherwise every
            // field keeps its current value.
            if (win.OKClicked && win.Tag != null)
            {
                if (win.Tag is DataRow)
                {
                    DataRow data = win.Tag as DataRow;
                    // Keeps the row's EntityId so that a later Update targets this row.
                    _headerData.EntityId = Convert.ToInt32(data["EntityId"]);
                    // Needs an exact string match against the FTabs names; when there is none,
                    // TabName keeps its previous value.
                    List<string> vs = tabNamesList.Where(x => x.Equals(data["TabName"].ToString())).ToList();
                    if (vs != null && vs.Count() > 0)
                    {
                        this._headerData.TabName = vs[0];
                    }
                    // ColumnName is read only if the report table has that column; otherwise the
                    // current column name stays.
                    if (data.Table.Columns.Contains("ColumnName"))
                    {
                        this._headerData.InboundColName = data["ColumnName"].ToString();
                    }
                    // If no function name matches, Function keeps whatever was selected before,
                    // unlike Component below, which is reset to null.
                    List<FunctionData> lstFunList = funNamesList.Where(x => x.FunctionName.ToString().Equals(data["FunctionName"].ToString())).ToList();
                    if (lstFunList != null && lstFunList.Count() > 0)
                    {
                        this._headerData.Function = lstFunList[0];
                    }
                    List<string> lstComponent = _componentList.Where(x => x.Equals(data["ComponentName"])).ToList();
                    if (lstComponent != null && lstComponent.Count > 0)
                    {
                        this._headerData.Component = lstComponent[0];
                    }
                    else
                    {
                        this._headerData.Component = null;
                    }
                    // From here on only Update is offered, and the column name cannot be edited,
                    // until Clear runs.
                    this.txtInboundColumn.IsEnabled = false;
                    btnSave.Visibility = Visibility.Hidden;
                    btnUpdate.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// The duplicate-name check is not run here, since the column name box is disabled in edit
        /// mode.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                UpdateProcess();
            }
        }

        /// <summary>
        /// Sends the same five values as the insert, restricted by EntityId; for example, EntityId
        /// 42 gives the condition " Where EntityId = 42".
        /// </summary>
        private string PrepareUpdateQuery()
        {
            PrepareQueryHelper _pqh = new PrepareQueryHelper();
            Dictionary<string, object> pageValues = new Dictionary<string, object>();
            pageValues.Add("MenuItemId", _headerData.Transaction.MenuItemId);
            pageValues.Add("ColumnName", _pqh.GetStringValueForPosting(_headerData.InboundColName));
            pageValues.Add("TabName", _pqh.GetStringValueForPosting(_headerData.TabName));
            pageValues.Add("FunctionName", _pqh.GetStringValueForPosting(_headerData.Function.FunctionName));
            pageValues.Add("ComponentName", _pqh.GetStringValueForPosting(_headerData.Component));
            return _pqh.PrepareUpdateQuery(FTables.FusilInboundColumn.ToString(), pageValues," Where EntityId = " + _headerData.EntityId.ToString());
        }
        #endregion

        /// <summary>
        /// Uses the same result rule as SavingProcess: empty means success and triggers Clear; any
        /// other text shows the failure toast.
        /// </summary>
        private void UpdateProcess()
        {
            string Query = PrepareUpdateQuery();
            string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(Query);
            if (string.IsNullOrEmpty(result))
            {
                _msgh.ToastMessage(MessageType.Info, "Assign Inbound Column Updated Successfully.");
                Clear();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Info, "Please Check Details.");
            }
        }
    }
}
