/*
 * Builds the menu shown after login as a list of LandevelMenuItem objects, and fills session state
 * along the way. PrepareMenuList is the entry point. It turns the login menu table into items in
 * two passes and loads currency, display and user settings into the session. It then appends
 * reports, user-defined menus, transactions and masters, adds or removes fixed entries such as
 * About Us, Log Out, Synchronization and Release Updation, and finally stores last voucher
 * numbers. Every step reads and writes the shared landevelMenuItemList field, and most also append
 * item data to LoginUserSession._LandevelMenuItemDataList, which this class only adds to and never
 * clears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalroVio.Helpers;
using TellaDex.Helpers;
using BranoVo;
using CalveRel.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using WelroLor.Transactions;
using FI_SessionLib.Constants;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Build state lives in two instance fields that every method reads. PrepareMenuList assigns a
    /// new list each time, so a list returned by an earlier call keeps its own items and is not
    /// changed by later builds.
    /// </summary>
    public class MenuListPreparation
    {
        /// <summary>
        /// Set by PrepareMenuList and MenuListPreparationConstructor. Only SetUserLoginDetails
        /// reads it, to write the database name and user name into its labels, so it must be set
        /// before that step runs.
        /// </summary>
        MainPanel _mainWinPanel;
        /// <summary>
        /// The visible menu under construction. Items are appended in step order. The fixed-entry
        /// steps find entries by MenuItemId, and their removals take only the first match, so a
        /// second item with the same id stays in the list.
        /// </summary>
        public List<LandevelMenuItem> landevelMenuItemList;

        /// <summary>
        /// Replaces the list, builds it and returns that same instance. The steps that depend on
        /// the user id run after SetUserLoginDetails. These are the user-defined menus, the voucher
        /// numbers and the client-authorization removal. So when the app settings table has a row,
        /// they see the user id loaded from it.
        /// </summary>
        public List<LandevelMenuItem> PrepareMenuList(MainPanel mainWinPanel, DataTable loginMenuData)
        {

            _mainWinPanel = mainWinPanel;
            landevelMenuItemList = new List<LandevelMenuItem>();

            var menuObj = new GettingMenusHelper();
            
            // Computed once, before SetUserLoginDetails rewrites the session user id, name and
            // role, and then passed to every append step. For admins those steps add only items
            // with MenuItemHide 0; for any other user they add every item. The login-menu pass
            // does not use it and drops hidden rows for everyone.
            var isAdmin = new GetMstListHelper().ValidateAdminUserRoleWithRoleType();
            // Must run first, because the fixed-entry steps below test for ids already in the list
            // and do nothing on an empty list.
            PrepareLandevelMenuItemListByLoginMenuXElement(loginMenuData, isAdmin);

            // Stores only the Id of the company currency in the session; nothing else in this
            // method reads it.
            LoginUserSession.CompanyCurrency = new ZRAHelper().GetCompanyCurrency().Id;
            var logHelper = new LogHelper();

            logHelper.PrepareOptions();
            menuObj.PrepareFeatures();

            // Display and number-format settings are applied only when this table has at least one
            // row, and only row 0 is read.
            var dtFAppSettings = menuObj.GetFAppSettings();

            if (dtFAppSettings != null && dtFAppSettings.Rows.Count > 0)
            {
                SetFAppSettings(dtFAppSettings);
            }


            // With no rows, the session user fields and the panel labels keep whatever values they
            // held before this call.
            var dtAppSettings = menuObj.PrepareAppSettings();

            if (dtAppSettings != null && dtAppSettings.Rows.Count > 0)
            {
                SetUserLoginDetails(dtAppSettings);
            }

            SetAboutUsScreenToMenuForUser();

            if (landevelMenuItemList != null && LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                GetOfflineMenus();
            }

            // The four append steps add every item's data to the session list, whether or not the
            // item becomes visible. SetLastVSVNoToMenus reads that session list, so these steps
            // must come before it.
            AddingUserReportsToMenu(isAdmin);

            GetUserDefinedMenuItemList(isAdmin);

            AddingUserTransactionsToMenu(isAdmin);

            AddingUserMastersToMenu(isAdmin);
            

            // Fixed entries are checked after all appends, so an item with the same id from any
            // source prevents a duplicate from being added.
            SetExitMenuItemToMenuForUser();

            SetBranchPreferncesScreenToMenuForUser();

            SetSynchronizationScreenToMenuForUser();

            SetReleaseUpdationScreenToMenuForUser();

            // Needs the transaction entries that the append steps above put into the session list.
            SetLastVSVNoToMenus();

            // Runs after every addition, so an entry with this id from any source can be removed.
            RemoveClientAuthorizationFromMenuForUsers();
            // Runs last and only touches the session article, so its outcome cannot change the
            // returned list.
            GetCYRARELArticle();
            return this.landevelMenuItemList;
        }

        /// <summary>
        /// Resets the list for LocalMenuPreparation. The fixed-entry steps do nothing on an empty
        /// list, so landevelMenuItemList must be filled before LocalMenuPreparation runs.
        /// </summary>
        public void MenuListPreparationConstructor(MainPanel mainWinPanel)
        {
            _mainWinPanel = mainWinPanel;
            landevelMenuItemList = new List<LandevelMenuItem>();
        }

        /// <summary>
        /// Runs only the fixed-entry steps of PrepareMenuList on the current list, with no database
        /// loading, voucher numbers or CYRAREL article lookup.
        /// </summary>
        public void LocalMenuPreparation()
        {
            SetAboutUsScreenToMenuForUser();

            if (landevelMenuItemList != null && LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                GetOfflineMenus();
            }

            SetExitMenuItemToMenuForUser();

            SetBranchPreferncesScreenToMenuForUser();

            SetSynchronizationScreenToMenuForUser();

            SetReleaseUpdationScreenToMenuForUser();

            RemoveClientAuthorizationFromMenuForUsers();
        }

        /// <summary>
        /// Runs the query once for each configured module name that maps to CYRAREL. The session
        /// article is overwritten only by a non-empty result, and any exception leaves it
        /// unchanged.
        /// </summary>
        private void GetCYRARELArticle()
        {
            try
            {
                foreach (var _AppConfigModulesList in LoginUserSession._AppConfigModulesList)
                {
                    if (new EnumsDescHelper().GetFIModuleEnumByDescription(_AppConfigModulesList) == GALBEVIKModule.CYRAREL)
                    {
                        var strQuery = "select Article from dbo." + CYRARELTables.RGFconf;
                        var val= new GetDataBaseResultHelper().GetResultFromDB(strQuery);
                        // Every matching module name runs the same query, so with several matches
                        // the last non-empty result is the one kept.
                        if(val!=null && !string.IsNullOrEmpty(val))
                        {
                            FI_SessionLib.Constants.LoginUserSession.CYRARELArticle = val;
                        }
                    }
                }               
            }
            catch (Exception)
            {

            }
        }

        private void RemoveClientAuthorizationFromMenuForUsers()
        {
            // Works on the finished list and returns without change when the list is null or
            // empty.
            if (landevelMenuItemList != null && landevelMenuItemList.Count > 0)
            {
                var clientAuthMenu = landevelMenuItemList
                                .Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._9903))).ToList();

                // Users with id 1 or 2 keep the entry. For every other user id, only the first
                // entry with MenuItemId._9903 is removed.
                if (LoginUserSessionForDataLib._userId != 1 && LoginUserSessionForDataLib._userId!=2 && clientAuthMenu != null && clientAuthMenu.Count > 0)
                {
                    landevelMenuItemList.Remove(clientAuthMenu[0]);
                }
            }
        }

        /// <summary>
        /// Fetches the last voucher series and number for the visible transaction entries in the
        /// session list with one stored-procedure call. It writes them onto the matching session
        /// entries, not onto the items in landevelMenuItemList.
        /// </summary>
        private void SetLastVSVNoToMenus()
        {
            // Only session entries whose type equals MenuItemTypeId.Transactions and whose
            // MenuItemHide is 0 take part. When there are none, no database call is made.
            var voucher = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Transactions) && x.MenuItemHide.Equals(0)).ToList();
            if (voucher !=null && voucher.Count>0)
            {
                var lstmenuItems = voucher.Select(x => x.MenuItemId).ToList();                
                if (lstmenuItems.Count>0)
                {
                    // For item ids 5 and 8 and user 7 the request is MenuData holding MenuId
                    // elements with MenuItemId 5 and 8, followed by one User element with UserId
                    // 7.
                    XElement xeleMenuData = new XElement("MenuData");
                    for (int i = 0; i < lstmenuItems.Count; i++)
                    {
                        xeleMenuData.Add(new XElement("MenuId", new XAttribute("MenuItemId", lstmenuItems[i])));
                    }
                    xeleMenuData.Add(new XElement("User",new XAttribute("UserId",LoginUserSessionForDataLib._userId)));

                    // Uses the VsLvNFM transaction type of the GetMstList procedure. Each result
                    // row is expected to carry MenuItemId, VS and VN columns.
                    DataTable dt = new DataConnHelper().GetDataTableFromDataBase(SPName.GetMstList.ToString(), xeleMenuData, TransType.VsLvNFM.ToString());
                    if (dt !=null && dt.Rows.Count>0)
                    {
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            // Ids are compared as strings, and only the first session entry with a
                            // matching id is updated. If several steps added the same id, the
                            // later session entries keep their earlier values.
                            var lastvsvn = LoginUserSession._LandevelMenuItemDataList.Where(X => X.MenuItemId.ToString().Equals(dt.Rows[j]["MenuItemId"].ToString())).ToList();
                            if (lastvsvn!=null && lastvsvn.Count>0)
                            {
                                lastvsvn[0].LastVoucherSeries = dt.Rows[j]["VS"].ToString();
                                lastvsvn[0].LastVoucherNo = Convert.ToInt32(dt.Rows[j]["VN"]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads Mst rows of the type given by MstTypeId._1610 and maps each to a CommonMstData.
        /// The Code column is parsed into Id, so 27 gives 27 and AB gives 0. A null or empty result
        /// gives an empty list, never null.
        /// </summary>
        private static List<CommonMstData> GetStatesList()
        {
            var lstStatesData = new List<CommonMstData>();
            var strQuery = " select MstId,Name,Code,Description from dbo.Mst where TypeId = " +Convert.ToInt32(MstTypeId._1610);

            var dtStatesList = new GetDataBaseResultHelper().GetDataTableByQuery(strQuery);

            if (dtStatesList != null && dtStatesList.Rows.Count > 0)
            {
                for (int i = 0; i < dtStatesList.Rows.Count; i++)
                {
                    var statesData = new CommonMstData();
                    long code = 0;
                    long.TryParse(dtStatesList.Rows[i]["Code"].ToString(), out code);
                    statesData.Id = code;
                    statesData.Name = dtStatesList.Rows[i]["Name"].ToString();
                    statesData.Code = dtStatesList.Rows[i]["MstId"].ToString();
                    statesData.Description = dtStatesList.Rows[i]["Description"].ToString();
                    lstStatesData.Add(statesData);
                }
            }

            return lstStatesData;
        }

        /// <summary>
        /// Appends the masters from NewMstGenerationHelper. Every item's data goes to the session
        /// list; admins see only items with MenuItemHide 0, and other users see all of them.
        /// </summary>
        private void AddingUserMastersToMenu(bool isAdmin)
        {
            List<LandevelMenuItem> landevelMenuMastersList = new NewMstGenerationHelper().GetFusilUserMastersList();
            if (landevelMenuMastersList != null && landevelMenuMastersList.Count() > 0)
            {
                for (int counter = 0; counter < landevelMenuMastersList.Count; counter++)
                {
                    LoginUserSession._LandevelMenuItemDataList.Add(landevelMenuMastersList[counter]._Data);
                    if (isAdmin)
                    {
                        if (landevelMenuMastersList[counter]._Data.MenuItemHide == 0)
                        {
                            landevelMenuItemList.Add(landevelMenuMastersList[counter]);
                        }
                    }
                    else
                    {
                        landevelMenuItemList.Add(landevelMenuMastersList[counter]);
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as AddingUserMastersToMenu, applied to the transaction list from
        /// NewReportGenerationHelper.
        /// </summary>
        private void AddingUserTransactionsToMenu(bool isAdmin)
        {
            List<LandevelMenuItem> landevelMenuTransactionsList = new NewReportGenerationHelper().GetFusilUserTransactionsList();
            if (landevelMenuTransactionsList != null && landevelMenuTransactionsList.Count() > 0)
            {
                for (int counter = 0; counter < landevelMenuTransactionsList.Count; counter++)
                {
                    LoginUserSession._LandevelMenuItemDataList.Add(landevelMenuTransactionsList[counter]._Data);
                    if (isAdmin)
                    {
                        if (landevelMenuTransactionsList[counter]._Data.MenuItemHide == 0)
                        {
                            landevelMenuItemList.Add(landevelMenuTransactionsList[counter]);
                        }
                    }
                    else
                    {
                        landevelMenuItemList.Add(landevelMenuTransactionsList[counter]);
                    }
                }
            }
        }

        /// <summary>
        /// Turns each user report into a menu item of type 3 whose parent is its submodule id.
        /// Reports are handled one submodule at a time, and within a submodule they are sorted by
        /// Position, so positions 3, 1, 2 are added as 1, 2, 3. An exception stops the loops, but
        /// items already added to both lists stay.
        /// </summary>
        private void AddingUserReportsToMenu(bool isAdmin)
        {
            try
            {
                //REPORTS 
                var userReportsList = new ReportListHelper().GetUserReportsMenu();
                if (userReportsList != null && userReportsList.Count() > 0)
                {
                    var subModuleId = userReportsList.Select(x => x.SubModule.Id).Distinct().ToList();
                    if (subModuleId != null && subModuleId.Count() > 0)
                    {
                        foreach (var subModule in subModuleId)
                        {
                            var subReports = userReportsList.Where(x => x.SubModule.Id.Equals(subModule)).OrderBy(x => x.Position).ToList();
                            if (subReports != null && subReports.Count() > 0)
                            {
                                foreach (var subReport in subReports)
                                {

                                    var landevelMenu = new LandevelMenuItem();
                                    landevelMenu._Data.MenuItemId = Convert.ToInt32(subReport.MenuItem.Id);
                                    landevelMenu._Data.MenuItemName = subReport.MenuItem.Name;
                                    landevelMenu._Data.MenuItemCaption = subReport.MenuItemCaption;
                                    landevelMenu._Data.Module = subReport.Module.Name;
                                    landevelMenu._Data.SubModule = subReport.SubModule.Name;
                                    // Type 3 and the submodule id as parent are set for every
                                    // report, whatever the report's own data holds. The id is
                                    // converted with Convert.ToInt32 from the type SubModule.Id
                                    // has.
                                    landevelMenu._Data.MenuItemTypeId = 3;
                                    landevelMenu._Data.MenuItemParentId = Convert.ToInt32(subModule);
                                    landevelMenu._Data.UserReports = true;
                                    landevelMenu._Data.UserReportId = subReport.ReportData.UserReportId;
                                    landevelMenu._Data.CanView = subReport.ReportData.CanView;
                                    landevelMenu._Data.CanPrint = subReport.ReportData.CanPrint;
                                    landevelMenu._Data.CanPrintDesign = subReport.ReportData.CanPrintDesign;
                                    landevelMenu._Data.CanExport = subReport.ReportData.CanExport;
                                    landevelMenu._Data.CanEmail = subReport.ReportData.CanEmail;
                                    landevelMenu._Data.CanCancel = subReport.ReportData.CanCancel;
                                    landevelMenu._Data.CanConfiguration = subReport.ReportData.CanConfiguration;
                                    landevelMenu._Data.MenuItemOrder = subReport.ReportData.MenuItemOrder;
                                    landevelMenu._Data.MenuItemHide = subReport.ReportData.MenuItemHide;
                                    landevelMenu._Data.ExistingTransactionId = subReport.ReportData.ExistingTransactionId;
                                    landevelMenu._Data.IsPivotReport = subReport.ReportData.IsPivotReport;
                                    // IsPivotReport values 1 and 2 both clear the hidden flag
                                    // copied just above, so such reports stay visible to admins
                                    // even when ReportData marks them hidden. Any other value
                                    // keeps MenuItemHide as read.
                                    if (landevelMenu._Data.IsPivotReport == 1)
                                    {
                                        landevelMenu._Data.MenuItemHide = 0;
                                    }
                                    
                                    if (landevelMenu._Data.IsPivotReport == 2)
                                    {
                                        landevelMenu._Data.MenuItemHide = 0;
                                    }
                                    LoginUserSession._LandevelMenuItemDataList.Add(landevelMenu._Data);
                                    if (isAdmin)
                                    {
                                        if (landevelMenu._Data.MenuItemHide == 0)
                                        {
                                            landevelMenuItemList.Add(landevelMenu);
                                        }
                                    }
                                    else
                                    {
                                        landevelMenuItemList.Add(landevelMenu);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// ToList forces the lazy Select to run, which is what actually sets MenuItemHide = 1;
        /// without it nothing would change. Items are flagged hidden, not removed. Only entries
        /// already in landevelMenuItemList are affected, which in PrepareMenuList means login-menu
        /// rows, before reports, user menus, transactions and masters are appended.
        /// </summary>
        private void GetOfflineMenus()
        {
            if (landevelMenuItemList != null)
            {
                var synchronization = landevelMenuItemList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._9954))).Select(x => x._Data.MenuItemHide = 1).ToList();
            }
        }

        /// <summary>
        /// Adds an About Us entry only when no entry with id MenuItemId._9980 exists. It uses
        /// MenuItemId._100 as both its type and its parent.
        /// </summary>
        private void SetAboutUsScreenToMenuForUser()
        {
            if (landevelMenuItemList!=null && landevelMenuItemList.Count>0)
            {
                var lstaboutUs = landevelMenuItemList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._9980))).ToList();
                if (lstaboutUs != null && lstaboutUs.Count == 0)
                {
                    LandevelMenuItem fmi = new LandevelMenuItem();
                    fmi._Data.MenuItemId = Convert.ToInt32(MenuItemId._9980);
                    fmi._Data.MenuItemName = "About Us";
                    fmi._Data.MenuItemTypeId = Convert.ToInt32(MenuItemId._100);
                    fmi._Data.MenuItemParentId = Convert.ToInt32(MenuItemId._100);
                    landevelMenuItemList.Add(fmi);
                }
            }
        }

        /// <summary>
        /// Adds a Log Out entry only when none with id MenuItemId._96 exists. It uses
        /// MenuItemId._UNKNOWN as both its type and its parent.
        /// </summary>
        private void SetExitMenuItemToMenuForUser()
        {
            if (landevelMenuItemList != null && landevelMenuItemList.Count > 0)
            {
                var lstLogOut = landevelMenuItemList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._96))).ToList();

                if (lstLogOut != null && lstLogOut.Count == 0)
                {
                    LandevelMenuItem fmi = new LandevelMenuItem();
                    fmi._Data.MenuItemId = Convert.ToInt32(MenuItemId._96);
                    fmi._Data.MenuItemName = "Log Out";
                    fmi._Data.MenuItemTypeId = Convert.ToInt32(MenuItemId._UNKNOWN);
                    fmi._Data.MenuItemParentId = Convert.ToInt32(MenuItemId._UNKNOWN);
                    landevelMenuItemList.Add(fmi);
                }
            }
        }

        /// <summary>
        /// Settles the Synchronization, server-validation, limited-integration and offline-menu
        /// entries from two inputs: ModeHelper.GetServerValidation, and whether the session
        /// database mode is exactly the text Offline. All four lookups are taken before any change,
        /// and each removal takes only the first match.
        /// </summary>
        private void SetSynchronizationScreenToMenuForUser()
        {
            if (landevelMenuItemList != null && landevelMenuItemList.Count > 0)
            {

                var lstSynchronization = landevelMenuItemList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._9960))).ToList();
                var lstLimitedIntegration = landevelMenuItemList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._97))).ToList();
                var lstOfflineMenu = landevelMenuItemList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._9959))).ToList();
                var lstServerValidation = landevelMenuItemList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._9987))).ToList();

                var objMode = new ModeHelper();

                // With server validation on, the _9987 entry is removed. An existing
                // Synchronization entry is also removed; when none exists, one is added, but only
                // in Offline mode. So offline, a Synchronization entry from the login menu is
                // dropped, while a missing one is created.
                if (objMode.GetServerValidation())
                {
                    if (lstServerValidation != null && lstServerValidation.Count > 0)
                    {
                        landevelMenuItemList.Remove(lstServerValidation[0]);
                    }

                    if (lstSynchronization != null && lstSynchronization.Count > 0)
                    {
                        landevelMenuItemList.Remove(lstSynchronization[0]);
                    }
                    else
                    {
                        if (LoginUserSession._dataBaseMode == "Offline")
                        {
                            LandevelMenuItem fmi = new LandevelMenuItem();
                            fmi._Data.MenuItemId = Convert.ToInt32(MenuItemId._9960);
                            fmi._Data.MenuItemName = "Synchronization";
                            fmi._Data.Module = "General";
                            fmi._Data.MenuItemTypeId = Convert.ToInt32(MenuItemId._98);
                            fmi._Data.MenuItemParentId = Convert.ToInt32(MenuItemId._98);
                            landevelMenuItemList.Add(fmi);
                        }
                    }
                }
                else
                {
                    // Without server validation, Synchronization is added only when it is missing
                    // and the mode is Offline. Offline mode also removes the _97 and _9959
                    // entries. In any other mode nothing changes here.
                    if (lstSynchronization != null && lstSynchronization.Count == 0 && LoginUserSession._dataBaseMode == "Offline")
                    {
                        LandevelMenuItem fmi = new LandevelMenuItem();
                        fmi._Data.MenuItemId = Convert.ToInt32(MenuItemId._9960);
                        fmi._Data.MenuItemName = "Synchronization";
                        fmi._Data.Module = "General";
                        fmi._Data.MenuItemTypeId = Convert.ToInt32(MenuItemId._98);
                        fmi._Data.MenuItemParentId = Convert.ToInt32(MenuItemId._98);
                        landevelMenuItemList.Add(fmi);
                    }

                    if (LoginUserSession._dataBaseMode == "Offline")
                    {
                        if (lstLimitedIntegration != null && lstLimitedIntegration.Count > 0)
                        {
                            landevelMenuItemList.Remove(lstLimitedIntegration[0]);
                        }

                        if (lstOfflineMenu != null && lstOfflineMenu.Count > 0)
                        {
                            landevelMenuItemList.Remove(lstOfflineMenu[0]);
                        }
                    }
                }               
            }
        }

        /// <summary>
        /// Same pattern as the Synchronization step, for the _9923 entry. With server validation,
        /// an existing entry is removed and a missing one is added only offline; without it, a
        /// missing entry is added only offline.
        /// </summary>
        private void SetReleaseUpdationScreenToMenuForUser()
        {
            if (landevelMenuItemList != null && landevelMenuItemList.Count > 0)
            {
                var lstReleaseUpdation = landevelMenuItemList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._9923))).ToList();
                var objMode = new ModeHelper();
                if (objMode.GetServerValidation())
                {
                    if (lstReleaseUpdation != null && lstReleaseUpdation.Count > 0)
                    {
                        landevelMenuItemList.Remove(lstReleaseUpdation[0]);
                    }
                    else
                    {
                        if (LoginUserSession._dataBaseMode == "Offline")
                        {
                            LandevelMenuItem fmi = new LandevelMenuItem();
                            fmi._Data.MenuItemId = Convert.ToInt32(MenuItemId._9923);
                            fmi._Data.MenuItemName = "Release Updation";
                            fmi._Data.MenuItemTypeId = Convert.ToInt32(MenuItemId._98);
                            fmi._Data.MenuItemParentId = Convert.ToInt32(MenuItemId._98);
                            fmi._Data.Module = "General";
                            landevelMenuItemList.Add(fmi);
                        }
                    }
                }
                else
                {
                    if (lstReleaseUpdation != null && lstReleaseUpdation.Count == 0 && LoginUserSession._dataBaseMode == "Offline")
                    {
                        LandevelMenuItem fmi = new LandevelMenuItem();
                        fmi._Data.MenuItemId = Convert.ToInt32(MenuItemId._9923);
                        fmi._Data.MenuItemName = "Release Updation";
                        fmi._Data.MenuItemTypeId = Convert.ToInt32(MenuItemId._98);
                        fmi._Data.MenuItemParentId = Convert.ToInt32(MenuItemId._98);
                        fmi._Data.Module = "General";
                        landevelMenuItemList.Add(fmi);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first _9806 entry when the session _FVersion is greater than the integer
        /// value of FVersion._1. At that value or below, the list is unchanged.
        /// </summary>
        private void SetBranchPreferncesScreenToMenuForUser()
        {
            if (landevelMenuItemList != null && landevelMenuItemList.Count > 0)
            {
                var lstBranchPreferences = landevelMenuItemList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._9806))).ToList();
                if (LoginUserSession._FVersion > Convert.ToInt32(FVersion._1))
                {
                    if (lstBranchPreferences != null && lstBranchPreferences.Count > 0)
                    {
                        landevelMenuItemList.Remove(lstBranchPreferences[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Has no body, so calling it changes nothing.
        /// </summary>
        public void SetDashBoardVisibility()
        {
        }

        /// <summary>
        /// Loads the menu items the user defined, through the GetUserMenuList procedure. It appends
        /// them under the same admin rule as the other append steps. Every row is also added to the
        /// session list and to a separate list, which is returned.
        /// </summary>
        private List<LandevelMenuItem> GetUserDefinedMenuItemList(bool isAdmin)
        {
            List<LandevelMenuItem> lstMenuItemData = new List<LandevelMenuItem>();

            // The request carries the session role id, user name, user id and password as
            // attributes of one LoginData element. When SetUserLoginDetails has run, these values
            // come from the app settings row.
            XElement xeleLoginData = new XElement("LoginData", new XAttribute("UserRoleId", LoginUserSessionForDataLib._userRoleId), new XAttribute("UserName", LoginUserSessionForDataLib._userName), new XAttribute("UserId", LoginUserSessionForDataLib._userId), new XAttribute("UserPassword", LoginUserSession._userPassword));

            DataTable dt = new DataConnHelper().GetDataTableFromDataBase(SPName.GetUserMenuList.ToString(), xeleLoginData, TransType.UserMenuPreferences.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int counter = 0; counter < dt.Rows.Count; counter++)
                {
                    LandevelMenuItem fmi = new LandevelMenuItem();

                    fmi._Data.MenuItemId = Convert.ToInt32(dt.Rows[counter]["UserMenuItemId"]);
                    // Tag and BaseMenuItemId both hold the base item id, while MenuItemId holds
                    // the user's own item id.
                    fmi.Tag = Convert.ToInt32(dt.Rows[counter]["BaseMenuItemId"]);
                    fmi._Data.BaseMenuItemId = Convert.ToInt32(dt.Rows[counter]["BaseMenuItemId"]);
                    fmi._Data.MenuItemName = dt.Rows[counter]["UserMenuItemName"].ToString();
                    fmi._Data.MenuItemTypeId = Convert.ToInt32(dt.Rows[counter]["MenuItemTypeId"]);
                    fmi._Data.MenuItemParentId = Convert.ToInt32(dt.Rows[counter]["MenuItemParentId"]);
                    fmi._Data.VoucherSeries = dt.Rows[counter]["DefaultVoucherSeries"].ToString();

                    if (dt.Rows[counter]["Module"] != null)
                    {
                        fmi._Data.Module = dt.Rows[counter]["Module"].ToString();
                    }

                    if (dt.Rows[counter]["SubModule"] != null)
                    {
                        fmi._Data.SubModule = dt.Rows[counter]["SubModule"].ToString();
                    }

                    fmi._Data.CanSave = Convert.ToInt32(dt.Rows[counter]["CanSave"]);

                    // When CanView is DBNull, only user id 1 gets CanView 1. Other users keep the
                    // value a new item starts with.
                    if (dt.Rows[counter]["CanView"] != DBNull.Value)
                    {
                        fmi._Data.CanView = Convert.ToInt32(dt.Rows[counter]["CanView"]);
                    }
                    else
                    {
                        if (LoginUserSessionForDataLib._userId == 1)
                        {
                            fmi._Data.CanView = 1;
                        }
                    }

                    fmi._Data.CanEdit = Convert.ToInt32(dt.Rows[counter]["CanEdit"]);
                    fmi._Data.CanPrintDesign = Convert.ToInt32(dt.Rows[counter]["CanPrintDesign"]);

                    fmi._Data.CanPrint = Convert.ToInt32(dt.Rows[counter]["CanPrint"]);
                    fmi._Data.CanReprint = Convert.ToInt32(dt.Rows[counter]["CanReprint"]);

                    fmi._Data.CanConfiguration = Convert.ToInt32(dt.Rows[counter]["CanConfiguration"]);

                    if (dt.Rows[counter]["CanDelete"] != null)
                    {
                        fmi._Data.CanDelete = Convert.ToInt32(dt.Rows[counter]["CanDelete"]);
                    }

                    if (dt.Rows[counter]["CanCancel"] != null)
                    {
                        fmi._Data.CanCancel = Convert.ToInt32(dt.Rows[counter]["CanCancel"]);
                    }

                    if (dt.Rows[counter]["LockDays"] != null)
                    {
                        fmi._Data.LockDays = Convert.ToInt32(dt.Rows[counter]["LockDays"]);
                    }

                    if (dt.Rows[counter]["CanExport"] != null)
                    {
                        fmi._Data.CanExport = Convert.ToInt32(dt.Rows[counter]["CanExport"]);
                    }

                    if (dt.Rows[counter]["CanEmail"] != null)
                    {
                        fmi._Data.CanEmail = Convert.ToInt32(dt.Rows[counter]["CanEmail"]);
                    }

                    if (dt.Rows[counter]["Import"] != null)
                    {
                        fmi._Data.CanImport = Convert.ToInt32(dt.Rows[counter]["Import"]);
                    }

                    if (dt.Rows[counter]["EditDays"] != null)
                    {
                        fmi._Data.EditDays = Convert.ToInt32(dt.Rows[counter]["EditDays"]);
                    }

                    // UserReports and IsHidden are optional columns. A value that does not parse
                    // as an integer becomes 0, so 2 gives UserReports true and x gives false.
                    // IsHidden then decides visibility for admins.
                    if(dt.Columns.Contains("UserReports") && dt.Rows[counter]["UserReports"] != null)
                    {
                        int userReports = 0;
                        int.TryParse(dt.Rows[counter]["UserReports"].ToString(), out userReports);
                        fmi._Data.UserReports = Convert.ToBoolean(userReports);
                    }

                    if (dt.Columns.Contains("IsHidden") && dt.Rows[counter]["IsHidden"] != null)
                    {
                        int isHidden = 0;
                        int.TryParse(dt.Rows[counter]["IsHidden"].ToString(), out isHidden);
                        fmi._Data.MenuItemHide = isHidden;
                    }

                    lstMenuItemData.Add(fmi);
                    LoginUserSession._LandevelMenuItemDataList.Add(fmi._Data);

                    if (isAdmin)
                    {
                        if (fmi._Data.MenuItemHide == 0)
                        {
                            landevelMenuItemList.Add(fmi);
                        }
                    }
                    else
                    {
                        landevelMenuItemList.Add(fmi);
                    }
                }
            }

            return lstMenuItemData;

        }

        /// <summary>
        /// Type-0 rows are processed in a first pass so module and submodule headers are already in
        /// landevelMenuItemList when the second pass runs. The fill methods return the same list
        /// instance, so the assignments do not replace earlier results.
        /// </summary>
        public void PrepareLandevelMenuItemListByLoginMenuXElement(DataTable loginMenuData, bool isAdmin)
        {
            // Rows with a negative MenuItemTypeId match neither filter and are skipped.
            // landevelMenuItemList must already exist, as it does after PrepareMenuList or
            // MenuListPreparationConstructor, because both passes read it and append to it.
            if (loginMenuData != null && loginMenuData.Rows.Count > 0)
            {
                var modulesMenuList = loginMenuData.Select("MenuItemTypeId = 0").ToList();

                if (modulesMenuList != null && modulesMenuList.Count > 0)
                {
                    landevelMenuItemList = FillLandevelMenuItemList(modulesMenuList, isAdmin);
                }

                var lstMenuList = loginMenuData.Select("MenuItemTypeId > 0").ToList();
                if (lstMenuList != null && lstMenuList.Count > 0)
                {
                    landevelMenuItemList = FillLandevelMenuItemList(lstMenuList, isAdmin);
                }
            }
        }

        /// <summary>
        /// Copies user id, name, password, role, an optional discount rate and the voucher series
        /// text from row 0 into the session. It then shows the database name and the user name on
        /// the panel. A DBNull MaxDiscountRate leaves the session's previous rate in place.
        /// </summary>
        private void SetUserLoginDetails(DataTable dt)
        {
            LoginUserSessionForDataLib._userId = (Convert.ToInt64(dt.Rows[0]["UserId"]));
            LoginUserSessionForDataLib._userName = (dt.Rows[0]["UserName"].ToString());
            LoginUserSession._userPassword = dt.Rows[0]["UserPassword"].ToString();
            if (dt.Rows[0]["MaxDiscountRate"] != DBNull.Value)
            {
                LoginUserSession._userMaxDiscRate = (Convert.ToDecimal(dt.Rows[0]["MaxDiscountRate"]));
            }

            LoginUserSessionForDataLib._userRoleId = (Convert.ToInt64(dt.Rows[0]["UserRoleId"]));
            if (dt.Rows[0]["VoucherSeriesText"] != null)
            {
                LoginUserSession._userVoucherSeriesText = dt.Rows[0]["VoucherSeriesText"].ToString();
            }

            // Makes one more database call; the label shows an empty string when that query
            // returns no row.
            string DBName = GetDataBaseName();
            _mainWinPanel.lblDBName1.Text = DBName;
            _mainWinPanel.lblUserInfo1.Text = LoginUserSessionForDataLib._userName;

        }

        /// <summary>
        /// Copies screen size, font, date format, decimal places, amount format and integration
        /// mode from row 0 into the session.
        /// </summary>
        private void SetFAppSettings(DataTable dt)
        {
            LoginUserSession._appScreenSize = dt.Rows[0]["AppScreenSize"].ToString();
            LoginUserSessionForDataLib._appFontType = dt.Rows[0]["AppFontType"].ToString();
            LoginUserSessionForDataLib._appFontStyle = dt.Rows[0]["AppFontStyle"].ToString();

            // Font size falls back to 12 both for DBNull and for text that is not a whole number,
            // such as 12.5.
            if (dt.Rows[0]["AppFontSize"] != DBNull.Value)
            {
                var fontSize = 0;
                if (int.TryParse(dt.Rows[0]["AppFontSize"].ToString(), out fontSize))
                {
                    LoginUserSessionForDataLib._appFontSize = fontSize;
                }
                else
                {
                    LoginUserSessionForDataLib._appFontSize = 12;
                }
            }
            else
            {
                LoginUserSessionForDataLib._appFontSize = 12;
            }
            LoginUserSession._dateFormat = dt.Rows[0]["DateFormat"].ToString();
            int qtyDecimalPlacesInDataBase = 2;
            int.TryParse(dt.Rows[0]["QtyDecimalPlaces"].ToString(), out qtyDecimalPlacesInDataBase);
            LoginUserSessionForDataLib._qtyDecimalPlaces = qtyDecimalPlacesInDataBase;

            int rateDecimalPlacesInDataBase = 2;
            int.TryParse(dt.Rows[0]["RateDecimalPlaces"].ToString(), out rateDecimalPlacesInDataBase);
            LoginUserSessionForDataLib._rateDecimalPlaces = rateDecimalPlacesInDataBase;

            int amtDecimalPlacesInDataBase = 2;
            int.TryParse(dt.Rows[0]["AmountDecimalPlaces"].ToString(), out amtDecimalPlacesInDataBase);
            LoginUserSessionForDataLib._amountDecimalPlaces = amtDecimalPlacesInDataBase;

            if (dt.Rows[0]["AmountFormat"] != null)
            {
                LoginUserSessionForDataLib._amountFormat = dt.Rows[0]["AmountFormat"].ToString();
            }

            // Integration mode is set to online first, so only the exact text SemiOfflineMode
            // selects semi-offline. Any other value, including a different letter case, leaves
            // OnlineMode.
            LoginUserSession._integrationMode = IntegrationMode.OnlineMode;
            if (dt.Rows[0]["IntegrationMode"] != null)
            {
                if (dt.Rows[0]["IntegrationMode"].ToString() == "SemiOfflineMode")
                {
                    LoginUserSession._integrationMode = IntegrationMode.SemiOfflineMode;
                }
            }
        }

        /// <summary>
        /// Calls GetMstList with the DataBaseName transaction type and an empty Data element, and
        /// returns an empty string when no row comes back.
        /// </summary>
        private string GetDataBaseName()
        {
            string dataBaseName = string.Empty;
            XElement xeleData = new XElement("Data");
            DataTable dt = new DataConnHelper().GetDataTableFromDataBase(SPName.GetMstList.ToString(), xeleData, TransType.DataBaseName.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                dataBaseName = dt.Rows[0]["DataBaseName"].ToString();
            }

            return dataBaseName;
        }

        /// <summary>
        /// Adds each row whose Module, or failing that SubModule, matches a configured module name.
        /// Configured names are lowercased and trimmed, but row values are only lowercased, so a
        /// row Module of Abc with a leading space does not match a configured Abc. On a
        /// SubModule-only match of a type-0 row, the parent row from the same batch may be added
        /// first.
        /// </summary>
        private List<LandevelMenuItem> FillLandevelMenuItemList(List<DataRow> menuList, bool isAdmin)
        {
            for (int counter = 0; counter < menuList.Count; counter++)
            {
                var subModService = LoginUserSession._AppConfigModulesList.Where(x => x.ToLower().Trim().Equals(menuList[counter]["Module"].ToString().ToLower())).ToList();
                if (subModService != null && subModService.Count > 0)
                {
                    GetFMIData(menuList[counter], isAdmin);
                }
                else
                {
                    var subMod = LoginUserSession._AppConfigModulesList.Where(x => x.ToLower().Trim().Equals(menuList[counter]["SubModule"].ToString().ToLower())).ToList();
                    if (subMod != null && subMod.Count > 0)
                    {
                        if (menuList[counter]["MenuItemTypeId"].ToString().Equals("0"))
                        {
                            // Example: a type-0 row with parent 10 whose submodule is configured
                            // but whose module is not. If no item with id 10 is in the list yet
                            // and row 10 is in this batch, row 10 is added first, then this row.
                            var moduleNameInMenuList = landevelMenuItemList.Where(x => x._Data.MenuItemId.ToString().Equals(menuList[counter]["MenuItemParentId"].ToString())).ToList();
                            if (moduleNameInMenuList != null && moduleNameInMenuList.Count == 0)
                            {
                                var moduleNameInModuleList = menuList.Where(x => x["MenuItemId"].ToString().Equals(menuList[counter]["MenuItemParentId"].ToString())).ToList();
                                if (moduleNameInModuleList != null && moduleNameInModuleList.Count > 0)
                                {
                                    GetFMIData(moduleNameInModuleList[0], isAdmin);
                                }

                            }
                        }

                        GetFMIData(menuList[counter], isAdmin);

                    }
                }
            }

            return landevelMenuItemList;
        }

        /// <summary>
        /// Applies the same matching rules as the DataRow overload, using the attributes of each
        /// child element. An element must carry Module, and also SubModule when Module does not
        /// match, because a missing attribute gives null and reading Value then throws. There is no
        /// isAdmin parameter; GetFMIData(XElement) works it out for each element.
        /// </summary>
        private List<LandevelMenuItem> FillLandevelMenuItemList(XElement menuDataXEle)
        {
            foreach (var menuXEle in menuDataXEle.Elements())
            {
                var modService = LoginUserSession._AppConfigModulesList.Where(x => x.ToLower().Trim().Equals(menuXEle.Attribute("Module").Value.ToLower())).ToList();
                if (modService != null && modService.Count > 0)
                {
                    GetFMIData(menuXEle);
                }
                else
                {
                    var subMod = LoginUserSession._AppConfigModulesList.Where(x => x.ToLower().Trim().Equals(menuXEle.Attribute("SubModule").Value.ToLower())).ToList();
                    if (subMod != null && subMod.Count > 0)
                    {
                        if (menuXEle.Attribute("MenuItemTypeId").Value.Equals("0"))
                        {
                            var moduleNameInMenu = landevelMenuItemList.Where(x => x._Data.MenuItemId.ToString().Equals(menuXEle.Attribute("MenuItemParentId").Value)).ToList();
                            if (moduleNameInMenu != null && moduleNameInMenu.Count == 0)
                            {
                                var moduleNameInModuleList = menuDataXEle.Elements().Where(x => x.Attribute("MenuItemId").Value.Equals(menuXEle.Attribute("MenuItemParentId").Value)).ToList();
                                if (moduleNameInModuleList != null && moduleNameInModuleList.Count > 0)
                                {
                                    GetFMIData(moduleNameInModuleList[0]);
                                }
                            }
                        }

                        GetFMIData(menuXEle);
                    }
                }
            }

            return landevelMenuItemList;
        }

        /// <summary>
        /// Builds one item from a login-menu row. Rows of type 1, 2, 3 or 9 go into the session
        /// list; type-0 rows and other types do not. The item joins the visible list only when
        /// MenuItemHide is 0, whatever isAdmin holds. Any exception drops just this row, and the
        /// caller's loop continues with the next one.
        /// </summary>
        private void GetFMIData(DataRow menuXEle, bool isAdmin)
        {
            try
            {
                LandevelMenuItem fmi = new LandevelMenuItem();
                fmi._Data.MenuItemId = Convert.ToInt32(menuXEle["MenuItemId"]);
                fmi._Data.MenuItemName = menuXEle["MenuItemName"].ToString();

                if (menuXEle["MenuItemCaption"] != null)
                {
                    fmi._Data.MenuItemCaption = menuXEle["MenuItemCaption"].ToString();
                }

                fmi._Data.MenuItemTypeId = Convert.ToInt32(menuXEle["MenuItemTypeId"]);
                fmi._Data.MenuItemParentId = Convert.ToInt32(menuXEle["MenuItemParentId"]);

                if (menuXEle["Module"] != null)
                {
                    fmi._Data.Module = menuXEle["Module"].ToString();
                }


                if (menuXEle["SubModule"] != null)
                {
                    fmi._Data.SubModule = menuXEle["SubModule"].ToString();
                }

                // A DBNull MenuItemHide leaves the value a new item starts with, and that value
                // then decides visibility below.
                if (menuXEle["MenuItemHide"] != DBNull.Value)
                {
                    fmi._Data.MenuItemHide = Convert.ToInt32(menuXEle["MenuItemHide"]);
                }

                // MenuItemOrder is optional. The other columns are read by name, so a table
                // lacking one of them throws, and the catch below drops the row.
                if (menuXEle.Table.Columns.Contains("MenuItemOrder"))
                {
                    if (menuXEle["MenuItemOrder"] != null)
                    {
                        fmi._Data.MenuItemOrder = Convert.ToInt32(menuXEle["MenuItemOrder"]);
                    }
                }

                fmi._Data.CanSave = Convert.ToInt32(menuXEle["CanSave"]);

                if (menuXEle["CanView"] != null)
                {
                    fmi._Data.CanView = Convert.ToInt32(menuXEle["CanView"]);
                }

                fmi._Data.CanEdit = Convert.ToInt32(menuXEle["CanEdit"]);

                fmi._Data.CanPrintDesign = Convert.ToInt32(menuXEle["CanPrintDesign"]);
                fmi._Data.CanPrint = Convert.ToInt32(menuXEle["CanPrint"]);

                fmi._Data.CanReprint = Convert.ToInt32(menuXEle["CanReprint"]);

                fmi._Data.CanConfiguration = Convert.ToInt32(menuXEle["CanConfiguration"]);
                if (menuXEle["CanDelete"] != null)
                {
                    fmi._Data.CanDelete = Convert.ToInt32(menuXEle["CanDelete"]);
                }

                if (menuXEle["CanCancel"] != null)
                {
                    fmi._Data.CanCancel = Convert.ToInt32(menuXEle["CanCancel"]);
                }

                if (menuXEle["LockDays"] != null)
                {
                    fmi._Data.LockDays = Convert.ToInt32(menuXEle["LockDays"]);
                }

                if (menuXEle["CanExport"] != null)
                {
                    fmi._Data.CanExport = Convert.ToInt32(menuXEle["CanExport"]);
                }
                if (menuXEle["CanEmail"] != null)
                {
                    fmi._Data.CanEmail = Convert.ToInt32(menuXEle["CanEmail"]);
                }

                // An empty CanEditAuth or CanDeleteAuth text is skipped, leaving the value a new
                // item starts with.
                if (menuXEle["CanEditAuth"] != null && !string.IsNullOrEmpty(menuXEle["CanEditAuth"].ToString()))
                {
                    fmi._Data.EditAuth = Convert.ToInt32(menuXEle["CanEditAuth"]);
                }

                if (menuXEle["CanDeleteAuth"] != DBNull.Value && !string.IsNullOrEmpty(menuXEle["CanDeleteAuth"].ToString()))
                {
                    fmi._Data.DeleteAuth = Convert.ToInt32(menuXEle["CanDeleteAuth"]);
                }

                if (menuXEle["Import"] != null)
                {
                    fmi._Data.CanImport = Convert.ToInt32(menuXEle["Import"]);
                }

                if (menuXEle["EditDays"] != null)
                {
                    fmi._Data.EditDays = Convert.ToInt32(menuXEle["EditDays"]);
                }
               
                if (fmi._Data.MenuItemTypeId == 1 || fmi._Data.MenuItemTypeId == 2 || fmi._Data.MenuItemTypeId == 3 || fmi._Data.MenuItemTypeId == 9)
                {
                    LoginUserSession._LandevelMenuItemDataList.Add(fmi._Data);
                }

                if (fmi._Data.MenuItemHide == 0)
                {
                    landevelMenuItemList.Add(fmi);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Attribute-based counterpart of the DataRow overload, which also reads LastVoucherSeries
        /// and LastVoucherNo. It runs the admin check again for every element and applies the
        /// append-step rule: admins get only items with MenuItemHide 0, other users get all. There
        /// is no catch, so a missing required attribute such as MenuItemId or CanSave throws to the
        /// caller.
        /// </summary>
        private void GetFMIData(XElement menuXEle)
        {
            LandevelMenuItem menuItemData = new LandevelMenuItem();
            menuItemData._Data.MenuItemId = Convert.ToInt32(menuXEle.Attribute("MenuItemId").Value);
            menuItemData._Data.MenuItemName = menuXEle.Attribute("MenuItemName").Value;

            if (menuXEle.Attribute("MenuItemCaption") != null)
            {
                menuItemData._Data.MenuItemCaption = menuXEle.Attribute("MenuItemCaption").Value;
            }

            menuItemData._Data.MenuItemTypeId = Convert.ToInt32(menuXEle.Attribute("MenuItemTypeId").Value);
            menuItemData._Data.MenuItemParentId = Convert.ToInt32(menuXEle.Attribute("MenuItemParentId").Value);

            if (menuXEle.Attribute("Module") != null)
            {
                menuItemData._Data.Module = menuXEle.Attribute("Module").Value;
            }

            if (menuXEle.Attribute("SubModule") != null)
            {
                menuItemData._Data.SubModule = menuXEle.Attribute("SubModule").Value;
            }

            if (menuXEle.Attribute("MenuItemHide") != null)
            {
                menuItemData._Data.MenuItemHide = Convert.ToInt32(menuXEle.Attribute("MenuItemHide").Value);
            }

            menuItemData._Data.CanSave = Convert.ToInt32(menuXEle.Attribute("CanSave").Value);

            if (menuXEle.Attribute("CanView") != null)
            {
                menuItemData._Data.CanView = Convert.ToInt32(menuXEle.Attribute("CanView").Value);
            }

            menuItemData._Data.CanEdit = Convert.ToInt32(menuXEle.Attribute("CanEdit").Value);

            menuItemData._Data.CanPrintDesign = Convert.ToInt32(menuXEle.Attribute("CanPrintDesign").Value);
            menuItemData._Data.CanPrint = Convert.ToInt32(menuXEle.Attribute("CanPrint").Value);

            menuItemData._Data.CanReprint = Convert.ToInt32(menuXEle.Attribute("CanReprint").Value);

            menuItemData._Data.CanConfiguration = Convert.ToInt32(menuXEle.Attribute("CanConfiguration").Value);
            if (menuXEle.Attribute("CanDelete") != null)
            {
                menuItemData._Data.CanDelete = Convert.ToInt32(menuXEle.Attribute("CanDelete").Value);
            }

            if (menuXEle.Attribute("CanCancel") != null)
            {
                menuItemData._Data.CanCancel = Convert.ToInt32(menuXEle.Attribute("CanCancel").Value);
            }

            if (menuXEle.Attribute("LockDays") != null)
            {
                menuItemData._Data.LockDays = Convert.ToInt32(menuXEle.Attribute("LockDays").Value);
            }

            if (menuXEle.Attribute("CanExport") != null)
            {
                menuItemData._Data.CanExport = Convert.ToInt32(menuXEle.Attribute("CanExport").Value);
            }
            if (menuXEle.Attribute("CanEmail") != null)
            {
                menuItemData._Data.CanEmail = Convert.ToInt32(menuXEle.Attribute("CanEmail").Value);
            }

            if (menuXEle.Attribute("CanEditAuth") != null && !string.IsNullOrEmpty(menuXEle.Attribute("CanEditAuth").Value))
            {
                menuItemData._Data.EditAuth = Convert.ToInt32(menuXEle.Attribute("CanEditAuth").Value);
            }

            if (menuXEle.Attribute("CanDeleteAuth") != null && !string.IsNullOrEmpty(menuXEle.Attribute("CanDeleteAuth").Value))
            {
                menuItemData._Data.DeleteAuth = Convert.ToInt32(menuXEle.Attribute("CanDeleteAuth").Value);
            }

            if (menuXEle.Attribute("Import") != null)
            {
                menuItemData._Data.CanImport = Convert.ToInt32(menuXEle.Attribute("Import").Value);
            }

            if (menuXEle.Attribute("EditDays") != null)
            {
                menuItemData._Data.EditDays = Convert.ToInt32(menuXEle.Attribute("EditDays").Value);
            }

            if (menuXEle.Attribute("LastVoucherSeries") != null)
            {
                menuItemData._Data.LastVoucherSeries = menuXEle.Attribute("LastVoucherSeries").Value;
            }

            if (menuXEle.Attribute("LastVoucherNo") != null)
            {
                menuItemData._Data.LastVoucherNo = Convert.ToInt32(menuXEle.Attribute("LastVoucherNo").Value);
            }

            if (menuItemData._Data.MenuItemTypeId == 1 || menuItemData._Data.MenuItemTypeId == 2 || menuItemData._Data.MenuItemTypeId == 3 || menuItemData._Data.MenuItemTypeId == 9)
            {
                LoginUserSession._LandevelMenuItemDataList.Add(menuItemData._Data);
            }

            var isAdmin = new GetMstListHelper().ValidateAdminUserRoleWithRoleType();
            if (isAdmin)
            {
                if (menuItemData._Data.MenuItemHide == 0)
                {
                    landevelMenuItemList.Add(menuItemData);
                }
            }
            else
            {
                landevelMenuItemList.Add(menuItemData);
            }
        }
    }

}
