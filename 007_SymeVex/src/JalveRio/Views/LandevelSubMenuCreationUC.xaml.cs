/*
 * A WPF user control that adds new sub menu rows to the Menu table and edits existing ones. The
 * user chooses a menu type, then a module, then a sub module. Each choice reloads the next combo
 * box from the database. All values bind through the shared SubMenuData object set as the header
 * panel's DataContext. Save checks the fields and the name, then inserts a row with the next
 * MenuItemId in the 35000–36000 band. Get loads an existing row from a report window and swaps
 * Save for Update, which rewrites that row by EntityId.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using JalveRio.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelSubMenuCreationUC.xaml
    /// </summary>
    public partial class LandevelSubMenuCreationUC : UserControl
    {
        #region Declaration
        /// <summary>
        /// Bound form state: the combo boxes and text box read and write its MenuType, Module,
        /// SubModule and SubMenu, and EntityId holds the row chosen through Get for Update's WHERE
        /// clause.
        /// </summary>
        SubMenuData _headerData = null;
        /// <summary>
        /// Modules for the current menu type; GetMenuCreationViewData also searches it to map a
        /// loaded row back to a combo item.
        /// </summary>
        List<MstType> modulesList;
        /// <summary>
        /// Sub module choices for the current module: the menu type, the module itself, its type-0
        /// children, then an "Other Tabs" entry with Id 0.
        /// </summary>
        List<MstType> subModuleslist;
        /// <summary>
        /// Menu types are loaded once in the constructor and never reloaded.
        /// </summary>
        List<MstType> menuTypelist;
        List<string> tabNamesList = null;
        ToolDesignerHelper _tth;
        MSGHelper _msgh;
        /// <summary>
        /// MenuItemId of the row picked in the report window, used to build the lookup query that
        /// restores the combo selections.
        /// </summary>
        int editMenuItemId = 0;
        #endregion
        #region Load
        public LandevelSubMenuCreationUC()
        {
            InitializeComponent();
            // The bound object is created before it is assigned as DataContext, so the header
            // bindings attach to this instance from the start.
            _headerData = new SubMenuData();
            menuTypelist = MenuTypeList();
            wpheader.DataContext = _headerData;
            tabNamesList = _tth.GetTabNamesList();
            comboMenuType.ItemsSource = menuTypelist;
            comboModule.Focus();
        }
        #endregion
        #region Buttons
        /// <summary>
        /// With no type, or an Id of 0 or less, an empty list is bound so that modules from a
        /// previous type no longer appear.
        /// </summary>
        private void comboMenuType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.MenuType != null && _headerData.MenuType.Id > 0)
            {
                modulesList = GetModulesList(_headerData.MenuType.Id);
                comboModule.ItemsSource = modulesList;
            }
            else
            {
                modulesList = new List<MstType>();
                comboModule.ItemsSource = modulesList;
            }
        }

        /// <summary>
        /// If the module is cleared, SubModule is reset before the combo is unbound, so the bound
        /// object holds no sub module that is no longer listed.
        /// </summary>
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                subModuleslist = GetSubModulesList(_headerData.MenuType, _headerData.Module);
                // Appended after the database rows, so "Other Tabs" is always the last choice; its
                // Id of 0 becomes the parent id if it is saved.
                MstType otherTabsMstObj = new MstType(0, "Other Tabs");
                subModuleslist.Add(otherTabsMstObj);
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
        }
        #endregion
        #region Element
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // The && short-circuits, so the name check runs only after Validation has confirmed
            // SubMenu is non-empty; its Replace call therefore never sees a null name.
            if (Validation() && SubMenuNameValidation())
            {
                SavingProcess();
            }
        }

        /// <summary>
        /// Clears the module, sub module and name here, then ClearProcess also clears the menu type
        /// and puts the form back in Save mode.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Module = null;
            _headerData.SubModule = null;
            _headerData.SubMenu = null;
            ClearProcess();
        }

        #region Save
        /// <summary>
        /// An empty result string from ExecuteQueryFromDB counts as success; any returned text is
        /// shown as a failure and the form is kept for correction.
        /// </summary>
        private void SavingProcess()
        {
            string cmdString = SubMenuCrationQueryProcess();
            string Result = new GetDataBaseResultHelper().ExecuteQueryFromDB(cmdString);
            if (string.IsNullOrEmpty(Result))
            {
                _msgh.ToastMessage(MessageType.Success, "Sub Menu Creation Saved Successfully.");
                ClearProcess();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Failure, "Please Check Details.");
            }
        }
        /// <summary>
        /// Returns the next id in the 35000–36000 band. ISNULL turns an empty band into 35000, so
        /// the first item gets 35001; if the current max is 35012, the result is 35013. The 35001
        /// default is returned only when the helper gives back an empty string.
        /// </summary>
        private int GetMaxId()
        {
            int subMenuId = 35001;
            string query = "Select ISNULL(Max(MenuItemId),35000) from " + FTables.Menu.ToString() + " Where MenuItemId between 35000 and 36000";
            string resultantValue = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(resultantValue))
            {
                int.TryParse(resultantValue, out subMenuId);
                return subMenuId + 1;
            }
            else
            {
                return subMenuId;
            }
        }
        private string SubMenuCrationQueryProcess()
        {
            PrepareQueryHelper _query = new PrepareQueryHelper();
            Dictionary<string, object> dic_SubMenuCreation = new Dictionary<string, object>();
            // The id is read just before the insert is built, so it reflects the table as it
            // stands at save time.
            int id = GetMaxId();
            dic_SubMenuCreation.Add("MenuItemId", id);
            dic_SubMenuCreation.Add("MenuItemName", _query.GetStringValueForPosting(_headerData.SubMenu));
            // Type 0 is the same value GetSubModulesList filters on.
            dic_SubMenuCreation.Add("MenuItemTypeId", 0);
            // The parent can be the menu type, the module, one of its children, or 0 for "Other
            // Tabs", depending on which entry of subModuleslist was picked.
            dic_SubMenuCreation.Add("MenuItemParentId", _headerData.SubModule.Id);
            dic_SubMenuCreation.Add("Module", _query.GetStringValueForPosting(_headerData.Module.Name));
            dic_SubMenuCreation.Add("SubModule", _query.GetStringValueForPosting(_headerData.Module.Name));
            return _query.PrepareInsertQuery(FTables.Menu.ToString(), dic_SubMenuCreation);
        }
        #endregion
        #region Save Validation
        /// <summary>
        /// Checks the module, then the sub module, then the name. The first missing one gets a
        /// toast and focus, and false is returned. "Other Tabs" passes because it has a name, even
        /// though its Id is 0.
        /// </summary>
        private bool Validation()
        {
            if (_headerData.Module != null && !string.IsNullOrEmpty(_headerData.Module.Name))
            {
                if (_headerData.SubModule != null && !string.IsNullOrEmpty(_headerData.SubModule.Name))
                {
                    if (!string.IsNullOrEmpty(_headerData.SubMenu))
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.ToastMessage(MessageType.Failure, "Please Enter Sub Menu.");
                        txtSubMenu.Focus();
                    }
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Failure, "Please Select Sub Module.");
                    comboSubModule.Focus();
                }
            }
            else
            {
                _msgh.ToastMessage(MessageType.Failure, "Please Select Module.");
                comboModule.Focus();
            }
            return false;
        }
        /// <summary>
        /// Apostrophes are doubled so the name stays inside the T-SQL string literal; for example,
        /// O'Neil becomes 'O''Neil'. The batch returns 1 when any Menu row has this MenuItemName
        /// and 0 otherwise. Only the exact text "1" blocks the save.
        /// </summary>
        private bool SubMenuNameValidation()
        {
            string query = "declare @menuItemName nvarchar(250) set @menuItemName='" + _headerData.SubMenu.Replace("'", "''") + "'\r\n" +
                "if exists(select MenuItemName from dbo.Menu where MenuItemName =@menuItemName)\r\n" +
                "select 1\r\n" +
                "else if exists(select Module from dbo.Menu where MenuItemName =@menuItemName)\r\n" +
                "select 1\r\n" +
                "else if exists(select SubModule from dbo.Menu where MenuItemName =@menuItemName)\r\n" +
                "select 1\r\n" +
                "else\r\n" +
                "select 0";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result) && result.Equals("1"))
            {
                _msgh.MessageBox(MessageType.Error, "Sub Menu Name already exists. Please give another Sub Menu Name.");
                txtSubMenu.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same duplicate check as on save, but rows with the EntityId being edited are excluded,
        /// so keeping an item's own name during an edit is not a duplicate.
        /// </summary>
        private bool SubMenuNameValidationInUpdate()
        {
            string query = "declare @menuItemName nvarchar(250) set @menuItemName='" + _headerData.SubMenu.Replace("'", "''") + "'\r\n" +
                "declare @entityId int set @entityId=" + _headerData.EntityId + "\r\n" +
                "if exists(select MenuItemName from dbo.Menu where MenuItemName =@menuItemName and EntityId != @entityId)\r\n" +
                "select 1\r\n" +
                "else if exists(select Module from dbo.Menu where MenuItemName =@menuItemName and EntityId != @entityId)\r\n" +
                "select 1\r\n" +
                "else if exists(select SubModule from dbo.Menu where MenuItemName =@menuItemName and EntityId != @entityId)\r\n" +
                "select 1\r\n" +
                "else\r\n" +
                "select 0";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result) && result.Equals("1"))
            {
                _msgh.MessageBox(MessageType.Error, "Sub Menu Name already exists. Please give another Sub Menu Name.");
                txtSubMenu.Focus();
                return false;
            }
            return true;
        }
        #endregion
        #endregion
        #region Clear
        /// <summary>
        /// Used after a successful save or update and by Clear; it resets every bound field and
        /// shows Save instead of Update.
        /// </summary>
        private void ClearProcess()
        {
            _headerData.MenuType = null;
            _headerData.SubMenu = string.Empty;
            _headerData.Module = null;
            _headerData.SubModule = null;
            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Same reset as ClearProcess except that MenuType is kept.
        /// </summary>
        private void ModifyClearProcess()
        {
            _headerData.SubMenu = string.Empty;
            _headerData.Module = null;
            _headerData.SubModule = null;
            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
        }
        #endregion
        #region GetMethods
        /// <summary>
        /// Menu types are the rows with MenuItemId 1, 2 or 3 (greater than 0 and less than 4) and a
        /// non-negative type id. The direct casts expect an int id column and a non-null string
        /// name.
        /// </summary>
        public List<MstType> MenuTypeList()
        {
            List<MstType> arr = new List<MstType>();
            string query = "select * from dbo." + FTables.Menu.ToString() + " where MenuItemId >0 and MenuItemId < 4  and MenuItemTypeId >=0";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MstType obj_MstType = new MstType();
                    obj_MstType.Id = (int)dt.Rows[i]["MenuItemId"];
                    obj_MstType.Name = (string)dt.Rows[i]["MenuItemName"];
                    arr.Add(obj_MstType);
                }
            }
            return arr;
        }
        /// <summary>
        /// Reads the children of the given parent as a JSON array. A child is kept only when its
        /// Module column equals an entry in LoginUserSession._AppConfigModulesList, so modules not
        /// listed in that session configuration never reach the combo box. An empty or missing
        /// result gives an empty list.
        /// </summary>
        public List<MstType> GetModulesList(long parentid)
        {
            List<MstType> modulesList = new List<MstType>();

            DBHelper helper = new DBHelper();

            string query = " select * from dbo.Menu where  MenuItemParentId = " + parentid;
            string jsonResult = helper.GetJSONResult(query);
            if (!string.IsNullOrEmpty(jsonResult))
            {
                JArray ja = Newtonsoft.Json.Linq.JArray.Parse(jsonResult);
                if (ja != null && ja.Count() > 0)
                {
                    foreach (JObject jo in ja)
                    {
                        MstType obj_MstType = new MstType();
                        obj_MstType.Id = (long)jo["MenuItemId"];
                        obj_MstType.Name = (string)jo["MenuItemName"];
                        string module = (string)jo["Module"];
                        List<string> moduleList = LoginUserSession._AppConfigModulesList.Where(x => x.Equals(module)).ToList();
                        if (moduleList != null && moduleList.Count > 0)
                        {
                            modulesList.Add(obj_MstType);
                        }
                    }
                }
            }
            return modulesList;
        }
        /// <summary>
        /// The menu type and module objects go first, so either can be picked as the parent of the
        /// new item. The children of the module with MenuItemTypeId 0 follow.
        /// </summary>
        public List<MstType> GetSubModulesList(MstType menuType, MstType module)
        {
            List<MstType> subModuleslist = new List<MstType>();
            subModuleslist.Add(menuType);
            subModuleslist.Add(module);

            DBHelper helper = new DBHelper();

            string query = "select * from dbo.Menu where MenuItemParentId = " + module.Id + "and MenuItemTypeId = 0";
            string jsonResult = helper.GetJSONResult(query);
            if (!string.IsNullOrEmpty(jsonResult))
            {
                JArray ja = Newtonsoft.Json.Linq.JArray.Parse(jsonResult);
                if (ja != null && ja.Count() > 0)
                {
                    foreach (JObject jo in ja)
                    {
                        MstType obj_MstType = new MstType();
                        obj_MstType.Id = (long)jo["MenuItemId"];
                        obj_MstType.Name = (string)jo["MenuItemName"];
                        subModuleslist.Add(obj_MstType);
                    }
                }
            }
            return subModuleslist;
        }
        #endregion
        #region Open
        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            GetMenuCreationViewData();
        }
        /// <summary>
        /// Any exception here is caught and ignored, which leaves the form with whatever values
        /// were set before the failure. The report is built from the selected SubModule's Id, so a
        /// sub module must be chosen first.
        /// </summary>
        private void GetMenuCreationViewData()
        {
            try
            {
                int selectedFrom = 0;
                CustomWindow win = null;
                LandevelMenuCreationReportUCDesign landevelMenuCreationReportUCDesign = new LandevelMenuCreationReportUCDesign();
                LandevelMenuCreationReportUC LandevelMenuCreationUC = new LandevelMenuCreationReportUC(selectedFrom, landevelMenuCreationReportUCDesign.ReportDesign(Convert.ToInt32(_headerData.SubModule.Id)), false);
                win = new CustomWindow(LandevelMenuCreationUC, "", "Close", "Menu Creation Report");
                win.Width = 780;
                win.Height = 550;
                LandevelMenuCreationUC.win = win;
                win.ShowDialog();
                // A selection counts only when the dialog closed with OK and a DataRow in Tag.
                // That row supplies EntityId for Update and MenuItemId for the lookup below.
                if (win.OKClicked && win.Tag != null && win.Tag is DataRow)
                {
                    DataRow dr = win.Tag as DataRow;
                    _headerData.EntityId = Convert.ToInt32(dr["EntityId"]);
                    editMenuItemId = Convert.ToInt32(dr["MenuItemId"]);
                    // The T-SQL starts from the item's parent and climbs MenuItemParentId, at most
                    // 10 more steps, until it reaches 1, 2 or 3, which are the menu type ids, and
                    // returns that value as MenuItemTypeId. For example, item 35010 with parent
                    // 120, whose parent is 2, stops after one step with 2. ModuleId is the
                    // grandparent when the parent id is above 5 and otherwise the parent.
                    // SubModuleId is the parent's own id.
                    string query = " declare @menuItemParenId int set @menuItemParenId = ( select  MenuItemParentId from dbo.menu a where MenuItemId = " + editMenuItemId + ")" +
                        " if(@menuItemParenId !=1 and @menuItemParenId!=2 and @menuItemParenId!=3) " +
                        " begin " +
                        " declare @i int set @i = 1 " +
                        " while (@i <=10) " +
                        " begin " +
                        " set @menuItemParenId =  (select MenuItemParentId from dbo.Menu where MenuItemId = @menuItemParenId) " +
                        " if(@menuItemParenId =1 or @menuItemParenId=2 or @menuItemParenId=3) " +
                        " begin " +
                        "break " +
                        "end " +
                        "set @i = @i+1; " +
                        "end " +
                        "end " +
                        " select MenuItemId as MenuItemId,case when a.MenuItemParentId > 5 then (select MenuItemParentId from dbo.Menu " +
                        " where MenuItemId = a.MenuItemParentId) else a.MenuItemParentId end as ModuleId, (select MenuItemId from dbo.Menu " +
                        " where MenuItemId = a.MenuItemParentId) as SubModuleId, " +
                        " @menuItemParenId as MenuItemTypeId from dbo.Menu a " +
                        " where MenuItemId = " + editMenuItemId + " ";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The combos are restored only when the climb reached a menu type;
                        // otherwise only the name and the button swap below apply.
                        if (dt.Rows[0]["MenuItemTypeId"].ToString().Equals("1") || dt.Rows[0]["MenuItemTypeId"].ToString().Equals("2") || dt.Rows[0]["MenuItemTypeId"].ToString().Equals("3"))
                        {
                            // Ids are compared as strings because the DataTable cells come back as
                            // objects of whatever type the database returned.
                            _headerData.MenuType = menuTypelist.Where(x => x.Id.ToString().Equals(dt.Rows[0]["MenuItemTypeId"].ToString())).FirstOrDefault();
                            if (modulesList != null)
                            {
                                _headerData.Module = modulesList.Where(x => x.Id.ToString().Equals(dt.Rows[0]["ModuleId"].ToString())).FirstOrDefault();
                                if (_headerData.Module != null)
                                {
                                    // A module match with Id 0 is retried using SubModuleId.
                                    if (_headerData.Module.Id == 0)
                                    {
                                        _headerData.Module = modulesList.Where(x => x.Id.ToString().Equals(dt.Rows[0]["SubModuleId"].ToString())).FirstOrDefault();
                                    }
                                }
                            }
                            else
                            {
                                _headerData.Module.Id = Convert.ToInt32(dt.Rows[0]["ModuleId"]);
                            }
                            // The sub module is looked up in the list built by the last module
                            // selection, so it matches only if that list covers this row's parent.
                            if (subModuleslist != null && subModuleslist.Count > 0)
                            {
                                _headerData.SubModule = subModuleslist.Where(x => x.Id.ToString().Equals(dt.Rows[0]["SubModuleId"].ToString())).FirstOrDefault();
                                if (_headerData.SubModule != null)
                                {
                                    if (_headerData.SubModule.Id == 0)
                                    {
                                        _headerData.SubModule = subModuleslist.Where(x => x.Id.ToString().Equals(dt.Rows[0]["SubModuleId"].ToString())).FirstOrDefault();
                                    }
                                }
                            }
                            else
                            {
                                _headerData.SubModule.Id = Convert.ToInt32(dt.Rows[0]["SubModuleId"]);
                            }

                        }
                    }

                    // The name is filled whether or not the combos could be restored.
                    _headerData.SubMenu = dr["SubMenu"].ToString();

                    // Update replaces Save until ClearProcess runs, so the next write targets the
                    // chosen EntityId.
                    btnSave.Visibility = Visibility.Collapsed;
                    btnUpdate.Visibility = Visibility.Visible;
                }
            }
            catch
            {
            }
        }
        #endregion
        #region Update
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // Uses the edit-aware name check, so the row being edited does not count as its own
            // duplicate.
            if (Validation() && SubMenuNameValidationInUpdate())
            {
                UpdateProcess();
            }
        }
        private void UpdateProcess()
        {
            Dictionary<string, object> dic_SubMenuCreation = new Dictionary<string, object>();            
            // The name is quoted and its apostrophes doubled here by hand, while the insert path
            // passes it through GetStringValueForPosting.
            dic_SubMenuCreation.Add("MenuItemName", "'" + _headerData.SubMenu.Replace("'", "''") + "'");
            dic_SubMenuCreation.Add("MenuItemTypeId", 0);
            dic_SubMenuCreation.Add("MenuItemParentId", _headerData.SubModule.Id);
            PrepareQueryHelper _query = new PrepareQueryHelper();
            dic_SubMenuCreation.Add("Module", _query.GetStringValueForPosting(_headerData.Module.Name));
            dic_SubMenuCreation.Add("SubModule", _query.GetStringValueForPosting(_headerData.Module.Name));
            // The WHERE clause uses the EntityId taken from the report row in
            // GetMenuCreationViewData; MenuItemId is not changed by the update.
            string cmdString = _query.PrepareUpdateQuery(FTables.Menu.ToString(), dic_SubMenuCreation, " Where EntityId = " + _headerData.EntityId);
            string Result = new GetDataBaseResultHelper().ExecuteQueryFromDB(cmdString);
            if (string.IsNullOrEmpty(Result))
            {
                _msgh.ToastMessage(MessageType.Success, "Menu Creation Updated Successfully.");
                // After a successful update the form returns to Save mode with every field
                // cleared.
                ClearProcess();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Error, "Please Check Details.");
            }
        }
        #endregion
    }
}
