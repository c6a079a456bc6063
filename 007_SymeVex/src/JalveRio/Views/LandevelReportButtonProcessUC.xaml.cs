/*
 * Maintains button-to-function mappings in FI_Report_ButtonActionData for report menu items,
 * through a form bound to one LandevelReportButtonProcessData. The constructor loads the module,
 * function and component lists. Picking a module loads its submodules, and picking a submodule
 * loads its reports. Save runs FieldsValidation, then a duplicate check, then inserts a row. Get
 * opens a dialog of existing rows, reloads the picked row and swaps Save for Update, which writes
 * back to that row's EntityId. ClearProcess returns the form to insert mode after either write and
 * on Clear.
 */
using BelveLin.Helpers;
using CalveRel.Constants;
using JalveRio.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;
using System.ComponentModel;
using TeltaZa.ControlFactory;
using FI_MessageLib.Default;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelReportButtonProcessUC.xaml
    /// </summary>
    public partial class LandevelReportButtonProcessUC : UserControl
    {
        /// <summary>
        /// Single binding source for the header panel; the handlers read and write the user's
        /// selections through this object rather than through the combo boxes.
        /// </summary>
        private LandevelReportButtonProcessData _headerData;
        private List<MstType> modulesList;
        /// <summary>
        /// Filled only by comboModule_SelectionChanged; GetViewData searches it to restore the
        /// submodule, so it reflects whichever module was last chosen.
        /// </summary>
        private List<MstType> subModulesList;
        /// <summary>
        /// Reports of the current submodule; it stays null until a submodule with an Id above zero
        /// is picked, so the report combo starts empty.
        /// </summary>
        List<LandevelMenuItemData> reportslist;
        private ToolDesignerHelper _tth = new ToolDesignerHelper();
        private ToolUserTransHelper _th = new ToolUserTransHelper();
        private List<FunctionData> funNamesList;
        private FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        /// <summary>
        /// MenuItemId of the row picked in GetViewData, taken first from the dialog row and then
        /// overwritten from the reloaded row.
        /// </summary>
        int editMenuItemId = 0;
        List<string> _componentList;



        #region Constructor Page Load Events 
        public LandevelReportButtonProcessUC()
        {
            InitializeComponent();

            _headerData = new LandevelReportButtonProcessData();

            wpheader.DataContext = _headerData;

            // These lists are loaded once here; only submodules and reports are reloaded later, on
            // selection.
            modulesList = _tth.GetModulesListByMenuItemParentId(3);


            comboModule.ItemsSource = modulesList;

            comboReport.ItemsSource = reportslist;
            funNamesList = _th.GetFunctionsList();

            comboFunctionId.ItemsSource = funNamesList;

            _componentList = _tth.GetComponentsList();

            comboComponent.ItemsSource = _componentList;
        }
        #endregion


        #region Selection Changed

        /// <summary>
        /// Loads the reports of the chosen submodule; clearing the submodule, or picking one
        /// without a positive Id, also clears the report so the report selection never outlives its
        /// submodule.
        /// </summary>
        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.SubModule != null && _headerData.SubModule.Id > 0)
            {
                reportslist = _tth.GetMenuItemNameList(_headerData.SubModule.Id);
                comboReport.ItemsSource = reportslist;
                return;
            }

            _headerData.Report = null;
            comboReport.ItemsSource = null;
        }
        #endregion


        #region Save Events
        /// <summary>
        /// The &amp;&amp; order matters: FieldsValidation runs first because ValidationForSaving
        /// dereferences Report, Buttons and Functions without null checks.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation() && ValidationForSaving())
            {
                StringBuilder _scipt = new StringBuilder();

                _scipt.AppendLine(SaveProcess());

                // An empty result string counts as success; any other text leaves the form filled
                // and shows no message.
                string _result = new GetDataBaseResultHelper().ExecuteQueryFromDB(_scipt.ToString());

                if (string.IsNullOrEmpty(_result))
                {
                    _msgh.MessageBox(MessageType.Success, " Saved Successfully.");

                    ClearProcess();

                }
            }


        }

        /// <summary>
        /// Resets the form to insert mode: the button name is emptied while Buttons stays bound to
        /// the button text box.
        /// </summary>
        private void ClearProcess()
        {
            _headerData.Component = null;
            _headerData.Module = null;
            _headerData.SubModule = null;
            _headerData.Report = null;
            _headerData.Buttons.Name = string.Empty;
            _headerData.Functions = null;
            txtButton.IsEnabled = true;
            btnSave.Visibility = Visibility.Visible;
            btnUpdate.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Builds an insert from a column-to-value map: MenuItemId goes in as the int, and the
        /// three text columns pass through GetStringValueForPosting before PrepareInsertQuery
        /// assembles the statement.
        /// </summary>
        private string SaveProcess()
        {
            PrepareQueryHelper _pqh = new PrepareQueryHelper();

            Dictionary<string, object> _setQuery = new Dictionary<string, object>();

            _setQuery.Add("MenuItemId", _headerData.Report.MenuItemId);

            _setQuery.Add("ComponentName", _pqh.GetStringValueForPosting(_headerData.Component));

            _setQuery.Add("ButtonName", _pqh.GetStringValueForPosting(_headerData.Buttons.Name));

            _setQuery.Add("FunctionName", _pqh.GetStringValueForPosting(_headerData.Functions.FunctionName));


            return _pqh.PrepareInsertQuery(FTables.FI_Report_ButtonActionData.ToString(), _setQuery);
        }

        /// <summary>
        /// Returns true only when the server answers 0, meaning no row already has this MenuItemId,
        /// button name and function name; the IF EXISTS wrapper makes the query yield a single 1 or
        /// 0. Single quotes are doubled so a name such as Can't stays inside its literal. Component
        /// is not part of the duplicate key.
        /// </summary>
        private bool ValidationForSaving()
        {
            string _query = " if Exists ( Select ButtonName ,FunctionName, MenuItemId  from " + FTables.FI_Report_ButtonActionData.ToString() + "  where MenuItemId = " + _headerData.Report.MenuItemId.ToString() + "and ButtonName = '" + _headerData.Buttons.Name.Replace("'", "''") + "' and FunctionName =  '" + _headerData.Functions.FunctionName.Replace("'", "''") + "' )select 1 else select 0 ";
            string _result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(_query);

            if (_result == "0")
                return true;

            else
            {
                FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
                _msgh.MessageBox(MessageType.Success, "Already Button and Function Exists");
                return false;
            }
        }

        #endregion

        #region Update Events

        /// <summary>
        /// Same duplicate rule as ValidationForSaving, but the row being edited is excluded by
        /// EntityId, so an update that keeps its button and function does not clash with itself.
        /// Example: editing EntityId 12 with unchanged values finds only row 12, which is excluded,
        /// so the result is 0 and the update proceeds.
        /// </summary>
        private bool UpdateValidation()
        {
            string _query = " if Exists ( Select ButtonName ,FunctionName, MenuItemId  from " + FTables.FI_Report_ButtonActionData.ToString() + " where MenuItemId = " + _headerData.Report.MenuItemId.ToString() + " and ButtonName = '" + _headerData.Buttons.Name.Replace("'", "''") + "' and FunctionName = '" + _headerData.Functions.FunctionName.Replace("'", "''") + "' and EntityId != " + _headerData.EntityId.ToString() + " ) select 1 else  select 0";

            string _result = new GetDataBaseResultHelper().GetResultFromDB(_query);

            if (_result == "0")
                return true;

            else
            {
                FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
                _msgh.MessageBox(MessageType.Success, "Already Button and Function Exists ");
                return false;
            }
        }

        /// <summary>
        /// GetViewData shows this button and also stores the picked row's EntityId;
        /// FieldsValidation runs first for the same null reasons as on save.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation() && UpdateValidation())
            {
                StringBuilder _scipt = new StringBuilder();

                _scipt.AppendLine(UpdateQuery());

                string _result = new GetDataBaseResultHelper().ExecuteQueryFromDB(_scipt.ToString());

                if (string.IsNullOrEmpty(_result))
                {
                    _msgh.ToastMessage(MessageType.Success, " Report Button Process Updated Successfully.");

                    ClearProcess();
                    btnSave.Visibility = Visibility.Visible;
                    btnUpdate.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Writes the same four columns as SaveProcess, limited by the Where clause to the single
        /// row whose EntityId GetViewData stored.
        /// </summary>
        private string UpdateQuery()
        {
            PrepareQueryHelper _pqh = new PrepareQueryHelper();

            Dictionary<string, object> _setQuery = new Dictionary<string, object>();

            _setQuery.Add("MenuItemId", _headerData.Report.MenuItemId);
            _setQuery.Add("ComponentName", _pqh.GetStringValueForPosting(_headerData.Component));

            _setQuery.Add("ButtonName", _pqh.GetStringValueForPosting(_headerData.Buttons.Name));

            _setQuery.Add("FunctionName", _pqh.GetStringValueForPosting(_headerData.Functions.FunctionName));


            return _pqh.PrepareUpdateQuery(FTables.FI_Report_ButtonActionData.ToString(), _setQuery, " Where EntityId = " + _headerData.EntityId.ToString());

        }


        #endregion


        /// <summary>
        /// Checks the fields in form order and stops at the first failure with its own toast, so
        /// the user sees one message at a time. Ids and MenuItemId must be above zero, so a
        /// selected item with Id 0 counts as missing. Example: Component and Module set but
        /// SubModule null gives only "Please Select SubModule."
        /// </summary>
        private bool FieldsValidation()
        {

            if (!string.IsNullOrEmpty(_headerData.Component))
            {
                if (_headerData.Module != null && _headerData.Module.Id > 0)
                {
                    if (_headerData.SubModule != null && _headerData.SubModule.Id > 0)
                    {
                        if (_headerData.Report != null && _headerData.Report.MenuItemId > 0)
                        {
                            if (_headerData.Buttons != null && !string.IsNullOrEmpty(_headerData.Buttons.Name))
                            {
                                if (_headerData.Functions != null && !string.IsNullOrEmpty(_headerData.Functions.FunctionName))
                                {
                                    return true;
                                }
                                else
                                {
                                    _msgh.ToastMessage(MessageType.Success, "Please Select Function.");
                                    return false;
                                }
                            }
                            else
                            {
                                _msgh.ToastMessage(MessageType.Success, "Please Enter Button Name.");
                                return false;
                            }
                        }
                        else
                        {
                            _msgh.ToastMessage(MessageType.Success, "Please Select Report.");
                            return false;

                        }
                    }
                    else
                    {
                        _msgh.ToastMessage(MessageType.Success, "Please Select SubModule.");
                        return false;

                    }
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Success, "Please Select Module.");
                    return false;

                }
            }
            else
            {
                _msgh.ToastMessage(MessageType.Success, "Please Select Component.");

                return false;

            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            GetViewData();
        }

        /// <summary>
        /// Opens a dialog of existing button mappings for the chosen submodule, then loads the row
        /// the user picked with Edit back into the form in update mode.
        /// </summary>
        private void GetViewData()
        {
            // The dialog view is constructed with menu item id 0; its rows come from the report
            // design built for SubModule.Id.
            int Reportmenuitemid = 0;
            // A submodule is required because its Id selects the report design shown in the
            // dialog.
            if (_headerData.SubModule == null)
            {
                _msgh.ToastMessage(MessageType.Success, "Please Select SubModule.");
                return;
            }
            CustomWindow win = new CustomWindow(new LandevelReportButtonGetViewDataUC(Reportmenuitemid, new FusiGetViewDataDesignUC().ReportDesign(Convert.ToInt32(_headerData.SubModule.Id)), false), "", "Close", "Report Button Report");
            win.Width = 780;
            win.Height = 550;
            ((LandevelReportButtonGetViewDataUC)win.CC).win = win;
            win.ShowDialog();
            // Proceeds only when the view reported a pick: ModifyProcess sets OKClicked and puts
            // the DataRow in Tag.
            if (win.OKClicked && win.Tag != null && win.Tag is System.Data.DataRow)
            {
                DataRow dt = win.Tag as DataRow;
                // EntityId is taken from the picked row, so an update targets that row.
                _headerData.EntityId = Convert.ToInt32(dt["EntityId"]);

                editMenuItemId = Convert.ToInt32(dt["MenuItemId"]);
                                
                if (dt != null)
                {
                    // Looks up by MenuItemId and the picked EntityId, so Rows[0] is the picked
                    // button row.
                    string _query = @"select dbo.MenuItemName(MenuItemId) as MenuItemName,
                                          MenuItemId as MenuItemId, ComponentName as ComponentName,
                                        ButtonName as ButtonName,
                                         FunctionName as FunctionName,
                                        EntityId as EntityId from dbo.FI_Report_ButtonActionData  where MenuItemId = " + editMenuItemId.ToString() + " and EntityId = " + _headerData.EntityId.ToString() + " ";

                    DataTable dtt = new GetDataBaseResultHelper().GetDataTableByQuery(_query);

                    if (dtt != null && dtt.Rows.Count > 0)
                    {
                        editMenuItemId = Convert.ToInt32(dtt.Rows[0]["MenuItemId"]); 
                                                
                        _headerData.Buttons.Name = dtt.Rows[0]["ButtonName"].ToString();

                        // The session's menu item list supplies the report's module name and
                        // parent id, which are matched against the loaded combo lists to reselect
                        // Module and SubModule.
                        LandevelMenuItemData subModulefmdata = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(editMenuItemId)).FirstOrDefault();
                        if (subModulefmdata != null)
                        {
                            _headerData.Module = modulesList.Where(x => x.Name.Equals(subModulefmdata.Module)).FirstOrDefault();

                            // subModulesList holds the submodules of the last chosen module, so
                            // SubModule changes only when the report's parent is in that list;
                            // otherwise the current selection stays.
                            if (subModulesList != null && subModulesList.Count > 0)
                            {
                                MstType submodule = subModulesList.Where(x => x.Id.Equals(subModulefmdata.MenuItemParentId)).FirstOrDefault();
                                if (submodule != null)
                                {
                                    _headerData.SubModule = submodule;

                                }
                            }

                        }
                        // Matched by name against the reports of the current submodule;
                        // string.Equals(object) is true only for a string cell with the same text,
                        // and no match leaves Report null, which FieldsValidation then reports.
                        if (reportslist != null)
                        {
                            _headerData.Report = reportslist.Where(x => x.MenuItemName.ToString().Equals(dtt.Rows[0]["MenuItemName"])).FirstOrDefault();
                        }

                        // A function name not found in funNamesList clears Functions instead of
                        // keeping the previous selection.
                        if (dtt.Columns.Contains("FunctionName"))
                        {
                            string funid = dtt.Rows[0]["FunctionName"].ToString();

                            List<FunctionData> _setFunctionName = funNamesList.Where(x => x.FunctionName.Equals(funid)).ToList();

                            if (_setFunctionName.Count() > 0)
                            {
                                _headerData.Functions = _setFunctionName[0];
                            }
                            else
                            {
                                _headerData.Functions = null;
                            }

                        }

                        // The component follows the same rule: only an exact match from
                        // _componentList is kept, otherwise Component is cleared.
                        List<string> _setComponentName = _componentList.Where(x => x.Equals(dtt.Rows[0]["ComponentName"])).ToList();

                        if (_setComponentName != null && _setComponentName.Count > 0)
                        {
                            _headerData.Component = _setComponentName[0];
                        }
                        else
                        {
                            _headerData.Component = null;
                        }

                    }

                    // The button name is locked while editing, and Save is swapped for Update, so
                    // the reloaded record is written back by EntityId instead of being inserted
                    // again.
                    txtButton.IsEnabled = false;
                    btnSave.Visibility = Visibility.Collapsed;
                    btnUpdate.Visibility = Visibility.Visible;

                }
                else
                {
                    ClearProcess();
                    FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
                    _msgh.MessageBox(MessageType.Success, "You can not access system tabids.");
                }
            }


        }

        /// <summary>
        /// Reloads the submodules for the chosen module; clearing the module also clears SubModule
        /// and empties its list.
        /// </summary>
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                subModulesList = _tth.GetSubModulesList(_headerData.Module);
                comboSubModule.ItemsSource = subModulesList;
            }
            else
            {
                _headerData.SubModule = null;
                comboSubModule.ItemsSource = null;
            }
        }

        private void comboFunction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void txtSearch_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

        }
    }
}
