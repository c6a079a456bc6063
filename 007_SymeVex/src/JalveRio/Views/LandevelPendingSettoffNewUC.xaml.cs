/*
 * Provides a WPF form for creating and editing pending-setoff button configurations stored in the
 * LandevelPendingConfig table. The constructor fills every combo box from helper lookups, and all
 * inputs bind to one UserAssigningColumnsData instance set as the header's DataContext, so
 * handlers read and write that object rather than the controls. Choosing a module loads its
 * sub-modules, and choosing a sub-module loads its transactions. Save validates, checks that the
 * button name is unique for the transaction, then inserts a row. Get opens a report dialog whose
 * chosen row refills the form and swaps Save for Update, which writes back by EntityId; Clear
 * resets the form and returns it to save mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using JalveRio.Models;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelPendingSettoffNewUC.xaml
    /// </summary>
    public partial class LandevelPendingSettoffNewUC : UserControl
    {
        /// <summary>
        /// Shared binding object for every handler; setting one of its properties changes the
        /// matching on-screen selection, and validation and query building read only from it.
        /// </summary>
        private UserAssigningColumnsData _headerData;
        List<MstType> modulesList;
        List<MstType> subModuleslist;
        /// <summary>
        /// Replaced on each sub-module change; it holds either database menu items or entries built
        /// from the FOtherTabs enum, and loading a saved row may append to it.
        /// </summary>
        List<LandevelMenuItemData> MenuItemNameList;
        List<string> tabNamesList;
        /// <summary>
        /// Combined from three lookups in the constructor, in that order; duplicate ids across
        /// sources are kept, so a lookup by id takes the first match.
        /// </summary>
        List<FToolMstData> pendingTypesList;
        List<FToolMstData> gettingQueryList;
        List<FToolMstData> fillingQueryList;
        List<FToolMstData> pendingSetoffPostingsList;
        /// <summary>
        /// Can grow at runtime when a loaded row references a tab id missing from it, and is
        /// reloaded after the tab-id editor dialog closes.
        /// </summary>
        List<MstType> pendingSetofftabIdList;        

        private PrepareQueryHelper _pqh = default;
        private ToolDesignerHelper _tth = default;
        private MSGHelper _msgh = default;
        /// <summary>
        /// Plain component names; a loaded row's ComponentName is matched against these by exact
        /// string equality.
        /// </summary>
        private List<string> _componentList = null;
        public LandevelPendingSettoffNewUC()
        {
            InitializeComponent();
            _headerData = new UserAssigningColumnsData();           
            // Makes the header controls read and write _headerData through binding.
            wpheader.DataContext = _headerData;

            // Pending types are gathered from three sources into one list so a single combo can
            // offer all of them.
            pendingTypesList = _tth.GetFToolMstList(Convert.ToInt32(FToolMstTypes.PendingTypeList));
            pendingTypesList.AddRange(_tth.GetToolPendingsMstList());
            pendingTypesList.AddRange(_tth.GetPendingTypesList());
            comboPendingTypes.ItemsSource = pendingTypesList;

            gettingQueryList = _tth.LandevelPendingGettingQuery();

            fillingQueryList = _tth.LandevelPendingFillingQuery();

            pendingSetoffPostingsList = _tth.LandevelPendingSetOff();

            tabNamesList = _tth.GetTabNamesList();

            modulesList = _tth.GetModulesList();
            comboModule.ItemsSource = modulesList;

            pendingSetofftabIdList = _tth.GetPendingSetofftabidList();
            comboPendingSetoffTabId.ItemsSource = pendingSetofftabIdList;



            comboTabName.ItemsSource = tabNamesList;
            comboGettingQuery.ItemsSource = gettingQueryList;
            comboFillingQuery.ItemsSource = fillingQueryList;
            combopendingSetoffPosting.ItemsSource = pendingSetoffPostingsList;

            _componentList = _tth.GetComponentsList();
            comboComponent.ItemsSource = _componentList;

            // Module is the first link in the chain that fills the sub-module and transaction
            // combos, so focus starts there.
            comboModule.Focus();
        }

        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a positive Id counts as a real module; anything else clears the dependent
            // sub-module selection and its list.
            if(_headerData.Module != null && _headerData.Module.Id > 0)
            {
                subModuleslist = _tth.GetSubModulesList(_headerData.Module);
                // Id 0 is a marker: comboSubModule_SelectionChanged treats a sub-module with Id 0
                // as the source for FOtherTabs entries instead of database menu items. It is
                // appended after the real sub-modules, so it is listed last.
                var otherTabItem = new MstType(0, "Other Tabs");
                subModuleslist.Add(otherTabItem);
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
            // Three cases: a positive Id loads that sub-module's menu items, Id 0 (the "Other
            // Tabs" entry) lists the FOtherTabs enum, and null or a negative Id clears the
            // transaction.
            if (_headerData.SubModule != null && _headerData.SubModule.Id > 0 )
            {
                MenuItemNameList = _tth.GetMenuItemNameList(_headerData.SubModule.Id);
                comboTransactions.ItemsSource = MenuItemNameList;                
            }
            else if (_headerData.SubModule != null && _headerData.SubModule.Id == 0 )
            {
                MenuItemNameList = new List<LandevelMenuItemData>();
                // Each enum member becomes a menu item whose MenuItemId is its numeric value and
                // whose name is its description text; a member with value 5 gets MenuItemId 5.
                foreach (FOtherTabs tent in Enum.GetValues(typeof(FOtherTabs)))
                {
                    LandevelMenuItemData mnu = new LandevelMenuItemData();
                    mnu.MenuItemId = Convert.ToInt32(tent);
                    mnu.MenuItemName = LoginUserSession.GetEnumDescription(tent);
                    MenuItemNameList.Add(mnu);

                }
                comboTransactions.ItemsSource = MenuItemNameList;
            }
            else
            {
                _headerData.Transaction = null;
                comboTransactions.ItemsSource = null;
            }

        }  
        
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Validation runs first so Transaction and ColumnName are known to be set before
            // ButtonNameValidation builds its query from them.
            if (Validation())
            {
                if (ButtonNameValidation())
                {
                    SavingProcess();
                }
                else
                {
                    // Selecting the text lets the user type a different name over the duplicate at
                    // once.
                    _msgh.ToastMessage(MessageType.Information, "Button Name Already Exists. Please Enter Another Name");
                    txtButtonName.Focus();
                    txtButtonName.SelectAll();
                }
            }
        }
        private void SavingProcess()
        {
            var dict = GetDict();
            var insertQuery = _pqh.PrepareInsertQuery(FTables.LandevelPendingConfig.ToString(), dict);
            // The code treats a null or empty return from ExecuteQueryFromDB as success and any
            // other text as a failure.
            if (String.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(insertQuery)))
            {
                _msgh.ToastMessage(MessageType.Success, "Pending Setoff Saved Successfully.");
                // After a successful insert only the per-button fields are reset, so the same
                // module, sub-module and transaction stay selected for adding another button.
                ClearProcess();

            }
            else
            {
                _msgh.ToastMessage(MessageType.Information, "Please Check Details.");
            }
           
        }
        /// <summary>
        /// Resets the per-button fields but leaves Module, SubModule and Transaction alone;
        /// btnClear_Click clears those as well. Restoring Save and hiding Update leaves edit mode.
        /// </summary>
        private void ClearProcess()
        {
            _headerData.Component = null;
            _headerData.TabName = null;
            _headerData.PendingType = null;
            _headerData.ColumnName = string.Empty;
            _headerData.Column = null;
            _headerData.FillingQueryId = null;
            _headerData.Column.Name = null;
            _headerData.PendingSetoffPosting = null;
            _headerData.PendingSetoffTabId = null;
            _headerData.IsHidden = 0;
            _headerData.RequiredSingleSelection = 0;
            _headerData.DoNotFillBody = 0;
            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Checks fields in a fixed order and stops at the first failure, showing one message and
        /// focusing that control; returns true only when every check passes. Column is checked as
        /// the getting-query choice and FillingQueryId as the filling-query choice. Component is
        /// not checked.
        /// </summary>
        private bool Validation()
        {
            if (_headerData.Transaction == null || _headerData.Transaction.MenuItemId <= 0)
            {
                _msgh.ToastMessage(MessageType.Information, "Please Select Transaction.");
                comboTransactions.Focus();
            }
            else if (String.IsNullOrEmpty(_headerData.ColumnName))
            {
                _msgh.ToastMessage(MessageType.Information, "Please Enter Button Name.");
                txtButtonName.Focus();
            }
            else if (_headerData.PendingType == null || _headerData.PendingType.Id <= 0)
            {
                _msgh.ToastMessage(MessageType.Information, "Please Select Pending Type.");
                comboPendingTypes.Focus();
            }
            else if (string.IsNullOrEmpty(_headerData.TabName))
            {
                _msgh.ToastMessage(MessageType.Information, "Please Select Tab Name.");
                comboTabName.Focus();
            }
            else if (_headerData.Column == null || string.IsNullOrEmpty(_headerData.Column.Name))
            {
                _msgh.ToastMessage(MessageType.Information, "Please Select Getting Query.");
                comboGettingQuery.Focus();
            }
            else if (_headerData.FillingQueryId == null || string.IsNullOrEmpty(_headerData.FillingQueryId.Name))
            {
                _msgh.ToastMessage(MessageType.Information, "Please Select Filling Query.");
                comboFillingQuery.Focus();
            }

            else if (_headerData.PendingSetoffPosting == null || string.IsNullOrEmpty(_headerData.PendingSetoffPosting.Name))
            {
                _msgh.ToastMessage(MessageType.Information, "Please Select PendingSetoffPosting.");
                combopendingSetoffPosting.Focus();
            }
            else if (_headerData.PendingSetoffTabId == null || _headerData.PendingSetoffTabId.Id <= 0)
            {
                _msgh.ToastMessage(MessageType.Information, "Please Select PendingSetoffTabId.");
                comboPendingSetoffTabId.Focus();
            }
            else
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds a T-SQL test that returns "1" when a row with this MenuItemId and ButtonName
        /// exists and "0" otherwise. Single quotes are doubled, so a name like Cust's Pay is sent
        /// as 'Cust''s Pay'. A null or empty result counts as unique. Only the save path calls
        /// this; the update path does not.
        /// </summary>
        private bool ButtonNameValidation()
        {
            var selectQuery = "if exists (Select * from dbo." + FTables.LandevelPendingConfig.ToString()
                + " Where MenuItemId = " + _headerData.Transaction.MenuItemId.ToString()
                + " and ButtonName='" + _headerData.ColumnName.Replace("'", "''") + "' ) select 1 else select 0";
            var result = new GetDataBaseResultHelper().GetResultFromDB(selectQuery);
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Keys are the column names of the LandevelPendingConfig table. Text values go through
        /// GetStringValueForPosting before being placed in the query, and numeric ids are passed as
        /// they are.
        /// </summary>
        private Dictionary<string, object> GetDict()
        {
            // Dereferences Transaction, PendingType, Column, FillingQueryId, PendingSetoffPosting
            // and PendingSetoffTabId, so it relies on Validation having passed first.
            return new Dictionary<string, object>{                
                { "MenuItemId", _headerData.Transaction.MenuItemId},
                { "PendingTypeId", _headerData.PendingType.Id },
                { "TabName", _pqh.GetStringValueForPosting(_headerData.TabName) },
                { "GettingQueryName", _pqh.GetStringValueForPosting(_headerData.Column.Name) },
                { "FillingQueryName", _pqh.GetStringValueForPosting(_headerData.FillingQueryId.Name) },
                { "ButtonName", _pqh.GetStringValueForPosting(_headerData.ColumnName) },
                { "PendingsetOffName", _pqh.GetStringValueForPosting(_headerData.PendingSetoffPosting.Name) },                
                { "SetoffTabId", _headerData.PendingSetoffTabId.Id },
                { "IsHidden", _headerData.IsHidden},
                { "RequiredSingleSelection", _headerData.RequiredSingleSelection },
                { "DoNotFillBody", _headerData.DoNotFillBody },
                { "ComponentName",  _pqh.GetStringValueForPosting(_headerData.Component) },
            };
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                var dict = GetDict();
               
                // Targets the row whose EntityId was stored when a report row was loaded; Update
                // becomes visible only after such a load.
                var updateQuery = _pqh.PrepareUpdateQuery(FTables.LandevelPendingConfig.ToString(), dict, " Where EntityId = " + _headerData.EntityId.ToString());
                // A null or empty result is taken as success, as in SavingProcess.
                if (String.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(updateQuery)))
                {
                    _msgh.ToastMessage(MessageType.Success, "Pending Setoff Updated Successfully.");
                    ClearProcess();

                }
                else
                {
                    _msgh.ToastMessage(MessageType.Information, "Please Check Details.");
                }
                
            }
            

        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // The selection chain is cleared here, then ClearProcess clears the per-button fields
            // and restores save mode.
            _headerData.Module = null;
            _headerData.SubModule = null;
            _headerData.Transaction = null;

            ClearProcess();
            
        }


        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            GetLandevelPendingSetOffViewData();
        }
        private void GetLandevelPendingSetOffViewData()
        {
            int viewTypeId = 0;
            LandevelPendingSettoffNewReportUCDesign FRDesign = new LandevelPendingSettoffNewReportUCDesign();

            // The report design is built from the current transaction's MenuItemId, so the dialog
            // lists the configurations for that transaction.
            string xmlString = FRDesign.ReportDesign(_headerData.Transaction.MenuItemId);
            LandevelPendingSettoffNewReportUC reportuc = new LandevelPendingSettoffNewReportUC(viewTypeId, xmlString, false);
            CustomWindow win = new CustomWindow(reportuc, "", "Close", "Pending Setoff Report");
            win.Width = 600;
            win.Height = 550;
            // The report control gets a reference to its window. After the modal dialog returns,
            // the chosen row is read from win.Tag only when OKClicked is set.
            reportuc.win = win;
            win.ShowDialog();
            if (win.OKClicked && win.Tag != null && win.Tag is DataRow)
            {
                var data = win.Tag as DataRow;
                _headerData.ColumnName = data["ButtonName"].ToString();
                // Kept for the WHERE clause that btnUpdate_Click builds.
                _headerData.EntityId = Convert.ToInt32(data["EntityId"]);
                if(data["IsHidden"] != null)
                {
                    _headerData.IsHidden = Convert.ToInt32(data["IsHidden"]);
                }

                if (data["ComponentName"] != null)
                {
                    // A stored component name that is not in _componentList clears the component
                    // selection instead of keeping the old one.
                    var _compname = _componentList.Where(x => x.Equals(data["ComponentName"].ToString())).ToList();
                    if (_compname != null && _compname.Count() > 0)
                    {
                        _headerData.Component = _compname[0];
                    }
                    else
                    {
                        _headerData.Component = null;
                    }
                }
                if (data["RequiredSingleSelection"] != null)
                {
                    _headerData.RequiredSingleSelection = Convert.ToInt32(data["RequiredSingleSelection"]);
                }
                if (data["DoNotFillBody"] != null)
                {
                    _headerData.DoNotFillBody = Convert.ToInt32(data["DoNotFillBody"]);
                }

                // Each lookup assigns the cached list instance rather than a new object, because
                // the combos select items by reference; when nothing matches, the previous value
                // is left in place.
                var pendingsetoffpostingsLists = pendingSetoffPostingsList.Where(x => x.Name.Equals(data["PendingSetoffPosting"].ToString())).ToList();
                if (pendingsetoffpostingsLists != null && pendingsetoffpostingsLists.Count() > 0)
                {
                    _headerData.PendingSetoffPosting = pendingsetoffpostingsLists[0];
                }

                var tabNameList = tabNamesList.Where(x=> x.Equals(data["TabName"].ToString())).ToList();
                if(tabNameList!=null && tabNameList.Count() > 0)
                {
                    _headerData.TabName = tabNameList[0];
                }



                // Ids are compared as strings because DataRow values are untyped objects; an Id of
                // 12 matches a cell whose text is "12".
                var pendingTypeList = pendingTypesList.Where(x => x.Id.ToString() == (data["PendingTypeId"].ToString())).ToList();
                if (pendingTypeList != null && pendingTypeList.Count() > 0)
                {
                    _headerData.PendingType = pendingTypeList[0];
                }

                var gettingQueryLists = gettingQueryList.Where(x => x.Name.Equals(data["GettingQuery"].ToString())).ToList();
                if (gettingQueryLists!=null && gettingQueryLists.Count() > 0)
                {
                    _headerData.Column = gettingQueryLists[0];
                }
                
                var fillingQueryLists = fillingQueryList.Where(x => x.Name.Equals(data["FillingQuery"].ToString())).ToList();
                if (fillingQueryLists != null && fillingQueryLists.Count() > 0)
                {
                    _headerData.FillingQueryId = fillingQueryLists[0];
                }

                // A tab id that is not in the cached list is fetched directly from
                // LandevelPendingSetOfftabIds. It is then appended so the combo can show it, and
                // TryParse skips the fetch when the cell text is not a number.
                var pendingSetoffTabIdList = pendingSetofftabIdList.Where(x => x.Id.ToString() == (data["PendingSetoffTabId"].ToString())).ToList();
                if (pendingSetoffTabIdList != null && pendingSetoffTabIdList.Count() > 0)
                {
                    _headerData.PendingSetoffTabId = pendingSetoffTabIdList[0];
                }
                else
                {
                    long tabId;
                    if (long.TryParse(data["PendingSetoffTabId"]?.ToString(), out tabId))
                    {
                        var query = " select TabId,TabName from dbo.LandevelPendingSetOfftabIds Where TabId =" + tabId.ToString();
                        var pdttable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (pdttable != null && pdttable.Rows.Count > 0)
                        {
                            var pendtbid = new MstType();
                            pendtbid.Id = Convert.ToInt64(pdttable.Rows[0]["TabId"]);
                            pendtbid.Name = pdttable.Rows[0]["TabName"].ToString();

                            pendingSetofftabIdList.Add(pendtbid);
                            _headerData.PendingSetoffTabId = pendtbid;
                        }
                    }
                }


                // The session's menu item list links the stored MenuItemId back to its module,
                // parent sub-module and transaction; ids are compared as text.
                var fmdata = LoginUserSession._LandevelMenuItemDataList
                    .Where(x => x.MenuItemId.ToString().Equals(data["MenuItemId"].ToString())).FirstOrDefault();

                if (fmdata !=null)
                {
                    if(modulesList != null)
                    {
                        // The module is matched by name. The sub-module is taken from whatever
                        // subModuleslist holds at this point, matched on the menu item's
                        // MenuItemParentId, and stays unchanged when that list is null or empty.
                        _headerData.Module = modulesList.Where(x=> x.Name.Equals(fmdata.Module)).FirstOrDefault();
                        var subModulefmdata = LoginUserSession._LandevelMenuItemDataList
                            .Where(x =>x.MenuItemId.Equals(fmdata.MenuItemId)).FirstOrDefault();
                        if (subModulefmdata != null && subModuleslist != null && subModuleslist.Count > 0)
                        {
                            var subMod = subModuleslist.Where(x => x.Id.Equals(subModulefmdata.MenuItemParentId)).FirstOrDefault();
                            if (subMod != null)
                            {
                                _headerData.SubModule = subMod;
                            }
                        }
                    }                    
                    // When the transaction is missing from the current list, the session entry is
                    // appended so the combo can show it. If the list is null, Transaction is left
                    // unchanged.
                    if (MenuItemNameList != null)
                    {
                        var menuItemList = MenuItemNameList.Where(x=> x.MenuItemId.Equals(fmdata.MenuItemId)).FirstOrDefault();
                        if (menuItemList != null)
                        {
                            _headerData.Transaction = menuItemList;
                        }
                        else
                        {
                            MenuItemNameList.Add(fmdata);
                            _headerData.Transaction = fmdata;
                        }
                    }                    
                }

                
               
                // Switches to update mode; ClearProcess switches back.
                btnSave.Visibility = Visibility.Collapsed;
                btnUpdate.Visibility = Visibility.Visible;

            }
        }
        private void btnpendingsetoff_Click(object sender, RoutedEventArgs e)
        {
            // The tab-id editor is sized to the primary screen minus a 200-pixel margin each way.
            CustomWindow win = new CustomWindow(new CreatePendingSetoffTabIdsUC(), "", "Close", "Pending Setoff TabId");
            win.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            win.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            win.ShowDialog();

            // Reloading after the modal editor closes picks up newly created tab ids. It also
            // drops any entry appended by the load fallback in GetLandevelPendingSetOffViewData.
            pendingSetofftabIdList = _tth.GetPendingSetofftabidList();
            comboPendingSetoffTabId.ItemsSource = pendingSetofftabIdList;
        }
    }
}
