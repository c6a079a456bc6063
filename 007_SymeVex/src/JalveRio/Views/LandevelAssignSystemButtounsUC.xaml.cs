/*
 * A WPF user control for assigning a system button, taken from the FOtherTabs enum, to a menu item
 * together with a tab name, caption, position and component. The constructor binds _headerData to
 * wpheader and fills the combos from helper lists and enums. Choosing a module loads its
 * submodules, and choosing a submodule loads the transaction combo. Save and Update first check
 * the required fields, then ask the database whether the same OtherTabId and MenuItemId pair
 * already exists, with Update excluding the row being edited. They then run an insert or update
 * built by PrepareQueryHelper. Get opens the report in a dialog, and a returned DataRow refills
 * _headerData and switches the form from Save to Update until ClearProcess switches it back.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelAssignSystemButtounsUC.xaml
    /// </summary>
    public partial class LandevelAssignSystemButtounsUC : UserControl
    {
        /// <summary>
        /// Set as wpheader's DataContext in the constructor. The save, update, clear and load paths
        /// all read and write the selections here rather than on the controls.
        /// </summary>
        private AssignSystemButtonsData _headerData;
        /// <summary>
        /// Kept so a loaded row's module name can be mapped back to an item of the module combo.
        /// </summary>
        private List<MstType> modulesList;
        /// <summary>
        /// Replaced on every module change, with an extra "Other Tabs" entry of Id 0 appended at
        /// the end.
        /// </summary>
        private List<MstType> subModuleslist;
        /// <summary>
        /// Source of the transaction combo. It holds either the chosen submodule's menu items or
        /// the other-tabs list, and loading a row may append to it.
        /// </summary>
        private List<LandevelMenuItemData> MenuItemNameList;
        /// <summary>
        /// One entry per FOtherTabs value. The same instances are searched when a row is loaded, so
        /// the selected item is one of the combo's own items.
        /// </summary>
        private List<CommonMstData> systembtnlist;
        private List<string> tabNamesList = new List<string>();
        MSGHelper _msgh;
        private ToolDesignerHelper _tth;
        private List<string> _componentList;
        /// <summary>
        /// Each list is built once and handed to its combo. The load path later looks up items in
        /// these same lists, so replacing a combo's ItemsSource elsewhere would break that lookup.
        /// </summary>
        public LandevelAssignSystemButtounsUC()
        {
            InitializeComponent();
            _headerData = new AssignSystemButtonsData();
            wpheader.DataContext = _headerData;
            modulesList = _tth.GetModulesList();
            comboModule.ItemsSource = modulesList;
            systembtnlist = GetOtherTabsList();
            comboSysbutton.ItemsSource = systembtnlist;
            tabNamesList = GetTabNamesList();
            cbTabName.ItemsSource = tabNamesList;
            _componentList = _tth.GetComponentsList();
            comboComponent.ItemsSource= _componentList;
        }
        /// <summary>
        /// Id is the enum member's numeric value and Name is its description text. Enum.GetValues
        /// returns the members in order of their underlying values, which sets the combo order.
        /// </summary>
        internal List<CommonMstData> GetOtherTabsList()
        {
            List<CommonMstData> OtherTabsList = new List<CommonMstData>();
            foreach (FOtherTabs item in Enum.GetValues(typeof(FOtherTabs)))
            {
                CommonMstData _cdata = new CommonMstData();
                _cdata.Id = Convert.ToInt32(item);
                _cdata.Name = LoginUserSession.GetEnumDescription(item);
                OtherTabsList.Add(_cdata);
            }
            return OtherTabsList;
        }
        /// <summary>
        /// Keeps only the members whose name starts with "H"; the comparison is case-sensitive. A
        /// row loaded with a TabName outside this list is not reselected.
        /// </summary>
        internal List<string> GetTabNamesList()
        {
            List<string> TabsList = new List<string>();
            foreach (FTabs item in Enum.GetValues(typeof(FTabs)))
            {
                if (item.ToString().StartsWith("H"))
                {
                    TabsList.Add(item.ToString());
                }
            }
            return TabsList;
        }
        /// <summary>
        /// Sends an "if exists … select 1 else select 0" query for the chosen OtherTabId and
        /// MenuItemId. Only an exact "0" lets the save go on. Any other result, including an empty
        /// one, is treated as a duplicate and shows the "Already Button Exists" message.
        /// </summary>
        private bool ValidationForSaving()
        {
            string query = "";
            query += " if Exists( Select OtherTabId,MenuItemId from " + FTables.LandevelAssignSystemButton.ToString() + " Where OtherTabId = " + _headerData.SystemButton.Id.ToString() + "and MenuItemId = " + _headerData.Transaction.MenuItemId + ")select 1 else select 0 ";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (result=="0")
            {
                return true;
            }
            else
            {
                MSGHelper msgh = new MSGHelper();
                msgh.MessageBox(MessageType.Information, "Already Button Exists");
                return false;
            }
        }
        /// <summary>
        /// Builds the insert from a column-to-value map. Text values go through
        /// GetStringValueForPostingNew, and the numeric ids and Position are passed as they are.
        /// The keys must match the table's column names.
        /// </summary>
        private string Saveprocess()
        {
            PrepareQueryHelper _qh = new PrepareQueryHelper();
            Dictionary<string, object> _data = new Dictionary<string, object>();
            _data.Add("MenuItemId", _headerData.Transaction.MenuItemId);
            _data.Add("OtherTabId",_headerData.SystemButton.Id);
            _data.Add("TabName", _qh.GetStringValueForPostingNew(_headerData.TabName));
            _data.Add("Position", _headerData.Position);
            _data.Add("Caption", _qh.GetStringValueForPostingNew(_headerData.Caption.ToString()));
            _data.Add("ComponentName", _qh.GetStringValueForPostingNew(_headerData.Component.ToString()));
            return _qh.PrepareInsertQuery(FTables.LandevelAssignSystemButton.ToString(), _data);
        }
        /// <summary>
        /// Checks Component, Transaction, SystemButton and TabName in that order. It stops at the
        /// first missing one and shows its message, so only one message appears per click. Ids must
        /// be greater than zero, so a Transaction or SystemButton with Id 0 counts as not chosen.
        /// Only the component case moves focus.
        /// </summary>
        private bool ValidationProcess()
        {
            if (!string.IsNullOrEmpty(_headerData.Component))
            {
                if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
                {
                    if (_headerData.SystemButton != null && _headerData.SystemButton.Id > 0)
                    {
                        if (!string.IsNullOrEmpty(_headerData.TabName))
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Please Select Tab Name.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please Select OtherTabs.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select Transaction.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Component.");
                comboComponent.Focus();
            }
            return false;
        }
        /// <summary>
        /// Field validation runs first because the duplicate check dereferences Transaction and
        /// SystemButton, which are null until chosen. An empty response from ExecuteQueryFromDB is
        /// taken as success. Any other response shows nothing here and leaves the form as it is.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (ValidationProcess())
            {
                if (ValidationForSaving())
                {
                    StringBuilder _sb = new StringBuilder();
                    _sb.AppendLine(Saveprocess());
                    string response = new GetDataBaseResultHelper().ExecuteQueryFromDB(_sb.ToString());
                    if (string.IsNullOrEmpty(response))
                    {
                        _msgh.ToastMessage(MessageType.Information, "System Button Saved Successfully.");
                        ClearProcess();
                    }
                }               
            }
        }
        /// <summary>
        /// Uses the same columns as Saveprocess and limits the update to the row whose EntityId was
        /// set when that row was loaded through Get.
        /// </summary>
        private string UpdateQuery()
        {
            PrepareQueryHelper _qh = new PrepareQueryHelper();
            Dictionary<string, object> _data = new Dictionary<string, object>();
            _data.Add("MenuItemId", _headerData.Transaction.MenuItemId);
            _data.Add("OtherTabId", _headerData.SystemButton.Id);
            _data.Add("TabName", _qh.GetStringValueForPostingNew(_headerData.TabName));
            _data.Add("Position", _headerData.Position);
            _data.Add("Caption", _qh.GetStringValueForPostingNew(_headerData.Caption.ToString()));
            _data.Add("ComponentName", _qh.GetStringValueForPostingNew(_headerData.Component.ToString()));
            string whereContition = " Where EntityId = " + _headerData.EntityId.ToString();
            return _qh.PrepareUpdateQuery(FTables.LandevelAssignSystemButton.ToString(), _data, whereContition);
        }

        /// <summary>
        /// Like ValidationForSaving, but it leaves out the row with the current EntityId. This lets
        /// an edited row keep its own OtherTabId and MenuItemId pair while still rejecting a clash
        /// with another row.
        /// </summary>
        private bool ValidationForUpdate()
        {
            string query = "";
            query += "if Exists( Select OtherTabId,MenuItemId from " + FTables.LandevelAssignSystemButton.ToString() + " Where OtherTabId = " + _headerData.SystemButton.Id.ToString() + "and MenuItemId = " + _headerData.Transaction.MenuItemId + "and EntityId != "+_headerData.EntityId.ToString()+")select 1 else select 0 ";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (result == "0")
            {
                return true;
            }
            else
            {
                MSGHelper msgh = new MSGHelper();
                msgh.MessageBox(MessageType.Information, "Already Button Exists");
                return false;
            }
        }
        /// <summary>
        /// On success the form is cleared and put back into Save mode. Until then the Update button
        /// stays visible, so a failed update can be retried.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (ValidationProcess())
            {
                if (ValidationForUpdate())
                {
                    StringBuilder _sb = new StringBuilder();
                    _sb.AppendLine(UpdateQuery());
                    string response = new GetDataBaseResultHelper().ExecuteQueryFromDB(_sb.ToString());
                    if (string.IsNullOrEmpty(response))
                    {
                        _msgh.ToastMessage(MessageType.Information, " System Buttons Updated Successfully.");
                        ClearProcess();
                        btnSave.Visibility = Visibility.Visible;
                        btnUpdate.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
        /// <summary>
        /// Resets only the button-level fields. Module, SubModule and Transaction are kept, so the
        /// next entry goes to the same transaction. EntityId is not reset here.
        /// </summary>
        private void ClearProcess()
        {
            _headerData.SystemButton = null;
            _headerData.Caption = string.Empty;
            _headerData.TabName = null;
            _headerData.Position = 0;
            _headerData.Component = null;
            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Also clears the module, submodule and transaction selections before the button-level
        /// reset, which returns the whole form to empty.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Module = null;
            _headerData.SubModule = null;
            _headerData.Transaction = null;
            ClearProcess();
        }
        /// <summary>
        /// Opens the report in a modal dialog and, if a row comes back, copies its values into
        /// _headerData. Every lookup compares values as strings because DataRow cells are objects.
        /// When a lookup finds nothing, the field keeps its previous value, except Component, which
        /// is set to null.
        /// </summary>
        private void GetLandevelAssiganSystemButtonData()
        {
            // Passed to the report control as its menu item id, while the report design receives
            // the current transaction's id.
            int menuItemId = 0;
            LandevelAssignSystemButtonReportDesign _fasb;
            _fasb = new LandevelAssignSystemButtonReportDesign();
            // Falls back to 0 when no transaction is chosen, so the report can still be opened
            // from an empty form.
            int transactionMenuItemId = _headerData.Transaction != null ? _headerData.Transaction.MenuItemId : 0;
            LandevelAssignSystemButtonReportUC uc = new LandevelAssignSystemButtonReportUC(menuItemId, _fasb.ReportDesign(transactionMenuItemId), false);
            CustomWindow wd = new CustomWindow(uc, "", "Close", "Assign System Buttons");
            wd.Width = 835; wd.Height = 550;
            uc.win = wd;
            wd.ShowDialog();
            // The form changes only when the dialog closes with OKClicked set and a DataRow in
            // Tag. Closing it any other way leaves every field untouched.
            if (wd.OKClicked)
            {
                if (wd.Tag != null)
                {
                    if (wd.Tag is System.Data.DataRow)
                    {
                        System.Data.DataRow data = wd.Tag as System.Data.DataRow;
                        _headerData.EntityId = Convert.ToInt32(data["EntityId"]);
                        if (_headerData.Transaction != null)
                        {
                            _headerData.Transaction.MenuItemId = Convert.ToInt32(data["MenuItemId"]);
                        }
                        // Matches the row's OtherTabId against the Id of each FOtherTabs entry.
                        // For example, a row with OtherTabId 3 selects the entry whose Id is 3.
                        List<CommonMstData> sbtnlist = systembtnlist.Where(x => x.Id.ToString().Equals(data["OtherTabId"].ToString())).ToList();
                        if (sbtnlist.Count() > 0)
                        {
                            _headerData.SystemButton = sbtnlist[0];
                        }
                        // TabName must match a name from GetTabNamesList exactly. When it does
                        // not, the previous TabName remains.
                        List<string> namesList = tabNamesList.Where(x => x.Equals(data["TabName"].ToString())).ToList();
                        if (namesList != null && namesList.Count() > 0)
                        {
                            _headerData.TabName= namesList[0];
                        }
                        List<string> componentNames = _componentList.Where(x => x.Equals(data["ComponentName"].ToString())).ToList();
                        if (componentNames != null && componentNames.Count() > 0)
                        {
                             _headerData.Component = componentNames[0];
                        }
                        else
                        {
                            _headerData.Component = null;
                        }
                        // Caption and Position are read only when the result set has those
                        // columns. Position is converted from its string form.
                        if (data.Table.Columns.Contains("Caption"))
                        {
                            _headerData.Caption = data["Caption"].ToString();
                        }
                        if (data.Table.Columns.Contains("Position"))
                        {
                            _headerData.Position = Convert.ToInt32((data["Position"].ToString()));
                        }
                        // Finds the menu item in the session's menu list, which is used to rebuild
                        // the Module, SubModule and Transaction selections.
                        LandevelMenuItemData fmdata = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(data["MenuItemId"].ToString())).FirstOrDefault();
                        if(fmdata != null)
                        {
                            if (modulesList != null)
                            {
                                // The module is matched by its Name, compared against the menu
                                // item's Module text.
                                _headerData.Module = modulesList.Where(x => x.Name.Equals(fmdata.Module)).FirstOrDefault();
                                LandevelMenuItemData subModulefmdata = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(fmdata.MenuItemId)).FirstOrDefault();
                                // A submodule can be selected only if subModuleslist was already
                                // loaded by an earlier module change. Otherwise SubModule is left
                                // as it was.
                                if (subModulefmdata != null && subModuleslist!=null && subModuleslist.Count>0)
                                {
                                    MstType smmst = subModuleslist.Where(x => x.Id.Equals(subModulefmdata.MenuItemParentId)).FirstOrDefault();
                                    if (smmst != null)
                                    {
                                        _headerData.SubModule = smmst;
                                    }
                                }
                            }
                            // If the current transaction list does not contain the loaded menu
                            // item, the item is appended so it can be shown as the selection.
                            if (MenuItemNameList != null)
                            {
                                LandevelMenuItemData transactionMst = MenuItemNameList.Where(x => x.MenuItemId.Equals(fmdata.MenuItemId)).FirstOrDefault();
                                if (transactionMst != null)
                                {
                                    _headerData.Transaction = transactionMst;
                                }
                                else
                                {
                                    MenuItemNameList.Add(fmdata);
                                    _headerData.Transaction = fmdata;
                                }

                            }
                        }
                        // Switches the form to Update mode; btnUpdate_Click and ClearProcess
                        // switch it back.
                        btnSave.Visibility = Visibility.Collapsed;
                        btnUpdate.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            GetLandevelAssiganSystemButtonData();
        }

        /// <summary>
        /// A module with Id greater than 0 loads its submodules and appends an "Other Tabs" entry
        /// with Id 0. comboSubModule_SelectionChanged treats that Id 0 as the signal to load the
        /// other-tabs list instead of menu items. Any other module choice clears the submodule and
        /// its combo.
        /// </summary>
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.Module!=null && _headerData.Module.Id > 0)
            {
                subModuleslist = _tth.GetSubModulesList(_headerData.Module);
                MstType otherTabs = new MstType(0, "Other Tabs");
                subModuleslist.Add(otherTabs);
                comboSubModule.ItemsSource = subModuleslist;
            }
            else
            {
                _headerData.SubModule = null;
                comboSubModule.ItemsSource=null;
            }
        }

        /// <summary>
        /// Handles three cases: a real submodule loads its menu items, the Id 0 "Other Tabs" entry
        /// loads the other-tabs list, and no selection clears the transaction and its combo.
        /// </summary>
        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.SubModule!=null && _headerData.SubModule.Id > 0)
            {
                MenuItemNameList = _tth.GetMenuItemNameList(_headerData.SubModule.Id);
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else if (_headerData.SubModule != null && _headerData.SubModule.Id==0)
            {
                MenuItemNameList = new GetMstListHelper().GetOtherTabsList();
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
    }
}
