/*
 * Lets a user map the ledger columns of a financial posting to values and save that mapping as
 * JSON against a chosen transaction, or load and update a saved one. Module, sub-module and
 * transaction combos cascade, so each selection refills the next combo. The grid rows built by
 * AssignBodySource are the one shared state: PrepareQuery serialises them, and FillingValuesOfBody
 * writes loaded values back into them. Saving inserts a new record. Get opens a report dialog, and
 * the row picked there loads the header, fills the grid and swaps Save for Update, which rewrites
 * that record by EntityId. ClearProcess resets the form to insert mode.
 */
using TeltaZa.ControlFactory;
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
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for GenerateFinancialPostingsUC.xaml
    /// </summary>
    public partial class GenerateFinancialPostingsUC : UserControl
    {
        private UserAssigningColumnsData _headerData;
        List<MstType> modulesList;
        List<MstType> subModuleslist;

        private ToolDesignerHelper _tth = new ToolDesignerHelper();
        private List<FusilMenuItemData> MenuItemNameList;
        private List<string> tabNamesList;
        private List<FusilMenuItemData> OtherTabsList;
        private MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// Kept as a field because Validation, btnSetLedgerTabId_Click and txtValue_Loaded all work
        /// on this TabId row directly, and AssignBodySource replaces it with a new object each time
        /// it runs.
        /// </summary>
        private ToolColumnsData row7;

        ObservableCollection<ToolColumnsData> _bodySource;
        List<string> componentTypesList;

        /// <summary>
        /// Sets the header data context and the combo sources, then fills the grid. The collection
        /// is observable, so the rows added by AssignBodySource show up in the already bound grid.
        /// </summary>
        public GenerateFinancialPostingsUC()
        {
            InitializeComponent();

            _headerData = new UserAssigningColumnsData();
            wpheader.DataContext = _headerData;
            tabNamesList = _tth.GetTabNamesList();
            modulesList = _tth.GetModulesList();
            comboModule.ItemsSource = modulesList;
            comboTabName.ItemsSource = tabNamesList;
            componentTypesList = _tth.GetComponentsList();
            comboComponent.ItemsSource = componentTypesList;
            comboComponent.Focus();

            OtherTabsList = new GetMstListHelper().GetOtherTabsList();
            comboOtherTabs.ItemsSource = OtherTabsList;
            _bodySource = new ObservableCollection<ToolColumnsData>();
            dgbodyGrid.ItemsSource = _bodySource;
            AssignBodySource();

            dgbodyGrid.LoadingRow += DgbodyGrid_LoadingRow;
        }
        private void DgbodyGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
        }
        /// <summary>
        /// Builds the ten fixed ledger rows, and the order in which they are added sets the order
        /// in the grid and in the saved JSON: Amount comes before TabId. Only Date and BranchId
        /// start with a value, which is their own name. The Debit and Credit names get
        /// "/Receivable" and "/Payable" appended, so saved JSON must use those full names to match
        /// on reload.
        /// </summary>
        private void AssignBodySource()
        {
            ToolColumnsData row1 = new ToolColumnsData { ColumnName = LedgerTableColumns.Date.ToString(), Value = "Date" };
            ToolColumnsData row2 = new ToolColumnsData { ColumnName = LedgerTableColumns.BranchId.ToString(), Value = "BranchId" };
            ToolColumnsData row3 = new ToolColumnsData { ColumnName = LedgerTableColumns.AccountId.ToString() };
            ToolColumnsData row4 = new ToolColumnsData { ColumnName = LedgerTableColumns.ContraAccountId.ToString() };
            ToolColumnsData row5 = new ToolColumnsData { ColumnName = LedgerTableColumns.Debit.ToString() + "/Receivable" };
            ToolColumnsData row6 = new ToolColumnsData { ColumnName = LedgerTableColumns.Credit.ToString() + "/Payable" };
            ToolColumnsData row8 = new ToolColumnsData { ColumnName = LedgerTableColumns.Amount.ToString() };
            row7 = new ToolColumnsData { ColumnName = LedgerTableColumns.TabId.ToString() };
            ToolColumnsData row9 = new ToolColumnsData { ColumnName = LedgerTableColumns.Narration.ToString() };
            ToolColumnsData row10 = new ToolColumnsData { ColumnName = LedgerTableColumns.PRYContraAccountId.ToString() };
            _bodySource.Add(row1);
            _bodySource.Add(row2);
            _bodySource.Add(row3);
            _bodySource.Add(row4);
            _bodySource.Add(row5);
            _bodySource.Add(row6);
            _bodySource.Add(row8);
            _bodySource.Add(row7);
            _bodySource.Add(row9);
            _bodySource.Add(row10);
        }
        #region Events
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A module with Id 0 or no module counts as no selection, and then the sub-module
            // combo and the selected sub-module are cleared.
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                subModuleslist = _tth.GetSubModulesList(_headerData.Module);
                // Appends a synthetic entry with Id 0, which comboSubModule_SelectionChanged
                // treats as the Other Tabs case.
                MstType otherTabs = new MstType(0, "Other Tabs");
                subModuleslist.Add(otherTabs);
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
            // Three cases. A real sub-module (Id > 0) loads its menu items. The synthetic Id 0
            // entry lists the FOtherTabs enum. No selection clears the transaction combo.
            if (_headerData.SubModule != null && _headerData.SubModule.Id > 0)
            {
                MenuItemNameList = _tth.GetMenuItemNameList(_headerData.SubModule.Id);
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else if (_headerData.SubModule != null && _headerData.SubModule.Id == 0)
            {
                MenuItemNameList = new List<FusilMenuItemData>();
                foreach (FOtherTabs item in Enum.GetValues(typeof(FOtherTabs)))
                {
                    FusilMenuItemData data = new FusilMenuItemData();
                    // Each enum member becomes a menu item: its integer value is the MenuItemId
                    // and its description is the display name.
                    data.MenuItemId = Convert.ToInt32(item);
                    data.MenuItemName = LoginUserSession.GetEnumDescription(item);
                    MenuItemNameList.Add(data);
                }
                comboTransactions.ItemsSource = MenuItemNameList;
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
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Validation shows its own message and moves focus on failure, so nothing more is done
            // here when it returns false.
            if (Validation())
            {
                var postedData = PrepareQuery();
                PrepareQueryHelper queryhelper = new PrepareQueryHelper();
                Dictionary<string, object> paramDic = new Dictionary<string, object>();
                paramDic.Add("MenuItemId", _headerData.Transaction.MenuItemId);
                paramDic.Add("OtherTabId", _headerData.OtherTabs.MenuItemId);
                paramDic.Add("TabName", queryhelper.GetStringValueForPosting(_headerData.TabName));
                // GenerationData holds the whole grid as the JSON string built by PrepareQuery.
                paramDic.Add("GenerationData", queryhelper.GetStringValueForPosting(postedData));
                paramDic.Add("ComponentName", queryhelper.GetStringValueForPosting(_headerData.Component));
                string insertQuery = queryhelper.PrepareInsertQuery(FTables.LandevelCustomFinancialPostings.ToString(), paramDic);
                string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(insertQuery);
                // An empty result string is taken as success. Any other result shows no message
                // here and leaves the form as it is.
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.ToastMessage(MessageType.Information, "Financial Postings Generated Successfully.");
                    ClearProcess();
                }
            }
        }
        /// <summary>
        /// Checks run in a fixed order: component, transaction (MenuItemId &gt; 0), tab name, then
        /// the TabId row value. Only the first failure is reported, by a toast and, for the first
        /// three, by moving focus to the matching combo.
        /// </summary>
        private bool Validation()
        {
            if (!string.IsNullOrEmpty(_headerData.Component))
            {
                if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
                {
                    if (!string.IsNullOrEmpty(_headerData.TabName))
                    {
                        if (!string.IsNullOrEmpty(row7.Value))
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.ToastMessage(MessageType.Error, "TabId Should not be Empty");
                        }
                    }
                    else
                    {
                        _msgh.ToastMessage(MessageType.Error, "Please Select Tab Name.");
                        comboTabName.Focus();
                    }
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Error, "Please Select Transaction.");
                    comboTransactions.Focus();
                }
            }
            else
            {
                _msgh.ToastMessage(MessageType.Error, "Please Select Component.");
                comboComponent.Focus();
            }
            return false;
        }
        /// <summary>
        /// Builds the JSON stored as GenerationData: the header Key, plus one
        /// ColumnName/Value/TabName entry per grid row in grid order.
        /// </summary>
        private string PrepareQuery()
        {
            JSONHelper jhelper = new JSONHelper();
            Dictionary<string, object> mainRootDict = new Dictionary<string, object>();
            mainRootDict.Add("Key", _headerData.Key);
            List<Dictionary<string, object>> bodyRoot = new List<Dictionary<string, object>>();
            string contraAccountId = string.Empty;
            // Finds the first ContraAccountId row with a non-empty value. The literal matches the
            // name AssignBodySource sets from the enum.
            for (int i = 0; i < _bodySource.Count; i++)
            {
                if (_bodySource[i].ColumnName == "ContraAccountId" && !string.IsNullOrEmpty(Convert.ToString(_bodySource[i].Value)))
                {
                    contraAccountId = _bodySource[i].Value;
                    break;
                }
            }
            for (int i = 0; i < _bodySource.Count; i++)
            {
                try
                {
                    // An empty PRYContraAccountId takes the ContraAccountId value. For example,
                    // ContraAccountId "15" with an empty PRY row writes "15" into that grid row,
                    // so the grid shows it as well as the JSON.
                    if (_bodySource[i].ColumnName == "PRYContraAccountId" && string.IsNullOrEmpty(Convert.ToString(_bodySource[i].Value)) && !string.IsNullOrEmpty(contraAccountId))
                    {
                        _bodySource[i].Value = contraAccountId;
                    }
                    Dictionary<string, object> bodyRooti = new Dictionary<string, object>();
                    bodyRooti.Add("ColumnName", _bodySource[i].ColumnName);
                    bodyRooti.Add("Value", _bodySource[i].Value);
                    bodyRooti.Add("TabName", _bodySource[i].TabName);
                    bodyRoot.Add(jhelper.GetDictList(bodyRooti) as Dictionary<string, object>);
                }
                catch (Exception ex)
                {
                    // A failing row is reported and left out of the JSON, and the loop goes on
                    // with the next row.
                    _msgh.MessageBox(MessageType.Question, ex.Message);
                }
            }
            // The key goes under MainRoot and the rows under PendingsData, the keys the loader
            // and the transactions' rule reader (UserTransHelper) take.
            JObject parentJObj = new JObject { ["MainRoot"] = JObject.FromObject(mainRootDict), ["PendingsData"] = JArray.FromObject(bodyRoot) };
            return parentJObj.ToString();
        }
        /// <summary>
        /// Clears the header fields and rebuilds fresh grid rows, which also replaces row7.
        /// Transaction, module and sub-module selections are kept, and the buttons return to insert
        /// mode.
        /// </summary>
        private void ClearProcess()
        {
            _headerData.Component = null;
            _headerData.TabName = null;
            _headerData.Key = string.Empty;
            _bodySource.Clear();
            AssignBodySource();
            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
        }
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                var postedData = PrepareQuery();

                PrepareQueryHelper queryhelper = new PrepareQueryHelper();
                Dictionary<string, object> paramDic = new Dictionary<string, object>();
                paramDic.Add("MenuItemId", _headerData.Transaction.MenuItemId);
                paramDic.Add("OtherTabId", _headerData.OtherTabs.MenuItemId);
                paramDic.Add("TabName", queryhelper.GetStringValueForPosting(_headerData.TabName));
                paramDic.Add("GenerationData", queryhelper.GetStringValueForPosting(postedData));
                paramDic.Add("ComponentName", queryhelper.GetStringValueForPosting(_headerData.Component));
                // EntityId comes from the record picked in GetPendingGenerationData. The Update
                // button is only shown after such a record has been loaded.
                string whereCondition = " Where EntityId = " + _headerData.EntityId;
                string updateQuery = queryhelper.PrepareUpdateQuery(FTables.LandevelCustomFinancialPostings.ToString(), paramDic, whereCondition);
                GetDataBaseResultHelper resulthelper = new GetDataBaseResultHelper();
                string result = resulthelper.ExecuteQueryFromDB(updateQuery);
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.ToastMessage(MessageType.Information, "Financial Postings Updated Successfully.");
                    ClearProcess();
                }
            }
        }
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }
        /// <summary>
        /// The report needs a transaction, because its design is built from the selected
        /// MenuItemId.
        /// </summary>
        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
            {
                GetPendingGenerationData();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Error, "Please Enter Transaction.");
                comboTransactions.Focus();
            }
        }
        /// <summary>
        /// Opens a 500 by 500 modal report of saved postings for the selected transaction. The
        /// dialog is handed to the report through smr.win, and after it closes the Tag is read only
        /// when OKClicked is set and the Tag is a DataRow.
        /// </summary>
        private void GetPendingGenerationData()
        {
            int menuItemId = 0;
            CustomWindow win;
            var reportUCDesign = new GenerateFinancialPostingsReportUCDesign();
            GenerateFinancialPostingsReportUC smr = new GenerateFinancialPostingsReportUC(menuItemId, reportUCDesign.ReportDesign(_headerData.Transaction.MenuItemId), false);
            win = new CustomWindow(smr, "", "Close", "Financial Posting Report");
            win.Width = 500;
            win.Height = 500;
            smr.win = win;
            win.ShowDialog();
            if (win.OKClicked && win.Tag != null && win.Tag is DataRow)
            {
                DataRow data = win.Tag as DataRow;
                // Key is reset first, so a record whose JSON has no MainRoot Key leaves it empty
                // rather than keeping the previous one.
                _headerData.Key = string.Empty;
                _headerData.EntityId = Convert.ToInt32(data["EntityId"]);
                _headerData.Component = data["ComponentName"].ToString();
                // The stored tab name is applied only if it is in tabNamesList. Otherwise TabName
                // keeps whatever it held before.
                var temp = tabNamesList.Where(x => x.Equals(data["TabName"].ToString())).ToList();
                if (temp != null && temp.Count() > 0)
                {
                    _headerData.TabName = temp[0];
                }
                FillingValuesOfBody(data["GenerationData"].ToString());

                btnSave.Visibility = Visibility.Collapsed;
                btnUpdate.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Parses the stored JSON and copies each PendingsData entry's Value and TabName into the
        /// first grid row with the same ColumnName. Entries with no matching row are skipped, and
        /// rows missing from the JSON keep their current values. Any exception, including a
        /// non-object array item failing the JObject cast, ends the fill quietly and leaves the
        /// rows written so far.
        /// </summary>
        public void FillingValuesOfBody(string generationData)
        {
            try
            {
                JSONHelper jhelper = new JSONHelper();
                JObject operationRoot = jhelper.GetJObjectByString(generationData);
                if (operationRoot != null)
                {
                    JToken mainRoot = operationRoot["MainRoot"];
                    if (mainRoot != null && mainRoot.Type == JTokenType.Object)
                    {
                        if (mainRoot["Key"] != null)
                        {
                            _headerData.Key = mainRoot["Key"].ToString();
                        }
                    }
                    JToken bodyRoot = operationRoot["PendingsData"];
                    if (bodyRoot != null && bodyRoot.Type == JTokenType.Array)
                    {
                        JArray bodyColumnsJArray = JArray.FromObject(bodyRoot);
                        if (bodyColumnsJArray != null)
                        {
                            foreach (JObject headerColsjobj in bodyColumnsJArray.Children())
                            {
                                var filteredLst = _bodySource.Where(x => x.ColumnName.Equals((string)headerColsjobj["ColumnName"])).ToList();
                                if (filteredLst != null && filteredLst.Count > 0)
                                {
                                    filteredLst[0].Value = (string)headerColsjobj["Value"];
                                    filteredLst[0].TabName = (string)headerColsjobj["TabName"];
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {

            }

        }
        private void btnSetLedgerTabId_Click(object sender, RoutedEventArgs e)
        {
            // The control is given the current TabId. Its win.OKClicked is read right after
            // construction, and when it is set and the combo holds a CommonMstData, that item's Id
            // becomes the TabId row value as a string.
            SetLedgerTabIdUC slt = new SetLedgerTabIdUC(row7.Value);
            if (slt.win.OKClicked)
            {
                if (slt.cb != null && slt.cb.SelectedItem != null && slt.cb.SelectedItem is CommonMstData)
                {
                    CommonMstData cmd = slt.cb.SelectedItem as CommonMstData;
                    row7.Value = cmd.Id+"";
                }
                slt.win.Close();
            }
        }

        private void btnCreateledgerTabId_Click(object sender, RoutedEventArgs e)
        {
            // Opens the ledger tab id editor as a modal window limited to the screen size minus
            // 200 in each direction. Nothing is read back from it here.
            CustomWindow win = new CustomWindow(new CreateLedgerTabIdsUC(), "", "Close", "Ledger TabId");
            win.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            win.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            win.ShowDialog();
        }
        /// <summary>
        /// Disables the value box of the TabId row, so that value can only be set through
        /// btnSetLedgerTabId_Click.
        /// </summary>
        private void txtValue_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox control = sender as TextBox;
            if (control != null)
            {
                ToolColumnsData data = control.DataContext as ToolColumnsData;
                if (data != null && !string.IsNullOrEmpty(data.ColumnName))
                {
                    if (data.ColumnName.Equals("TabId"))
                    {
                        control.IsEnabled = false;
                    }
                }
            }
        }
        #endregion
    }
}
