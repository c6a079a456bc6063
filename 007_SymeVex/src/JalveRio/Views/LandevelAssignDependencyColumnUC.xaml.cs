/*
 * Lets the user pick a transaction (module, then sub-module, then transaction), a column and a
 * component, and stores that dependency in the dependency-column table. Save checks the required
 * fields, then makes sure the transaction and column pair is not stored yet, and inserts it. Get
 * opens the report dialog for the chosen transaction; choosing Edit there loads that row's
 * EntityId, column and component and switches from Save to Update. Update rewrites the row by that
 * EntityId. Clear switches back to Save mode while keeping the transaction chain selected.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using JalveRio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelAssignDependencyColumnUC.xaml
    /// </summary>
    public partial class LandevelAssignDependencyColumnUC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Bound to the header panel; every handler reads the current selections from this object.
        /// </summary>
        UserAssigningColumnsData _headerData;
        List<MstType> modulesList, subModuleslist;
        List<LandevelMenuItemData> ColumnNameList;
        /// <summary>
        /// Source for the column combo; when an edited row is loaded, its DependingColumn text is
        /// matched back to one of these items by Name.
        /// </summary>
        List<FToolMstData> pendingTypesList;
        ToolDesignerHelper _tth;
        MSGHelper _msgh;
        /// <summary>
        /// Component names for the combo; an edited row's ComponentName is matched against this
        /// list.
        /// </summary>
        List<string> _componentList;

        public LandevelAssignDependencyColumnUC()
        {
            InitializeComponent();

            _headerData = new UserAssigningColumnsData();
            this.wpheader.DataContext = this._headerData;


            pendingTypesList = _tth.LandevelDependencyColumnProperties();
            comboColumn.ItemsSource = pendingTypesList;


            modulesList = _tth.GetModulesList();
            comboModule.ItemsSource = modulesList;

            _componentList = _tth.GetComponentsList();
            comboComponent.ItemsSource = _componentList;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Field validation runs first because the duplicate check reads Transaction.MenuItemId
            // and Column.Name without null checks.
            if (FieldsValidation())
            {
                if (DependencyColumnValidation())
                {
                    SavingProcess();
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Warning, "Depending column alrady exists. Please select another depending column.");
                    comboColumn.Focus();
                }
            }
        }
        void SavingProcess()
        {
            string query = AssignDependencyColumnQueryProcess();
            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
            // An empty result string means success; Clear then resets only component and column,
            // so more columns can be added for the same transaction.
            string result = helper.ExecuteQueryFromDB(query);
            if (string.IsNullOrEmpty(result))
            {
                _msgh.ToastMessage(MessageType.Saved, "Assign dependency column saved successfully.");
                this.Clear();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Warning, "Please check details.");
            }
        }
        string AssignDependencyColumnQueryProcess()
        {
            PrepareQueryHelper _pq = new PrepareQueryHelper();
            Dictionary<string, object> keyValue = new Dictionary<string, object>();
            // MenuItemId goes in as a raw number, while both text values go through
            // GetStringValueForPosting before the insert query is built.
            keyValue.Add("MenuItemId", this._headerData.Transaction.MenuItemId);
            keyValue.Add("ColumnName", _pq.GetStringValueForPosting(this._headerData.Column.Name));
            keyValue.Add("ComponentName", _pq.GetStringValueForPosting(this._headerData.Component));
            return _pq.PrepareInsertQuery(Enums.FTables.FTool_DependencyColumn.ToString(), keyValue);
        }
        /// <summary>
        /// Needs a transaction with MenuItemId greater than 0 and a column with a non-empty Name;
        /// the first check that fails shows a warning and returns false. A component is not
        /// required.
        /// </summary>
        bool FieldsValidation()
        {
            if (this._headerData.Transaction != null && this._headerData.Transaction.MenuItemId > 0)
            {

                if (this._headerData.Column != null && !string.IsNullOrEmpty(this._headerData.Column.Name))
                {
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Warning, "Please Select  Column.");
                    return false;
                }
            }
            else
            {
                _msgh.ToastMessage(MessageType.Warning, "Please Select Transaction.");
                return false;

            }
            return true;
        }
        bool DependencyColumnValidation()
        {

            // The query returns 1 if the pair already exists and 0 if not; single quotes in the
            // column name are doubled, so Cust'Id is sent as Cust''Id.
            string query = "if exists (Select * from dbo." + FTables.FTool_DependencyColumn.ToString() + " Where MenuItemId='" + this._headerData.Transaction.MenuItemId.ToString() + "'" +
                "  and ColumnName = '" + this._headerData.Column.Name.Replace("'", "''") + "' ) select 1 else select 0";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            // A result of "0" or an empty result allows the save; "1" or any other value blocks
            // it.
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

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Module = null;
            _headerData.SubModule = null;
            _headerData.Transaction = null;
            this.Clear();
        }

        /// <summary>
        /// Resets to insert mode: Save is shown, Update is hidden and the transaction combo is
        /// enabled.
        /// </summary>
        void Clear()
        {
            this._headerData.Component = null;
            this._headerData.Column = null;
            comboTransactions.IsEnabled = true;
            btnSave.Visibility = System.Windows.Visibility.Visible;
            btnUpdate.Visibility = System.Windows.Visibility.Collapsed;
        }
        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            if (this._headerData.Transaction != null && this._headerData.Transaction.MenuItemId > 0)
            {
                GetLandevelDependencyColumnViewData();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Warning, "Please Select Transaction.");
                comboTransactions.Focus();
            }

        }

        void GetLandevelDependencyColumnViewData()
        {
            CustomWindow win;
            LandevelAssignDependencyColumnReportUCDesign design = new LandevelAssignDependencyColumnReportUCDesign();
            // Builds a report filtered by the selected transaction's MenuItemId and puts it in a
            // modal window.
            var tc = new LandevelAssignDependencyColumnReportUC(0, design.ReportDesign(this._headerData.Transaction.MenuItemId),false);
            win = new CustomWindow(tc, "", "Close", "Dependency Column's Report");
            win.Width = 600;
            win.Height = 400;
            // The report needs this reference before ShowDialog so its Edit button can set
            // OKClicked and Tag and then close the dialog.
            tc.win = win;
            win.ShowDialog();

            // Only the report's Edit path sets OKClicked; closing the window any other way leaves
            // the form unchanged.
            if (win.OKClicked)
            {
                if (win.Tag != null && win.Tag is DataRow)
                {
                    DataRow data = win.Tag as DataRow;
                    // Kept so that UpdateProcess can target this exact row in its WHERE clause.
                    this._headerData.EntityId = Convert.ToInt32(data["EntityId"]);


                    // If no column matches by Name, Column keeps its earlier value; an unmatched
                    // component, by contrast, is set to null below.
                    var cols = this.pendingTypesList.Where(x => x.Name.Equals(data["DependingColumn"].ToString())).ToList();
                    if (cols != null && cols.Count() > 0)
                    {
                        this._headerData.Column = cols[0];
                    }
                    // The DataRow value is an object, so string.Equals matches only when it holds
                    // an equal string; a DBNull value matches nothing and clears Component.
                    var comp = this._componentList.Where(x => x.Equals(data["ComponentName"])).ToList();
                    if (comp != null && comp.Count > 0)
                    {
                        this._headerData.Component = comp[0];
                    }
                    else
                    {
                        this._headerData.Component = null;
                    }                    btnSave.Visibility = System.Windows.Visibility.Collapsed;
                    btnUpdate.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this._headerData.Module != null && this._headerData.Module.Id > 0)
            {
                // A module with Id 0 or less, or no module, empties the sub-module list; otherwise
                // "Other Tabs" (Id 0) is added at the end.
                subModuleslist = _tth.GetSubModulesList(this._headerData.Module);
                var item = new MstType(0, "Other Tabs");
                subModuleslist.Add(item);
                comboSubModule.ItemsSource = subModuleslist;

            }
            else
            {
                _headerData.SubModule = null;
                comboSubModule.ItemsSource = null;
            }
        }



        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A sub-module with Id greater than 0 loads its own menu items. Id 0, the added "Other
            // Tabs" entry, loads the other-tabs list instead. No selection clears both the
            // transaction and its list.
            if (this._headerData.SubModule != null && this._headerData.SubModule.Id > 0)
            {
                ColumnNameList = _tth.GetMenuItemNameList(this._headerData.SubModule.Id);
                comboTransactions.ItemsSource = ColumnNameList;
            }
            else if (this._headerData.SubModule != null && this._headerData.SubModule.Id == 0)
            {
                GetMstListHelper helper = new GetMstListHelper();
                this.ColumnNameList = helper.GetOtherTabsList();
                comboTransactions.ItemsSource = ColumnNameList;
            }
            else
            {
                _headerData.Transaction = null;
                comboTransactions.ItemsSource = null;
            }
        }

        private void comboTransactions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // Update runs only the field checks and not the duplicate check, so the edited row may
            // keep its own column.
            if (FieldsValidation())
            {

                    UpdateProcess();
                
            }
        }
        void UpdateProcess()
        {
            PrepareQueryHelper _pq = new PrepareQueryHelper();
            Dictionary<string, object> keyValue = new Dictionary<string, object>();
            keyValue.Add("MenuItemId", this._headerData.Transaction.MenuItemId);
            keyValue.Add("ColumnName", _pq.GetStringValueForPosting(this._headerData.Column.Name));
            keyValue.Add("ComponentName", _pq.GetStringValueForPosting(this._headerData.Component));
            // Writes the same three values as the insert, but only to the row whose EntityId was
            // loaded through Edit.
            string spQuery = _pq.PrepareUpdateQuery(Enums.FTables.FTool_DependencyColumn.ToString(), keyValue, " Where EntityId = " + this._headerData.EntityId.ToString() + "");
            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
            string result = helper.ExecuteQueryFromDB(spQuery);
            // On success Clear puts the screen back in Save mode; on any other result the edit
            // mode and values stay for correction.
            if (string.IsNullOrEmpty(result))
            {
                _msgh.ToastMessage(MessageType.Saved, "Assign Dependency Column Updated Successfully.");
                this.Clear();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Warning, "Please Check Details.");
            }
        }
    }


}
