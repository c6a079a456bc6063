/*
 * Builds the logged-in user's module list and pulls menu, feature and settings tables through
 * stored-procedure calls on the data helper. GetModule must run first: it fills the session's
 * module id, user id and role ids from the login query. GettingMenuData checks those ids, then has
 * SetModuleList append module names to the shared LoginUserSession._AppConfigModulesList.
 * PrepareMenus sends those names to the database as ModuleData elements. The remaining methods
 * send the same user and role ids with other transaction types and return the resulting tables or
 * hand them on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Linq;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using CalroVio.Helpers;

namespace GarbeVik.Helpers
{
    
    public class GettingMenusHelper
    {
        BelveLin.Helpers.DataConnHelper dch;
        FI_MessageLib.Helper.MSGHelper msbh;

        public GettingMenusHelper()
        {
            dch = new BelveLin.Helpers.DataConnHelper();
            msbh = new FI_MessageLib.Helper.MSGHelper();
        }

        /// <summary>
        /// Returns null unless GetModule has already set a non-zero module id and user id,
        /// SetModuleList succeeded, and the module list has at least one entry; only then is the
        /// menu table fetched.
        /// </summary>
        public DataTable GettingMenuData(string username, string password)
        {
            DataTable dt = null;

            if (LoginUserSession._moduleId != 0 && CalroVio.Enums.LoginUserSessionForDataLib._userId != 0)
            {
                if (SetModuleList() && LoginUserSession._AppConfigModulesList != null && LoginUserSession._AppConfigModulesList.Count > 0)
                {
                    dt = PrepareMenus();
                }
            }

            return dt;
        }
        
        public void GetModule(string username, string password)
        {
            XElement xEle = new XElement("LoginData", new XAttribute("UserName", username), new XAttribute("UserPassword", password));

            // The login query sends <LoginData UserName=".." UserPassword=".."/>, and only the
            // first returned row is read.
            DataTable dt = dch.GetDataTableFromDataBase(SPName.FLoginUser.ToString(), xEle, TransType.GetUserMasterInfo.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                // Module, UserId and UserRoleId are converted directly, so these columns must hold
                // convertible values; a DBNull in any of them makes Convert throw.
                LoginUserSession._moduleId = System.Convert.ToInt32(dt.Rows[0]["Module"]);
                CalroVio.Enums.LoginUserSessionForDataLib._userId = System.Convert.ToInt64(dt.Rows[0]["UserId"]);
                CalroVio.Enums.LoginUserSessionForDataLib._userRoleId = System.Convert.ToInt64(dt.Rows[0]["UserRoleId"]);

                //UserRoleTypeId
                if (dt.Columns.Contains("UserRoleTypeId") && dt.Rows[0]["UserRoleTypeId"] != null)
                {
                    long userRoleTypeId = 0;
                    long.TryParse(dt.Rows[0]["UserRoleTypeId"].ToString(), out userRoleTypeId);

                    CalroVio.Enums.LoginUserSessionForDataLib._userRoleTypeId = userRoleTypeId;
                }

                //UserConfigRoleId
                if (dt.Columns.Contains("UserConfigRoleId") && dt.Rows[0]["UserConfigRoleId"] != null)
                {
                    long userConfigRoleId = 0;
                    long.TryParse(dt.Rows[0]["UserConfigRoleId"].ToString(), out userConfigRoleId);

                    LoginUserSession._userConfigRoleId = userConfigRoleId;
                }

            }
            else
            {
                // With no rows, the user, role and config-role ids are reset to 0, which makes
                // GettingMenuData return null; _moduleId and _userRoleTypeId keep their earlier
                // values.
                CalroVio.Enums.LoginUserSessionForDataLib._userId = 0;
                CalroVio.Enums.LoginUserSessionForDataLib._userRoleId = 0;
                LoginUserSession._userConfigRoleId = 0;
            }
        }

        public DataTable PrepareMenus()
        {
            // The request looks like <LoginData UserId=".." UserRoleId=".."
            // FVersion=".."><ModuleData ModuleName="General"/>...</LoginData>, with one ModuleData
            // element per entry in the session list, in list order.
            XElement xEle = new XElement("LoginData", new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId),
                                                         new XAttribute("UserRoleId", CalroVio.Enums.LoginUserSessionForDataLib._userRoleId),
                                                         new XAttribute("FVersion", LoginUserSession._FVersion));

            foreach (string module in LoginUserSession._AppConfigModulesList)
            {
                XElement xEle1 = new XElement("ModuleData", new XAttribute("ModuleName", module));
                xEle.Add(xEle1);
            }

            System.Data.DataTable dt = null;

            // Admin users and other users send the same XML but use different transaction types
            // for the same procedure.
            if (UserValidationHelper.ValidationForAdminUser())
            {
                dt = dch.GetDataTableFromDataBase(SPName.FGetUserinfo.ToString(), xEle, TransType.GetModulesListByUserIdForMenus.ToString());
            }
            else
            {
                dt = dch.GetDataTableFromDataBase(SPName.FGetUserinfo.ToString(), xEle, TransType.GetUserModulesListByUserIdForMenus.ToString());
            }

            return dt;
        }
        
        public void PrepareFeatures()
        {
            XElement xEle = new XElement("Trans");

            DataTable dt = dch.GetDataTableFromDataBase(SPName.FGetUserinfo.ToString(), xEle, TransType.GetFeatures.ToString());
            // Features are handed to MstListHelper only when rows come back; an empty or null
            // result leaves the current features untouched.
            if (dt != null && dt.Rows.Count > 0)
            {
                TellaDex.Helpers.MstListHelper mstLstH = new TellaDex.Helpers.MstListHelper();
                mstLstH.SetFeatures(dt);
            }
        }
        
        public System.Data.DataTable PrepareAppSettings()
        {
            XElement xEle = new XElement("LoginData", new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId), 
                                                        new XAttribute("UserRoleId", CalroVio.Enums.LoginUserSessionForDataLib._userRoleId));

            return dch.GetDataTableFromDataBase(SPName.FGetUserinfo.ToString(), xEle, TransType.GetAppSettingsData.ToString());
        }
        
        public System.Data.DataTable GetFAppSettings()
        {
            XElement xEle = new XElement("LoginData", new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId),
                                                        new XAttribute("UserRoleId", CalroVio.Enums.LoginUserSessionForDataLib._userRoleId));

            return dch.GetDataTableFromDataBase(SPName.FGetUserinfo.ToString(), xEle, TransType.GetAllowedWindowsList.ToString());
        }
        
        /// <summary>
        /// Entries are appended to the session list and never cleared here, so "General" is always
        /// first. Any exception is swallowed and the method still returns true, keeping whatever
        /// was added before the failure.
        /// </summary>
        public bool SetModuleList()
        {
            try
            {
                LoginUserSession._AppConfigModulesList.Add("General");


                // Prepare Free Module List For LandevelServer
                if (LoginUserSession._serverMachineId == "0000BEFBD20E" || LoginUserSession._serverMachineId == "J0D/BEFB9220" ||
                    LoginUserSession._serverMachineId == "0000BEFB598E" || LoginUserSession._serverMachineId == "USZ1BEFB048B")
                {
                    LoginUserSession._AppConfigModulesList.Add("LANDEVEL");
                    LoginUserSession._AppConfigModulesList.AddRange(PrepareModulesListForLandevelServer());

                    return true;
                }

                //For Landevel Admin
                if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 2)
                    LoginUserSession._AppConfigModulesList.Add("LANDEVEL");


                AddAutoModule(LoginUserSession._moduleId);

                // An empty description for the module id means no licensed modules, so an error is
                // shown and false stops GettingMenuData from building menus.
                if (string.IsNullOrEmpty(ModuleList()))
                {
                    msbh.MessageBox(MessageType.Error, msbh.LandevelContactsNo(" Module License Deactivated."));
                    return false;
                }
            }
            catch
            {

            }

            return true;
        }
        
        /// <summary>
        /// Splits the module's enum description on '+' and adds each trimmed, non-empty part to the
        /// session list; for example "A + B" adds "A" and "B". It returns the raw description,
        /// which SetModuleList treats as empty when no license applies.
        /// </summary>
        string ModuleList()
        {
            string str = string.Empty;
            CalroVio.Helpers.EnumsDescHelper eDescH = new EnumsDescHelper();
            str = eDescH.GetFIModuleEnumDescription(LoginUserSession._moduleId);
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    string[] list = str.Split('+');
                    if (list != null && list.Count() > 0)
                    {
                        foreach (string ml in list)
                        {
                            if (!string.IsNullOrEmpty(ml))
                            {
                                LoginUserSession._AppConfigModulesList.Add(ml.Trim());
                            }
                        }

                        //Accounting
                        if (LoginUserSession._AppConfigModulesList.Contains("Accounting"))
                        {
                            string de = "Finance";
                            if (!LoginUserSession._AppConfigModulesList.Contains(de))
                            {
                                LoginUserSession._AppConfigModulesList.Add(de);
                            }
                        }

                        //FI Accounting
                        if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.FIAccounting)))
                        {
                            string de = "FI Finance";
                            if (!LoginUserSession._AppConfigModulesList.Contains(de))
                            {
                                LoginUserSession._AppConfigModulesList.Add(de);
                            }
                        }
                    }
                }
                catch
                {

                }
            }

            return str;
        }
        
        /// <summary>
        /// Gathers the '+'-separated names from every GALBEVIKModule description into one list,
        /// trimmed and without duplicates; "Auto" is added once if any enum value lies between 21
        /// and 30 inclusive.
        /// </summary>
        List<string> PrepareModulesListForLandevelServer()
        {
            List<string> mL = new List<string>();
            try
            {
                foreach (GALBEVIKModule li in System.Enum.GetValues(typeof(GALBEVIKModule)))
                {
                    string str = LoginUserSession.GetEnumDescription(li);
                    if (!string.IsNullOrEmpty(str))
                    {
                        string[] list = str.Split('+');
                        if (list != null && list.Count() > 0)
                        {
                            foreach (string ml in list)
                            {
                                if (!string.IsNullOrEmpty(ml))
                                {
                                    if (!mL.Contains(ml.Trim()))
                                    {
                                        mL.Add(ml.Trim());
                                    }
                                }
                            }
                        }
                    }

                    // Auto Module
                    if (System.Convert.ToInt32(li) >= 21 && System.Convert.ToInt32(li) <= 30)
                    {
                        if (!mL.Contains("Auto"))
                        {
                            mL.Add("Auto");
                        }
                    }
                }
            }
            catch
            {

            }

            return mL;
        }
        
        void AddAutoModule(int enumValue)
        {
            // The range is inclusive: 21 and 31 add "Auto", while 20 or 32 add nothing.
            if (enumValue >= 21 && enumValue <= 31)
            {
                LoginUserSession._AppConfigModulesList.Add("Auto");    
            }
        }

    }
}
