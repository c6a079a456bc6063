/*
 * Reads the signed-in user's login payload from a stored procedure as XML and spreads it across
 * the static session classes, the main panel's labels and logo, the menu list passed to the
 * constructor, and a returned SampleLoginData. AssignLoginData sends the current session identity
 * to the database, then walks the top-level sections of the reply by element name and hands each
 * one to a section parser. The menu parsers for masters, transactions, user-defined items and
 * reports each add item data to the session-wide menu data list and add visible items to the
 * shared menu list. Later sections read state that earlier ones set: the role type decides hiding,
 * the Options flags gate discount structures, and favourites and quick menu look up the session
 * menu data list. The order of sections in the XML therefore changes the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using BranoVo;
using BelveLin.Helpers;
using System.Windows;
using CalroVio.Enums;
using TellaDex.Helpers;
using System.Reflection;
using FI_SessionLib.Constants;
using System.Windows.Media.Imaging;
using System.IO;
using GarbeVik.Models;
using CalveRel.Constants;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Holds no state of its own beyond the panel and the menu list, so one instance can be built
    /// per login and thrown away after AssignLoginData returns.
    /// </summary>
    public class LoginDataHelper
    {
        /// <summary>
        /// Main panel whose database and user labels are written by SetUserLoginDetails and whose
        /// dashboard logo image is set by AssignDashboardLogo.
        /// </summary>
        MainPanel _mwp;
        /// <summary>
        /// The caller's own list reference, not a copy, so every menu parser that appends here
        /// changes the list the caller holds, with no return value needed.
        /// </summary>
        List<FusilMenuItem> fusilMenuItemList;
        public LoginDataHelper(MainPanel mwp, List<FusilMenuItem> fusil_MenuItemList)
        {
            _mwp = mwp;
            fusilMenuItemList = fusil_MenuItemList;
        }
        /// <summary>
        /// Returns a fresh SampleLoginData holding only the logo text, quick menu, favourites,
        /// shortcuts, pending-notification config and startup item. Every other section goes
        /// straight into static session fields. When the database returns null or an empty string,
        /// the empty object is returned, no session field is changed and the branch list is not
        /// defaulted.
        /// </summary>
        public SampleLoginData AssignLoginData(DataTable loginMenuData, MenuListPreparation mlp)
        {
            SampleLoginData sampleLoginData = new SampleLoginData();
            // The request carries the identity already in session. If an AppSettings section is
            // returned, SetUserLoginDetails then overwrites user id, name, password and role id
            // from the reply.
            XElement loginproc = new XElement("LoginData",
                            new XAttribute("UserRoleId", LoginUserSessionForDataLib._userRoleId), new XAttribute("UserName", LoginUserSessionForDataLib._userName),
                            new XAttribute("UserId", LoginUserSessionForDataLib._userId),
                            new XAttribute("UserConfigRoleId", LoginUserSession._userConfigRoleId), new XAttribute("UserPassword", LoginUserSession._userPassword));
            DataConnHelper dataConnHelper = new DataConnHelper();
            // A non-empty result must be well-formed XML, because XElement.Parse below throws on
            // anything else and nothing in this method catches it.
            string result = dataConnHelper.GetResultFromDataBase("USP_FI_UserLoginData", loginproc, "GetUserLoginData");
            if (!string.IsNullOrEmpty(result))
            {
                // Sections are matched by exact, case-sensitive element name and unknown names are
                // skipped. A name that appears twice is processed twice, and later writes to the
                // same session field win.
                foreach (XElement loginXEle in XElement.Parse(result).Elements())
                {
                    if (loginXEle.Name.ToString().Equals("CompanyLogo"))
                    {
                        foreach (XElement companylogo in loginXEle.Elements())
                        {
                            // Several children may carry a Logo attribute; each overwrites the
                            // previous one, so the last one is used.
                            if (companylogo.Attribute("Logo") != null)
                            {
                                sampleLoginData.CompanyLogo = companylogo.Attribute("Logo").Value;
                            }
                        }
                    }
                    else if (loginXEle.Name.ToString().Equals("BranchPreferences"))
                    {
                        foreach (XElement loginDataEle in loginXEle.Elements())
                        {
                            // Each call replaces the whole branch preferences object, so with
                            // several children only the last child's values remain.
                            SetUserBranchPreferences(loginDataEle);
                        }
                    }
                    else if (loginXEle.Name.ToString().Equals("UserRoleType"))
                    {
                        foreach (XElement loginDataEle in loginXEle.Elements())
                        {
                            // A missing UserRoleTypeId attribute throws; a non-numeric one makes
                            // TryParse write 0. The role type is stored before the menu is
                            // prepared, and ValidateAdminUsers reads it for every menu section
                            // handled after this one.
                            long.TryParse(loginDataEle.Attribute("UserRoleTypeId").Value, out LoginUserSessionForDataLib._userRoleTypeId);

                            if (LoginUserSessionForDataLib._userRoleTypeId == Convert.ToInt64(MstIdsEnum.RoleType_Admin))
                            {
                                // The flag passed to the menu preparation is true only for the
                                // admin role type. Several children cause one preparation call per
                                // child.
                                mlp.PrepareLandevelMenuItemListByLoginMenuXElement(loginMenuData, true);
                            }
                            else
                            {
                                mlp.PrepareLandevelMenuItemListByLoginMenuXElement(loginMenuData, false);
                            }
                        }
                    }
                    else if (loginXEle.Name.ToString().Equals("CompanyDetails"))
                    {
                        foreach (XElement companyDataEle in loginXEle.Elements())
                        {
                            int IntMode_TypeId = 0;
                            // The MenuItemId attribute is read as the integration type. A value
                            // that fails to parse gives 0. For example "1" gives IntegrationType 1
                            // and IsZRA 1, while "2" or "x" gives IsZRA 0.
                            int.TryParse(companyDataEle.Attribute("MenuItemId").Value, out IntMode_TypeId);
                            LoginUserSession.IntegrationType = IntMode_TypeId;
                            if (IntMode_TypeId == 1)
                            {
                                LoginUserSession.IsZRA = 1;
                            }
                            else
                            {
                                LoginUserSession.IsZRA = 0;
                            }

                            // A missing CompanyCurrencyId attribute throws; a non-numeric one
                            // stores 0.
                            long.TryParse(companyDataEle.Attribute("CompanyCurrencyId").Value, out LoginUserSession.CompanyCurrency);

                            // Both accounting-year dates are optional. When absent, the session
                            // keeps its earlier values; when present but unparseable, TryParse
                            // writes DateTime.MinValue.
                            if (companyDataEle.Attribute("AccountingYearFromDate") != null)
                            {
                                DateTime.TryParse(companyDataEle.Attribute("AccountingYearFromDate").Value, out LoginUserSession._companyFromDate);
                            }
                            if (companyDataEle.Attribute("AccountingYearToDate") != null)
                            {
                                DateTime.TryParse(companyDataEle.Attribute("AccountingYearToDate").Value, out LoginUserSession._companyToDate);
                            }
                        }
                    }
                    else if (loginXEle.Name.ToString().Equals("Options"))
                    {
                        // Must come before any DiscStructure section, since DiscStructureProcess
                        // checks an option flag that this call sets.
                        this.SetOptionValue(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("Features"))
                    {
                        // Resets every feature flag from this section; flags named by no child
                        // become false.
                        this.SetFeatureValue(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("FIAppSettings"))
                    {
                        foreach (XElement appSettingsEle in loginXEle.Elements())
                        {
                            // FIAppSettings carries display and number-format settings, while
                            // AppSettings below carries the user's identity and database name.
                            SetFAppSettings(appSettingsEle);
                        }
                    }
                    else if (loginXEle.Name.ToString().Equals("AppSettings"))
                    {
                        foreach (XElement appSettingsEle in loginXEle.Elements())
                        {
                            SetUserLoginDetails(appSettingsEle);
                        }
                    }
                    else if (loginXEle.Name.ToString().Equals("UserDefinedMenu"))
                    {
                        // The user-defined, report, transaction and master sections all feed both
                        // the session menu data list and the shared menu list, and their
                        // hidden-item filtering depends on the role type already read.
                        GetUserDefinedMenuItemList(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("UserReports"))
                    {
                        AddingUserReportsToMenu(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("UserTrans"))
                    {
                        AddingUserTransactionsToMenu(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("UserMasters"))
                    {
                        AddingUserMastersToMenu(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("CYRARELSettings"))
                    {
                        foreach (XElement cyrarel in loginXEle.Elements())
                        {
                            // Each child overwrites the previous one, so the last CYRARELSettings row
                            // decides the article.
                            LoginUserSession.CYRARELArticle = cyrarel.Attribute("Article").Value;
                        }
                    }
                    else if (loginXEle.Name.ToString().Equals("TaxRates"))
                    {
                        // Replaces the session tax rate list with whatever the session helper
                        // builds from this section.
                        LoginUserSession._taxRatesDataList = LoginUserSession.GetTaxRatesDataList(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("UserReqBranches"))
                    {
                        // Replaced wholesale. If the section is absent, the null check after the
                        // loop supplies an empty list.
                        LoginUserSession._userRequiredBranchesList = GetUserWiseBranchesData(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("VoucherChracter"))
                    {
                        foreach (XElement voucherEle in loginXEle.Elements())
                        {
                            // Each child overwrites the previous one, so the last child decides.
                            // The literal marker value "Space<>" is turned into a single space;
                            // any other value is stored as given.
                            LoginUserSession.voucherChar = voucherEle.Attribute("VoucherChracter").Value;
                            if (LoginUserSession.voucherChar == "Space<>")
                            {
                                LoginUserSession.voucherChar = " ";
                            }
                        }
                    }
                    else if (loginXEle.Name.ToString().Equals("DiscStructure"))
                    {
                        // Does nothing unless the EnableDiscStructures option was already set by
                        // an earlier Options section.
                        DiscStructureProcess(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("FQuickMenu"))
                    {
                        // Looks items up in the session menu data list, so only items added by
                        // menu sections handled earlier, or already in the list, can appear.
                        sampleLoginData.QuickMenuList = GetQuickMenuList(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("FusilFavourites"))
                    {
                        // Like the quick menu, entries resolve against the session menu data list
                        // as it stands when this section is reached.
                        sampleLoginData.Favioriteslist = GetFavoritesList(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("UserShortcuts"))
                    {
                        sampleLoginData.UserShortcutslist = UserShortcutsData(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("NotifyPendingsConfig"))
                    {
                        sampleLoginData.NofityPendingsConfigList = Notify_PendingsConfigDataList(loginXEle);
                    }
                    else if (loginXEle.Name.ToString().Equals("UserStartup"))
                    {
                        foreach (XElement loginDataEle in loginXEle.Elements())
                        {
                            // The last child decides; an unparseable MenuItemId writes 0 into the
                            // startup id.
                            int.TryParse(loginDataEle.Attribute("MenuItemId").Value, out sampleLoginData.UserStartupMenuItemId);
                        }
                    }
                }

                // Runs once after all sections, even when no CompanyLogo section came back; a null
                // logo is turned into an empty string inside.
                AssignDashboardLogo(sampleLoginData.CompanyLogo);

                // Guarantees later readers a non-null branch list when the reply had no
                // UserReqBranches section.
                if (LoginUserSession._userRequiredBranchesList == null) { LoginUserSession._userRequiredBranchesList = new List<UserRequiredBranchesData>(); }
            }
            return sampleLoginData;
        }
        /// <summary>
        /// Builds one entry per child with no lookup against the menu data. MenuItemName and
        /// ShortcutKey must be present or the call throws; an unparseable MenuItemId gives 0.
        /// </summary>
        private List<FavioriteData> UserShortcutsData(XElement inputXEle)
        {
            List<FavioriteData> arrList = new List<FavioriteData>();
            foreach (XElement dataXEle in inputXEle.Elements())
            {
                FavioriteData th = new FavioriteData();
                th.MenuItemName = dataXEle.Attribute("MenuItemName").Value;
                th.ShortcutKey = dataXEle.Attribute("ShortcutKey").Value;
                int.TryParse(dataXEle.Attribute("MenuItemId").Value, out th.MenuItemId);
                arrList.Add(th);
            }
            return arrList;
        }
        /// <summary>
        /// Keeps only the menu item id of each child; an unparseable id becomes 0 and is still
        /// added.
        /// </summary>
        private List<Notify_PendingsConfigData> Notify_PendingsConfigDataList(XElement inputXEle)
        {
            List<Notify_PendingsConfigData> notifyPendingsConfigDataList = new List<Notify_PendingsConfigData>();
            foreach (XElement dataXEle in inputXEle.Elements())
            {
                Notify_PendingsConfigData _notifyPendingsConfigData = new Notify_PendingsConfigData();
                int.TryParse(dataXEle.Attribute("MenuItemId").Value, out _notifyPendingsConfigData.MenuItemId);
                notifyPendingsConfigDataList.Add(_notifyPendingsConfigData);
            }
            return notifyPendingsConfigDataList;
        }
        /// <summary>
        /// Keeps only children whose MenuItemId text equals the string form of an item id already
        /// in the session menu data list. Because the match is on text, "007" does not match id 7.
        /// The id comes from the matched item and the display name from the XML.
        /// </summary>
        public List<FavioriteData> GetFavoritesList(XElement inputXEle)
        {
            List<FavioriteData> favioritesDataList = new List<FavioriteData>();
            foreach (XElement dataXEle in inputXEle.Elements())
            {
                FavioriteData _favioriteData = new FavioriteData();
                FusilMenuItemData _fusilMenuItemData = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(dataXEle.Attribute("MenuItemId").Value)).FirstOrDefault();
                if (_fusilMenuItemData != null && _fusilMenuItemData is FusilMenuItemData)
                {
                    string favoritesName = dataXEle.Attribute("MenuItemName").Value;
                    _favioriteData.MenuItemId = _fusilMenuItemData.MenuItemId;
                    _favioriteData.MenuItemName = favoritesName;
                    favioritesDataList.Add(_favioriteData);
                }
            }
            return favioritesDataList;
        }
        /// <summary>
        /// Returns an empty list for a null or childless section. Only children whose UserId text
        /// equals the current session user id are used. The returned objects are the session's own
        /// menu data instances, not copies.
        /// </summary>
        public List<FusilMenuItemData> GetQuickMenuList(XElement inputXEle)
        {
            var _MenyItemData = new List<FusilMenuItemData>();
            if (inputXEle != null && inputXEle.HasElements)
            {
                // Every child must carry a UserId attribute, or the filter throws. The user id
                // compared is whatever the session holds at this point, which AppSettings may have
                // set earlier in the same reply.
                List<XElement> fusilMenuFilter = inputXEle.Elements().Where(x => x.Attribute("UserId").Value.Equals(LoginUserSessionForDataLib._userId.ToString())).ToList();
                if (fusilMenuFilter != null && fusilMenuFilter.Count > 0)
                {
                    foreach (XElement dataXEle in fusilMenuFilter)
                    {

                        var _FusilMenuItem = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(dataXEle.Attribute("MenuItemId").Value.ToString())).ToList();
                        // Only the first matching item is considered, and it is skipped when
                        // hidden; unmatched ids are skipped.
                        if (_FusilMenuItem.Count > 0 && _FusilMenuItem[0].MenuItemHide == 0)
                        {
                            FusilMenuItemData _fusilMenuItemData = _FusilMenuItem[0];
                            _MenyItemData.Add(_fusilMenuItemData);
                        }
                    }
                }
            }
            return _MenyItemData;
        }
        /// <summary>
        /// Replaces the session discount structure list only when the option is on and the section
        /// has children; otherwise the old list stays.
        /// </summary>
        private void DiscStructureProcess(XElement inputXEle)
        {
            if (LoginUserOptions.EnableDiscStructures && inputXEle.HasElements)
            {
                // The projection is lazy, so the conversions run at ToList below. All attributes
                // except DiscPerQty are required, and a missing or malformed one throws out of
                // AssignLoginData. Dates and decimals are parsed with the current culture, and a
                // missing DiscPerQty gives 0.
                var _dataList = inputXEle.Elements().Select(t => new DiscStructureMstData
                {
                    MstId = Convert.ToInt64(t.Attribute("MstId").Value),
                    EffectiveFrom = Convert.ToDateTime(t.Attribute("EffectiveFrom").Value),
                    QtyBase = Convert.ToInt32(t.Attribute("QtyBase").Value),
                    ItemId = Convert.ToInt64(t.Attribute("ItemId").Value),
                    Qty = Convert.ToInt32(t.Attribute("Qty").Value),
                    DiscRate = Convert.ToDecimal(t.Attribute("DiscRate").Value),
                    AddlDiscRate = Convert.ToDecimal(t.Attribute("AddlDiscRate").Value),
                    DiscPerQty = ((t.Attribute("DiscPerQty") == null) ? 0 : Convert.ToDecimal(t.Attribute("DiscPerQty").Value)),
                });
                if (_dataList != null)
                {
                    LoginUserSession._discStructureMstDataList = _dataList.ToList();
                }
            }
        }

        /// <summary>
        /// Both BranchId and BranchCodeId are required on every child; Convert throws on a missing
        /// or non-numeric value, and no entry is skipped.
        /// </summary>
        private List<UserRequiredBranchesData> GetUserWiseBranchesData(XElement inputXEle)
        {
            List<UserRequiredBranchesData> userRequiredBranchesList = new List<UserRequiredBranchesData>();
            foreach (XElement dataXEle in inputXEle.Elements())
            {
                UserRequiredBranchesData _userRequiredBranchesData = new UserRequiredBranchesData();
                _userRequiredBranchesData.BranchId = Convert.ToInt64(dataXEle.Attribute("BranchId").Value);
                _userRequiredBranchesData.BranchCodeId = Convert.ToInt32(dataXEle.Attribute("BranchCodeId").Value);
                userRequiredBranchesList.Add(_userRequiredBranchesData);
            }
            return userRequiredBranchesList;
        }

        /// <summary>
        /// Builds master menu items with type id 1 and the UserMaster flag. MenuItemId, TypeId and
        /// MenuItemName are required; everything else is optional and left at its default when
        /// absent.
        /// </summary>
        private void AddingUserMastersToMenu(XElement loginXEle)
        {
            foreach (XElement loginDataEle in loginXEle.Elements())
            {
                FusilMenuItem _fusilMenuItem = new FusilMenuItem();
                _fusilMenuItem._Data.MenuItemId = Convert.ToInt32(loginDataEle.Attribute("MenuItemId").Value);
                _fusilMenuItem._Data.MstTypeId = Convert.ToInt32(loginDataEle.Attribute("TypeId").Value);
                _fusilMenuItem._Data.MenuItemName = loginDataEle.Attribute("MenuItemName").Value;

                if (loginDataEle.Attribute("SubModule") != null)
                {
                    // The SubModule attribute supplies the parent id of the menu item.
                    _fusilMenuItem._Data.MenuItemParentId = Convert.ToInt32(loginDataEle.Attribute("SubModule").Value);
                }
                if (loginDataEle.Attribute("SubModuleName") != null)
                {
                    _fusilMenuItem._Data.SubModule = loginDataEle.Attribute("SubModuleName").Value;
                }

                int ModuleId = 0;
                if (loginDataEle.Attribute("Module") != null)
                {
                    ModuleId = Convert.ToInt32(loginDataEle.Attribute("Module").Value);
                }

                if (loginDataEle.Attribute("Caption") != null)
                {
                    _fusilMenuItem._Data.MenuItemCaption = loginDataEle.Attribute("Caption").Value;
                }

                if (loginDataEle.Attribute("Position") != null)
                {
                    _fusilMenuItem._Data.MenuItemOrder = Convert.ToInt32(loginDataEle.Attribute("Position").Value);
                }

                // When the Module attribute is 1, the module name is the sub-module text instead
                // of ModuleName. For example Module="1", SubModuleName="Stock" gives Module
                // "Stock"; Module="4", ModuleName="Accounts" gives "Accounts".
                if (ModuleId.Equals(1))
                {
                    _fusilMenuItem._Data.Module = _fusilMenuItem._Data.SubModule;
                }
                else
                {
                    if (loginDataEle.Attribute("ModuleName") != null)
                    {
                        _fusilMenuItem._Data.Module = loginDataEle.Attribute("ModuleName").Value;
                    }
                }
                _fusilMenuItem._Data.Module = _fusilMenuItem._Data.Module;
                _fusilMenuItem._Data.MenuItemParentId = _fusilMenuItem._Data.MenuItemParentId;
                _fusilMenuItem._Data.MenuItemTypeId = 1;

                if (loginDataEle.Attribute("IsHidden") != null)
                {
                    _fusilMenuItem._Data.MenuItemHide = Convert.ToInt32(loginDataEle.Attribute("IsHidden").Value);
                }

                if (loginDataEle.Attribute("CanView") != null)
                {
                    _fusilMenuItem._Data.CanView = Convert.ToInt32(loginDataEle.Attribute("CanView").Value);
                }

                if (loginDataEle.Attribute("CanSave") != null)
                {
                    _fusilMenuItem._Data.CanSave = Convert.ToInt32(loginDataEle.Attribute("CanSave").Value);
                }

                if (loginDataEle.Attribute("CanPrint") != null)
                {
                    _fusilMenuItem._Data.CanPrint = Convert.ToInt32(loginDataEle.Attribute("CanPrint").Value);
                }
                if (loginDataEle.Attribute("CanPrintDesign") != null)
                {
                    _fusilMenuItem._Data.CanPrintDesign = Convert.ToInt32(loginDataEle.Attribute("CanPrintDesign").Value);
                }
                if (loginDataEle.Attribute("CanReprint") != null)
                {
                    _fusilMenuItem._Data.CanReprint = Convert.ToInt32(loginDataEle.Attribute("CanReprint").Value);
                }
                if (loginDataEle.Attribute("CanEdit") != null)
                {
                    _fusilMenuItem._Data.CanEdit = Convert.ToInt32(loginDataEle.Attribute("CanEdit").Value);
                }
                if (loginDataEle.Attribute("CanConfiguration") != null)
                {
                    _fusilMenuItem._Data.CanConfiguration = Convert.ToInt32(loginDataEle.Attribute("CanConfiguration").Value);
                }
                _fusilMenuItem._Data.UserMaster = true;

                // Every parsed item enters the session menu data list, hidden or not, so lookups
                // such as favourites can still find hidden items.
                LoginUserSession._FusilMenuItemDataList.Add(_fusilMenuItem._Data);

                // For the admin role type, hidden items are left out of the shared menu list; for
                // any other role type every item is added whatever its hidden value.
                if (ValidateAdminUsers())
                {
                    if (_fusilMenuItem._Data.MenuItemHide == 0)
                    {
                        fusilMenuItemList.Add(_fusilMenuItem);
                    }
                }
                else
                {
                    fusilMenuItemList.Add(_fusilMenuItem);
                }
            }
        }

        /// <summary>
        /// Builds transaction menu items with type id 2 and the UserTransaction flag. MenuItemId,
        /// BaseMenuItemId, MenuItemName and WithoutPostings are required; the rest are optional.
        /// </summary>
        private void AddingUserTransactionsToMenu(XElement loginXEle)
        {
            foreach (XElement loginDataEle in loginXEle.Elements())
            {
                FusilMenuItem _fusilMenuItem = new FusilMenuItem();
                _fusilMenuItem._Data.MenuItemId = Convert.ToInt32(loginDataEle.Attribute("MenuItemId").Value);
                _fusilMenuItem._Data.BaseMenuItemId = Convert.ToInt32(loginDataEle.Attribute("BaseMenuItemId").Value);
                _fusilMenuItem._Data.MenuItemName = loginDataEle.Attribute("MenuItemName").Value;

                if (loginDataEle.Attribute("MenuItemParentId") != null)
                {
                    _fusilMenuItem._Data.MenuItemParentId = Convert.ToInt32(loginDataEle.Attribute("MenuItemParentId").Value);
                }
                if (loginDataEle.Attribute("SubModuleName") != null)
                {
                    _fusilMenuItem._Data.SubModule = loginDataEle.Attribute("SubModuleName").Value;
                }

                int ModuleId = 0;
                if (loginDataEle.Attribute("ModuleId") != null)
                {
                    ModuleId = Convert.ToInt32(loginDataEle.Attribute("ModuleId").Value);
                }
                if (loginDataEle.Attribute("ModuleName") != null)
                {
                    _fusilMenuItem._Data.Module = loginDataEle.Attribute("ModuleName").Value;
                }
                if (loginDataEle.Attribute("LastVoucherSeries") != null)
                {
                    _fusilMenuItem._Data.LastVoucherSeries = loginDataEle.Attribute("LastVoucherSeries").Value;
                }
                // The empty-string check matters because Convert.ToInt32 on "" throws, while a
                // missing or empty LastVoucherNo simply leaves the default.
                if (loginDataEle.Attribute("LastVoucherNo") != null && !string.IsNullOrEmpty(loginDataEle.Attribute("LastVoucherNo").Value))
                {
                    _fusilMenuItem._Data.LastVoucherNo = Convert.ToInt32(loginDataEle.Attribute("LastVoucherNo").Value);
                }
                // ModuleId 2 replaces any ModuleName already set with the sub-module text. For
                // example ModuleId="2", ModuleName="Inventory", SubModuleName="Sales" gives Module
                // "Sales".
                if (ModuleId.Equals(2))
                {
                    _fusilMenuItem._Data.Module = _fusilMenuItem._Data.SubModule;
                }

                if (loginDataEle.Attribute("CanView") != null)
                {
                    _fusilMenuItem._Data.CanView = Convert.ToInt32(loginDataEle.Attribute("CanView").Value);
                }

                if (loginDataEle.Attribute("CanSave") != null)
                {
                    _fusilMenuItem._Data.CanSave = Convert.ToInt32(loginDataEle.Attribute("CanSave").Value);
                }

                if (loginDataEle.Attribute("CanPrint") != null)
                {
                    _fusilMenuItem._Data.CanPrint = Convert.ToInt32(loginDataEle.Attribute("CanPrint").Value);
                }
                if (loginDataEle.Attribute("CanPrintDesign") != null)
                {
                    _fusilMenuItem._Data.CanPrintDesign = Convert.ToInt32(loginDataEle.Attribute("CanPrintDesign").Value);
                }
                if (loginDataEle.Attribute("CanReprint") != null)
                {
                    _fusilMenuItem._Data.CanReprint = Convert.ToInt32(loginDataEle.Attribute("CanReprint").Value);
                }
                if (loginDataEle.Attribute("CanEdit") != null)
                {
                    _fusilMenuItem._Data.CanEdit = Convert.ToInt32(loginDataEle.Attribute("CanEdit").Value);
                }
                if (loginDataEle.Attribute("CanEmail") != null)
                {
                    _fusilMenuItem._Data.CanEmail = Convert.ToInt32(loginDataEle.Attribute("CanEmail").Value);
                }
                if (loginDataEle.Attribute("CanDelete") != null)
                {
                    _fusilMenuItem._Data.CanDelete = Convert.ToInt32(loginDataEle.Attribute("CanDelete").Value);
                }
                if (loginDataEle.Attribute("CanConfiguration") != null)
                {
                    _fusilMenuItem._Data.CanConfiguration = Convert.ToInt32(loginDataEle.Attribute("CanConfiguration").Value);
                }
                _fusilMenuItem._Data.Module = _fusilMenuItem._Data.Module;
                _fusilMenuItem._Data.MenuItemParentId = _fusilMenuItem._Data.MenuItemParentId;
                _fusilMenuItem._Data.MenuItemTypeId = 2;
                _fusilMenuItem._Data.UserTransaction = true;

                if (loginDataEle.Attribute("IsHidden") != null)
                {
                    _fusilMenuItem._Data.MenuItemHide = Convert.ToInt32(loginDataEle.Attribute("IsHidden").Value);
                }
                if (loginDataEle.Attribute("EditDays") != null)
                {
                    _fusilMenuItem._Data.EditDays = Convert.ToInt32(loginDataEle.Attribute("EditDays").Value);
                }
                if (loginDataEle.Attribute("CanEditAuth") != null)
                {
                    _fusilMenuItem._Data.EditAuth = Convert.ToInt32(loginDataEle.Attribute("CanEditAuth").Value);
                }

                if (loginDataEle.Attribute("LockDays") != null)
                {
                    _fusilMenuItem._Data.LockDays = Convert.ToInt32(loginDataEle.Attribute("LockDays").Value);
                }
                if (loginDataEle.Attribute("MenuItemOrder") != null)
                {
                    int MenuItemOrder = 0;
                    // An unparseable MenuItemOrder gives 0 instead of throwing.
                    int.TryParse(loginDataEle.Attribute("MenuItemOrder").Value, out MenuItemOrder);
                    _fusilMenuItem._Data.MenuItemOrder = MenuItemOrder;
                }
                if (loginDataEle.Attribute("ViewId") != null)
                {
                    int ViewId = 0;
                    int.TryParse(loginDataEle.Attribute("ViewId").Value, out ViewId);
                    _fusilMenuItem._Data.ViewId = Convert.ToInt32(loginDataEle.Attribute("ViewId").Value);
                }
                if (loginDataEle.Attribute("ViewName") != null)
                {
                    _fusilMenuItem._Data.ViewName = loginDataEle.Attribute("ViewName").Value;
                }

                // Required on every transaction child; a missing WithoutPostings attribute throws
                // and stops the whole login data load.
                _fusilMenuItem._Data.WithoutPostings = Convert.ToInt32(loginDataEle.Attribute("WithoutPostings").Value);

                if (loginDataEle.Attribute("DefaultVoucherSeries") != null)
                {
                    // The default voucher series is stored in the item's Tag field rather than in
                    // VoucherSeries.
                    _fusilMenuItem._Data.Tag = loginDataEle.Attribute("DefaultVoucherSeries").Value;
                }

                // As with masters, the session list gets every item, and only the shared menu list
                // is filtered by the hidden flag for admins.
                LoginUserSession._FusilMenuItemDataList.Add(_fusilMenuItem._Data);

                if (ValidateAdminUsers())
                {
                    if (_fusilMenuItem._Data.MenuItemHide == 0)
                    {
                        fusilMenuItemList.Add(_fusilMenuItem);

                    }
                }
                else
                {
                    fusilMenuItemList.Add(_fusilMenuItem);
                }
            }
        }

        /// <summary>
        /// Builds user-defined menu items. The item id comes from UserMenuItemId, and
        /// BaseMenuItemId fills both the menu item's Tag and its data. Unlike the other menu
        /// parsers, the type id comes from the XML. UserMenuItemId, BaseMenuItemId,
        /// UserMenuItemName, MenuItemTypeId, MenuItemParentId, DefaultVoucherSeries, CanSave,
        /// CanEdit, CanPrintDesign, CanPrint, CanReprint and CanConfiguration are all required.
        /// </summary>
        private void GetUserDefinedMenuItemList(XElement inputXEle)
        {
            foreach (XElement dataXEle in inputXEle.Elements())
            {
                FusilMenuItem _fusilMenuItem = new FusilMenuItem();
                _fusilMenuItem._Data.MenuItemId = Convert.ToInt32(dataXEle.Attribute("UserMenuItemId").Value);
                _fusilMenuItem.Tag = Convert.ToInt32(dataXEle.Attribute("BaseMenuItemId").Value);
                _fusilMenuItem._Data.BaseMenuItemId = Convert.ToInt32(dataXEle.Attribute("BaseMenuItemId").Value);
                _fusilMenuItem._Data.MenuItemName = dataXEle.Attribute("UserMenuItemName").Value;
                _fusilMenuItem._Data.MenuItemTypeId = Convert.ToInt32(dataXEle.Attribute("MenuItemTypeId").Value);
                _fusilMenuItem._Data.MenuItemParentId = Convert.ToInt32(dataXEle.Attribute("MenuItemParentId").Value);
                _fusilMenuItem._Data.VoucherSeries = dataXEle.Attribute("DefaultVoucherSeries").Value;
                if (dataXEle.Attribute("Module") != null)
                {
                    _fusilMenuItem._Data.Module = dataXEle.Attribute("Module").Value;
                }
                if (dataXEle.Attribute("SubModule") != null)
                {
                    _fusilMenuItem._Data.SubModule = dataXEle.Attribute("SubModule").Value;
                }

                _fusilMenuItem._Data.CanSave = Convert.ToInt32(dataXEle.Attribute("CanSave").Value);
                // When CanView is absent, view rights are granted only to user id 1; for any other
                // user CanView is not assigned here.
                if (dataXEle.Attribute("CanView") != null)
                {
                    _fusilMenuItem._Data.CanView = Convert.ToInt32(dataXEle.Attribute("CanView").Value);
                }
                else
                {
                    if (LoginUserSessionForDataLib._userId == 1) { _fusilMenuItem._Data.CanView = 1; }
                }
                _fusilMenuItem._Data.CanEdit = Convert.ToInt32(dataXEle.Attribute("CanEdit").Value);
                _fusilMenuItem._Data.CanPrintDesign = Convert.ToInt32(dataXEle.Attribute("CanPrintDesign").Value);
                _fusilMenuItem._Data.CanPrint = Convert.ToInt32(dataXEle.Attribute("CanPrint").Value);
                _fusilMenuItem._Data.CanReprint = Convert.ToInt32(dataXEle.Attribute("CanReprint").Value);
                _fusilMenuItem._Data.CanConfiguration = Convert.ToInt32(dataXEle.Attribute("CanConfiguration").Value);
                if (dataXEle.Attribute("CanDelete") != null)
                {
                    _fusilMenuItem._Data.CanDelete = Convert.ToInt32(dataXEle.Attribute("CanDelete").Value);
                }
                if (dataXEle.Attribute("CanCancel") != null)
                {
                    _fusilMenuItem._Data.CanCancel = Convert.ToInt32(dataXEle.Attribute("CanCancel").Value);
                }
                if (dataXEle.Attribute("LockDays") != null)
                {
                    _fusilMenuItem._Data.LockDays = Convert.ToInt32(dataXEle.Attribute("LockDays").Value);
                }
                if (dataXEle.Attribute("CanExport") != null)
                {
                    _fusilMenuItem._Data.CanExport = Convert.ToInt32(dataXEle.Attribute("CanExport").Value);
                }
                if (dataXEle.Attribute("CanEmail") != null)
                {
                    _fusilMenuItem._Data.CanEmail = Convert.ToInt32(dataXEle.Attribute("CanEmail").Value);
                }
                // The attribute named Import feeds the CanImport right.
                if (dataXEle.Attribute("Import") != null)
                {
                    _fusilMenuItem._Data.CanImport = Convert.ToInt32(dataXEle.Attribute("Import").Value);
                }
                if (dataXEle.Attribute("EditDays") != null)
                {
                    _fusilMenuItem._Data.EditDays = Convert.ToInt32(dataXEle.Attribute("EditDays").Value);
                }
                if (dataXEle.Attribute("UserReports") != null)
                {
                    int UserReports = 0;
                    int.TryParse(dataXEle.Attribute("UserReports").Value, out UserReports);
                    // Any non-zero value becomes true, for example "2" gives true; an unparseable
                    // value gives 0 and so false.
                    _fusilMenuItem._Data.UserReports = Convert.ToBoolean(UserReports);
                }
                if (dataXEle.Attribute("IsHidden") != null)
                {
                    int IsHidden = 0;
                    int.TryParse(dataXEle.Attribute("IsHidden").Value, out IsHidden);

                    _fusilMenuItem._Data.MenuItemHide = IsHidden;
                }

                LoginUserSession._FusilMenuItemDataList.Add(_fusilMenuItem._Data);

                if (ValidateAdminUsers())
                {
                    if (_fusilMenuItem._Data.MenuItemHide == 0)
                    {
                        fusilMenuItemList.Add(_fusilMenuItem);

                    }
                }
                else
                {
                    fusilMenuItemList.Add(_fusilMenuItem);
                }
            }
        }

        /// <summary>
        /// Converts report rows into menu items with type id 3. Rows are grouped by sub-module id,
        /// and each group is ordered by Position; the sub-module id becomes each item's parent id.
        /// Any exception is swallowed, and items added before the failure stay in both lists.
        /// </summary>
        private void AddingUserReportsToMenu(XElement inputXEle)
        {
            try
            {
                var _userReportsMenuList = GetUserReportsMenu(inputXEle);

                if (_userReportsMenuList != null && _userReportsMenuList.Count() > 0)
                {
                    List<long> subModuleList = _userReportsMenuList.Select(x => x.SubModule.Id).Distinct().ToList();

                    if (subModuleList != null && subModuleList.Count() > 0)
                    {
                        foreach (long subModuleId in subModuleList)
                        {
                            // OrderBy is stable, so rows with equal Position keep their XML order
                            // within the group.
                            List<GarbeVik.Models.UserReportDetailsData> _userMenuList = _userReportsMenuList.Where(x => x.SubModule.Id.Equals(subModuleId)).OrderBy(x => x.Position).ToList();

                            if (_userMenuList != null && _userMenuList.Count() > 0)
                            {
                                foreach (GarbeVik.Models.UserReportDetailsData _UserReportsMenuData in _userMenuList)
                                {
                                    FusilMenuItem _fusilMenuItem = new FusilMenuItem();
                                    _fusilMenuItem._Data.MenuItemId = Convert.ToInt32(_UserReportsMenuData.MenuItem.Id);
                                    _fusilMenuItem._Data.MenuItemName = _UserReportsMenuData.MenuItem.Name;
                                    _fusilMenuItem._Data.MenuItemCaption = _UserReportsMenuData.MenuItemCaption;
                                    _fusilMenuItem._Data.Module = _UserReportsMenuData.Module.Name;
                                    _fusilMenuItem._Data.SubModule = _UserReportsMenuData.SubModule.Name;
                                    // Report items take their rights, order and hidden flag from
                                    // the ReportData built in GetUserReportsMenu, not from the
                                    // outer fields.
                                    _fusilMenuItem._Data.MenuItemTypeId = 3;
                                    _fusilMenuItem._Data.MenuItemParentId = Convert.ToInt32(subModuleId);
                                    _fusilMenuItem._Data.UserReports = true;
                                    _fusilMenuItem._Data.UserReportId = _UserReportsMenuData.ReportData.UserReportId;

                                    _fusilMenuItem._Data.CanView = _UserReportsMenuData.ReportData.CanView;
                                    _fusilMenuItem._Data.CanPrint = _UserReportsMenuData.ReportData.CanPrint;
                                    _fusilMenuItem._Data.CanPrintDesign = _UserReportsMenuData.ReportData.CanPrintDesign;
                                    _fusilMenuItem._Data.CanExport = _UserReportsMenuData.ReportData.CanExport;
                                    _fusilMenuItem._Data.CanEmail = _UserReportsMenuData.ReportData.CanEmail;
                                    _fusilMenuItem._Data.CanCancel = _UserReportsMenuData.ReportData.CanCancel;
                                    _fusilMenuItem._Data.CanConfiguration = _UserReportsMenuData.ReportData.CanConfiguration;
                                    _fusilMenuItem._Data.MenuItemOrder = _UserReportsMenuData.ReportData.MenuItemOrder;
                                    _fusilMenuItem._Data.MenuItemHide = _UserReportsMenuData.ReportData.MenuItemHide;
                                    _fusilMenuItem._Data.ExistingTransactionId = _UserReportsMenuData.ReportData.ExistingTransactionId;
                                    _fusilMenuItem._Data.IsPivotReport = _UserReportsMenuData.ReportData.IsPivotReport;

                                    // Pivot report kinds 1 and 2 are always made visible whatever
                                    // IsHidden said, so they reach the menu even for admins.
                                    if (_fusilMenuItem._Data.IsPivotReport == 1)
                                    {
                                        _fusilMenuItem._Data.MenuItemHide = 0;
                                    }
                                    if (_fusilMenuItem._Data.IsPivotReport == 2)
                                    {
                                        _fusilMenuItem._Data.MenuItemHide = 0;
                                    }
                                    // Added to the session list before the visibility filter, so
                                    // hidden reports are still findable by id.
                                    LoginUserSession._FusilMenuItemDataList.Add(_fusilMenuItem._Data);

                                    if (ValidateAdminUsers())
                                    {
                                        if (_fusilMenuItem._Data.MenuItemHide == 0)
                                        {
                                            fusilMenuItemList.Add(_fusilMenuItem);

                                        }
                                    }
                                    else
                                    {
                                        fusilMenuItemList.Add(_fusilMenuItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// True only when the session role type equals the admin role type. The value comes from
        /// the UserRoleType section, or from whatever the session already held if that section has
        /// not been processed yet.
        /// </summary>
        private bool ValidateAdminUsers()
        {
            if (LoginUserSessionForDataLib._userRoleTypeId == Convert.ToInt64(MstIdsEnum.RoleType_Admin))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Every attribute is optional; a missing one leaves the default of UserReportDetailsData,
        /// but a present non-numeric value for a Convert-parsed field throws. One entry is produced
        /// per child.
        /// </summary>
        public List<UserReportDetailsData> GetUserReportsMenu(XElement loginXEle)
        {
            List<UserReportDetailsData> userReportsMenu = new List<UserReportDetailsData>();
            foreach (XElement loginDataEle in loginXEle.Elements())
            {
                UserReportDetailsData _UserReportDetailsData = new UserReportDetailsData();
                if (loginDataEle.Attribute("MenuItemId") != null)
                {
                    _UserReportDetailsData.MenuItem.Id = Convert.ToInt32(loginDataEle.Attribute("MenuItemId").Value);
                }
                if (loginDataEle.Attribute("MenuItemName") != null)
                {
                    _UserReportDetailsData.MenuItem.Name = loginDataEle.Attribute("MenuItemName").Value;
                }
                if (loginDataEle.Attribute("MenuItemCaption") != null)
                {
                    _UserReportDetailsData.MenuItemCaption = loginDataEle.Attribute("MenuItemCaption").Value;
                }
                if (loginDataEle.Attribute("SubModule") != null)
                {
                    _UserReportDetailsData.SubModule.Id = Convert.ToInt32(loginDataEle.Attribute("SubModule").Value);
                }
                if (loginDataEle.Attribute("SubModuleName") != null)
                {
                    _UserReportDetailsData.SubModule.Name = loginDataEle.Attribute("SubModuleName").Value;
                }
                if (loginDataEle.Attribute("ModuleId") != null)
                {
                    _UserReportDetailsData.Module.Id = Convert.ToInt32(loginDataEle.Attribute("ModuleId").Value);

                }
                if (loginDataEle.Attribute("ModuleName") != null)
                {
                    _UserReportDetailsData.Module.Name = loginDataEle.Attribute("ModuleName").Value;
                }
                // Module id 3 is replaced by the sub-module's id and name, which is why the
                // sub-module attributes are read first. For example ModuleId="3", SubModule="12",
                // SubModuleName="Sales" gives Module 12 "Sales".
                if (_UserReportDetailsData.Module.Id.Equals(3L))
                {
                    _UserReportDetailsData.Module.Id = _UserReportDetailsData.SubModule.Id;
                    _UserReportDetailsData.Module.Name = _UserReportDetailsData.SubModule.Name;
                }
                if (loginDataEle.Attribute("Position") != null)
                {
                    _UserReportDetailsData.Position = Convert.ToInt32(loginDataEle.Attribute("Position").Value);
                }
                // ReportData repeats the menu item id and name so the menu builder can read
                // everything it needs from one object.
                _UserReportDetailsData.ReportData.MenuItemId = Convert.ToInt32(_UserReportDetailsData.MenuItem.Id);
                _UserReportDetailsData.ReportData.MenuItemName = _UserReportDetailsData.MenuItem.Name;
                if (loginDataEle.Attribute("MenuItemCaption") != null)
                {
                    _UserReportDetailsData.ReportData.MenuItemCaption = loginDataEle.Attribute("MenuItemCaption").Value;
                }
                if (loginDataEle.Attribute("CanView") != null)
                {
                    _UserReportDetailsData.ReportData.CanView = Convert.ToInt32(loginDataEle.Attribute("CanView").Value);
                }

                if (loginDataEle.Attribute("CanPrint") != null)
                {
                    _UserReportDetailsData.ReportData.CanPrint = Convert.ToInt32(loginDataEle.Attribute("CanPrint").Value);
                }

                if (loginDataEle.Attribute("CanPrintDesign") != null)
                {
                    _UserReportDetailsData.ReportData.CanPrintDesign = Convert.ToInt32(loginDataEle.Attribute("CanPrintDesign").Value);
                }

                if (loginDataEle.Attribute("CanExport") != null)
                {
                    _UserReportDetailsData.ReportData.CanExport = Convert.ToInt32(loginDataEle.Attribute("CanExport").Value);
                }
                if (loginDataEle.Attribute("CanEmail") != null)
                {
                    _UserReportDetailsData.ReportData.CanEmail = Convert.ToInt32(loginDataEle.Attribute("CanEmail").Value);
                }

                if (loginDataEle.Attribute("CanCancel") != null)
                {
                    _UserReportDetailsData.ReportData.CanCancel = Convert.ToInt32(loginDataEle.Attribute("CanCancel").Value);
                }

                if (loginDataEle.Attribute("CanConfiguration") != null)
                {
                    _UserReportDetailsData.ReportData.CanConfiguration = Convert.ToInt32(loginDataEle.Attribute("CanConfiguration").Value);
                }
                if (loginDataEle.Attribute("Position") != null)
                {
                    // Position is used twice: as the sort key when grouping and as the menu order
                    // stored on the item.
                    _UserReportDetailsData.ReportData.MenuItemOrder = Convert.ToInt32(loginDataEle.Attribute("Position").Value);

                }
                if (loginDataEle.Attribute("ExistingReportMenuItemId") != null)
                {
                    // ExistingReportMenuItemId is stored as the user report id.
                    _UserReportDetailsData.ReportData.UserReportId = Convert.ToInt32(loginDataEle.Attribute("ExistingReportMenuItemId").Value);
                }

                if (loginDataEle.Attribute("ExistingTransactionId") != null)
                {
                    _UserReportDetailsData.ReportData.ExistingTransactionId = loginDataEle.Attribute("ExistingTransactionId").Value;
                }
                if (loginDataEle.Attribute("IsHidden") != null)
                {
                    int IsHidden = 0;
                    // IsHidden and IsPivotReport use TryParse, so bad text gives 0, meaning
                    // visible and not a pivot report.
                    int.TryParse(loginDataEle.Attribute("IsHidden").Value, out IsHidden);

                    _UserReportDetailsData.ReportData.MenuItemHide = IsHidden;
                }
                if (loginDataEle.Attribute("IsPivotReport") != null)
                {
                    int IsPivotReport = 0;
                    int.TryParse(loginDataEle.Attribute("IsPivotReport").Value, out IsPivotReport);

                    _UserReportDetailsData.ReportData.IsPivotReport = IsPivotReport;
                }
                userReportsMenu.Add(_UserReportDetailsData);
            }
            return userReportsMenu;
        }
        /// <summary>
        /// Overwrites the session identity from the reply and writes straight to two panel labels.
        /// UserId, UserName, UserPassword, UserRoleId and DataBaseName are required;
        /// MaxDiscountRate and VoucherSeriesText are optional.
        /// </summary>
        private void SetUserLoginDetails(XElement loginXEle)
        {
            // A non-numeric UserId makes TryParse write 0 into the session user id, which later
            // quick menu filtering compares against.
            long.TryParse(loginXEle.Attribute("UserId").Value, out LoginUserSessionForDataLib._userId);
            LoginUserSessionForDataLib._userName = loginXEle.Attribute("UserName").Value;
            LoginUserSession._userPassword = loginXEle.Attribute("UserPassword").Value;
            if (loginXEle.Attribute("MaxDiscountRate") != null)
            {
                // Parsed with the current culture; a missing attribute leaves the earlier session
                // value.
                LoginUserSession._userMaxDiscRate = Convert.ToDecimal(loginXEle.Attribute("MaxDiscountRate").Value);
            }
            LoginUserSessionForDataLib._userRoleId = Convert.ToInt64(loginXEle.Attribute("UserRoleId").Value);

            if (loginXEle.Attribute("VoucherSeriesText") != null)
            {
                LoginUserSession._userVoucherSeriesText = loginXEle.Attribute("VoucherSeriesText").Value;
            }

            string DataName = loginXEle.Attribute("DataBaseName").Value;
            _mwp.lblDBName1.Text = DataName;
            _mwp.lblUserInfo1.Text = LoginUserSessionForDataLib._userName;
        }
        /// <summary>
        /// Loads display and number-format settings. AppScreenSize, AppFontType, AppFontStyle,
        /// DateFormat and the three decimal-place attributes are required, or the call throws.
        /// </summary>
        private void SetFAppSettings(XElement loginXEle)
        {
            LoginUserSession._appScreenSize = loginXEle.Attribute("AppScreenSize").Value;
            LoginUserSessionForDataLib._appFontType = loginXEle.Attribute("AppFontType").Value;
            LoginUserSessionForDataLib._appFontStyle = loginXEle.Attribute("AppFontStyle").Value;
            // Font size falls back to 12 whether the attribute is missing or not numeric; "14"
            // gives 14, "big" gives 12.
            if (loginXEle.Attribute("AppFontSize") != null)
            {
                int fontSize = 0;
                if (int.TryParse(loginXEle.Attribute("AppFontSize").Value, out fontSize))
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
            LoginUserSession._dateFormat = loginXEle.Attribute("DateFormat").Value;
            // When parsing fails, TryParse writes 0 into the variable, so the stored count becomes
            // 0 rather than the initial 2. The same holds for the rate and amount counts below.
            int QtyDecimals = 2;
            int.TryParse(loginXEle.Attribute("QtyDecimalPlaces").Value, out QtyDecimals);
            LoginUserSessionForDataLib._qtyDecimalPlaces = QtyDecimals;
            int RateDecimals = 2;
            int.TryParse(loginXEle.Attribute("RateDecimalPlaces").Value, out RateDecimals);
            LoginUserSessionForDataLib._rateDecimalPlaces = RateDecimals;
            int AmountDecimals = 2;
            int.TryParse(loginXEle.Attribute("AmountDecimalPlaces").Value, out AmountDecimals);
            LoginUserSessionForDataLib._amountDecimalPlaces = AmountDecimals;
            if (loginXEle.Attribute("AmountFormat") != null)
            {
                LoginUserSessionForDataLib._amountFormat = loginXEle.Attribute("AmountFormat").Value;
            }

            // Reset to None on every call, so only the exact, case-sensitive text
            // "SemiOfflineMode" turns it on; "semiofflinemode" leaves None.
            LoginUserSession._integrationMode = IntegrationMode.None;
            if (loginXEle.Attribute("IntegrationMode") != null && loginXEle.Attribute("IntegrationMode").Value == "SemiOfflineMode")
            {
                LoginUserSession._integrationMode = IntegrationMode.SemiOfflineMode;
            }
        }
        /// <summary>
        /// Sets every public property of LoginUserFeatures by reflection. A property becomes true
        /// when any child's Feature attribute equals its name exactly, and false otherwise. The
        /// Type object is passed as the target, which reflection ignores for static properties; a
        /// property that cannot be set this way throws, that exception is swallowed, and the
        /// property keeps its value.
        /// </summary>
        public void SetFeatureValue(XElement loginXEle)
        {
            try
            {
                Type x = typeof(LoginUserFeatures);
                PropertyInfo[] propertyInfo = x.GetProperties();
                if (propertyInfo != null)
                {
                    foreach (PropertyInfo info in propertyInfo)
                    {
                        // Every child must carry a Feature attribute. One missing attribute throws
                        // inside this query, and the outer catch ends the loop, leaving properties
                        // already visited updated and the rest unchanged.
                        List<XElement> _loginXEle = loginXEle.Elements().Where(ele => ele.Attribute("Feature").Value.Equals(info.Name)).ToList();
                        if (_loginXEle != null && _loginXEle.Count > 0)
                        {
                            try { x.GetProperty(info.Name).SetValue(x, true, null); } catch (Exception) { }
                        }
                        else
                        {
                            try { x.GetProperty(info.Name).SetValue(x, false, null); } catch (Exception) { }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Works the same way as SetFeatureValue, but over LoginUserOptions with the OptionName
        /// attribute. An Options section with no children sets every settable option to false,
        /// including EnableDiscStructures.
        /// </summary>
        public void SetOptionValue(XElement loginXEle)
        {
            try
            {
                Type x = typeof(LoginUserOptions);
                PropertyInfo[] propertyInfo = x.GetProperties();
                if (propertyInfo != null)
                {
                    foreach (PropertyInfo info in propertyInfo)
                    {
                        List<XElement> _loginXEle = loginXEle.Elements().Where(ele => ele.Attribute("OptionName").Value.Equals(info.Name)).ToList();
                        if (_loginXEle != null && _loginXEle.Count > 0)
                        {
                            try { x.GetProperty(info.Name).SetValue(x, true, null); } catch (Exception) { }
                        }
                        else
                        {
                            try { x.GetProperty(info.Name).SetValue(x, false, null); } catch (Exception) { }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Creates a new preferences object on each call, so values from an earlier child are lost.
        /// Most attributes are required and throw when missing; SalesReturnAccId,
        /// PurchaseReturnAccId, both Cess accounts, PurchasePartyId and the two group ids are
        /// optional. Non-numeric ids become 0.
        /// </summary>
        private void SetUserBranchPreferences(XElement loginXEle)
        {
            LoginUserSession._userWiseBranchPreferences = new CalveRel.Constants.UserWiseBranchPreferences();
            long.TryParse(loginXEle.Attribute("BranchId").Value, out LoginUserSession._userWiseBranchPreferences.BranchId);
            long.TryParse(loginXEle.Attribute("LocationId").Value, out LoginUserSession._userWiseBranchPreferences.LocationId);
            long.TryParse(loginXEle.Attribute("BinId").Value, out LoginUserSession._userWiseBranchPreferences.BinId);
            long.TryParse(loginXEle.Attribute("SalesAccId").Value, out LoginUserSession._userWiseBranchPreferences.SalesAccId);
            if (loginXEle.Attribute("SalesReturnAccId") != null)
            {
                long.TryParse(loginXEle.Attribute("SalesReturnAccId").Value, out LoginUserSession._userWiseBranchPreferences.SalesReturnAccId);
            }
            long.TryParse(loginXEle.Attribute("PurchaseAccId").Value, out LoginUserSession._userWiseBranchPreferences.PurchaseAccId);
            if (loginXEle.Attribute("PurchaseReturnAccId") != null)
            {
                long.TryParse(loginXEle.Attribute("PurchaseReturnAccId").Value, out LoginUserSession._userWiseBranchPreferences.PurchaseReturnAccId);
            }
            long.TryParse(loginXEle.Attribute("AccountId").Value, out LoginUserSession._userWiseBranchPreferences.AccountId);
            long.TryParse(loginXEle.Attribute("CGSTInputAccId").Value, out LoginUserSession._userWiseBranchPreferences.CGSTInputAccId);
            long.TryParse(loginXEle.Attribute("CGSTOutputAccId").Value, out LoginUserSession._userWiseBranchPreferences.CGSTOutputAccId);
            long.TryParse(loginXEle.Attribute("SGSTInputAccId").Value, out LoginUserSession._userWiseBranchPreferences.SGSTInputAccId);
            long.TryParse(loginXEle.Attribute("SGSTOutputAccId").Value, out LoginUserSession._userWiseBranchPreferences.SGSTOutputAccId);
            long.TryParse(loginXEle.Attribute("IGSTInputAccId").Value, out LoginUserSession._userWiseBranchPreferences.IGSTInputAccId);
            long.TryParse(loginXEle.Attribute("IGSTOutputAccId").Value, out LoginUserSession._userWiseBranchPreferences.IGSTOutputAccId);
            if (loginXEle.Attribute("CessInputAccId") != null)
            {
                long.TryParse(loginXEle.Attribute("CessInputAccId").Value, out LoginUserSession._userWiseBranchPreferences.CessInputAccId);
            }
            if (loginXEle.Attribute("CessOutputAccId") != null)
            {
                long.TryParse(loginXEle.Attribute("CessOutputAccId").Value, out LoginUserSession._userWiseBranchPreferences.CessOutputAccId);
            }
            long.TryParse(loginXEle.Attribute("BillDiscAccId").Value, out LoginUserSession._userWiseBranchPreferences.BillDiscAccId);
            long.TryParse(loginXEle.Attribute("RoundoffAccId").Value, out LoginUserSession._userWiseBranchPreferences.RoundoffAccId);
            long.TryParse(loginXEle.Attribute("RoundoffTypeId").Value, out LoginUserSession._userWiseBranchPreferences.RoundoffTypeId);
            long.TryParse(loginXEle.Attribute("CashAccId").Value, out LoginUserSession._userWiseBranchPreferences.CashAccId);
            long.TryParse(loginXEle.Attribute("CardAccId").Value, out LoginUserSession._userWiseBranchPreferences.CardAccId);
            long.TryParse(loginXEle.Attribute("UPIAccId").Value, out LoginUserSession._userWiseBranchPreferences.UPIAccId);
            long.TryParse(loginXEle.Attribute("PriceListId").Value, out LoginUserSession._userWiseBranchPreferences.PriceListId);
            long.TryParse(loginXEle.Attribute("TaxClassId").Value, out LoginUserSession._userWiseBranchPreferences.TaxClassId);
            long.TryParse(loginXEle.Attribute("DiscStructureId").Value, out LoginUserSession._userWiseBranchPreferences.DiscStructureId);
            long.TryParse(loginXEle.Attribute("VoucherTypeId").Value, out LoginUserSession._userWiseBranchPreferences.VoucherTypeId);
            long.TryParse(loginXEle.Attribute("ExecutiveId").Value, out LoginUserSession._userWiseBranchPreferences.ExecutiveId);
            if (loginXEle.Attribute("PurchasePartyId") != null)
            {
                long.TryParse(loginXEle.Attribute("PurchasePartyId").Value, out LoginUserSession._userWiseBranchPreferences.PurchasePartyId);
            }
            if (loginXEle.Attribute("SalesPartyGroupId") != null)
            {
                // The two group ids are kept as raw strings, not parsed as numbers.
                LoginUserSession._userWiseBranchPreferences.SalesPartyGroupId = loginXEle.Attribute("SalesPartyGroupId").Value;
            }
            if (loginXEle.Attribute("ExecutiveGroupId") != null)
            {
                LoginUserSession._userWiseBranchPreferences.ExecutiveGroupId = loginXEle.Attribute("ExecutiveGroupId").Value;
            }
        }
        /// <summary>
        /// The logo sources are tried in order: the database image, Logo.jpg next to the
        /// executable, Logo.png there, then the image embedded in BranoVo. Only the database
        /// image is kept in session. Any exception leaves the panel's current image in place.
        /// </summary>
        private void AssignDashboardLogo(string companylog)
        {
            try
            {
                // A null logo from a reply without a CompanyLogo section is turned into an empty
                // string before it reaches the image helper.
                if (companylog == null) { companylog = string.Empty; }
                string appLogo = AppDomain.CurrentDomain.BaseDirectory + "Logo.jpg";
                string appLogopng = AppDomain.CurrentDomain.BaseDirectory + "Logo.png";

                CommonHelper commonHelper = new CommonHelper();
                Byte[] bytes = commonHelper.GetImageResultOfMember(companylog);
                BitmapImage bitImage = commonHelper.ByteArrayToBitmapImage(bytes);
                // The type test is false for a null result, so the file fallbacks run whenever the
                // helper yields no image.
                if (bitImage is BitmapImage)
                {
                    LoginUserSessionForDataLib._CompanyLogo = bitImage;
                    _mwp.dblogo.image.Source = bitImage;
                    // Every branch sizes the logo to a fixed 350 by 350, whatever the source
                    // image's own size.
                    _mwp.dblogo.image.Height = 350;
                    _mwp.dblogo.image.Width = 350;
                }
                else if (File.Exists(appLogo))
                {
                    Uri path = new Uri(appLogo);
                    BitmapImage img = new BitmapImage(path);
                    _mwp.dblogo.image.Source = img;
                    _mwp.dblogo.image.Height = 350;
                    _mwp.dblogo.image.Width = 350;
                }
                else if (File.Exists(appLogopng))
                {
                    Uri path = new Uri(appLogopng);
                    BitmapImage img = new BitmapImage(path);
                    _mwp.dblogo.image.Source = img;
                    _mwp.dblogo.image.Height = 350;
                    _mwp.dblogo.image.Width = 350;
                }
                else
                {
                    // Pack URI for the PNG embedded as a resource in the BranoVo assembly, used
                    // only when neither logo file exists next to the executable.
                    BitmapImage img = new BitmapImage(new Uri("pack://application:,,,/BranoVo;component/Images/Logo.png", UriKind.RelativeOrAbsolute));
                    if (img != null)
                    {
                        _mwp.dblogo.image.Source = img;
                        _mwp.dblogo.image.Height = 350;
                        _mwp.dblogo.image.Width = 350;
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
