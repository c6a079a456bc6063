using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Layers the configuration saved by the transaction configuration screen (dbo.TransConfiguration,
    /// one JSON document per menu item, user role and category) over the columns a transaction
    /// screen designs in code: the user-defined columns of the menu item are added first, then the
    /// saved captions, positions, flags, tab properties and formula columns are applied. The
    /// transaction twin of the masters' FMstApplyScreenConfigHelper.
    /// </summary>
    public struct FApplyScreenConfigHelper
    {
        /// <summary>
        /// For sub windows, other tabs and screens that pass their menu item id: their user-defined
        /// columns are merged by their own screen config data, so only the configured buttons and
        /// the saved configuration are applied here.
        /// </summary>
        public FTransFeaturesData ApplyConfiguration(int menuItemId, long userRoleId, FTransFeaturesData configData)
        {
            try
            {
                configData = AddConfiguredButtons(menuItemId, configData);
                configData = GetTransConfigurationValues(menuItemId, userRoleId, configData, configData.Category);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return configData;
        }

        public FTransFeaturesData ApplyConfiguration(LandevelMenuItemData fmData, long userRoleId, FTransFeaturesData configData)
        {
            return ApplyConfigurationNew(fmData, userRoleId, configData, configData.Category);
        }

        /// <summary>
        /// A screen derived from a system transaction also gets the user-defined columns of its base
        /// menu item, and a user transaction its assigned postings, before the saved configuration
        /// of the given category is applied.
        /// </summary>
        public FTransFeaturesData ApplyConfigurationNew(LandevelMenuItemData fmData, long userRoleId, FTransFeaturesData configData, int category)
        {
            try
            {
                string menuItemIds = fmData.MenuItemId.ToString();
                if (fmData.BaseMenuItemId > 0)
                {
                    menuItemIds = menuItemIds + "," + fmData.BaseMenuItemId.ToString();
                }
                configData = GetUserDefinedColumnsWithOtherCols(fmData.UserTransaction ? fmData.MenuItemId.ToString() : menuItemIds, configData);
                if (fmData.UserTransaction)
                {
                    configData = AssignTablePostings(menuItemIds, configData);
                }
                configData = AddConfiguredButtons(fmData.MenuItemId, configData);
                configData = GetTransConfigurationValues(fmData.MenuItemId, userRoleId, configData, category);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return configData;
        }

        /// <summary>
        /// Reads the role's saved configuration of the menu item and category; a role without one
        /// gets the configuration another role saved with ApplyAll. The raw rows are kept in
        /// configJSONFormat (a JSON array of rows), which stays empty when nothing is saved.
        /// </summary>
        public FTransFeaturesData GetTransConfigurationValues(int menuItemId, long userRoleId, FTransFeaturesData configData, int category)
        {
            JSONHelper json = new JSONHelper();
            string query = " Select ConfigurationValues From dbo." + FTables.TransConfiguration.ToString() + " Where MenuItemId = @MenuItemId And UserRoleId = @UserRoleId and Category = @Category";
            string response = json.PrepareJSONStringByGivenDataTable(TransParameterQueryHelper.GetDataTable(query, command =>
            {
                command.Parameters.Add("@MenuItemId", SqlDbType.Int).Value = menuItemId;
                command.Parameters.Add("@UserRoleId", SqlDbType.BigInt).Value = userRoleId;
                command.Parameters.Add("@Category", SqlDbType.Int).Value = category;
            }));
            JObject configObj = GetConfigurationObject(response, false);
            if (configObj == null)
            {
                query = " Select ConfigurationValues From dbo." + FTables.TransConfiguration.ToString() + " Where MenuItemId = @MenuItemId and Category = @Category";
                string allRolesResponse = json.PrepareJSONStringByGivenDataTable(TransParameterQueryHelper.GetDataTable(query, command =>
                {
                    command.Parameters.Add("@MenuItemId", SqlDbType.Int).Value = menuItemId;
                    command.Parameters.Add("@Category", SqlDbType.Int).Value = category;
                }));
                configObj = GetConfigurationObject(allRolesResponse, true);
                response = configObj != null ? allRolesResponse : string.Empty;
            }
            if (configObj != null)
            {
                configData.configJSONFormat = response;
                configData = ApplyConfigurationObject(configObj, configData);
            }
            return configData;
        }

        /// <summary>
        /// Applies a configuration exported to a file by the configuration screen (one JSON
        /// document, as saved); empty text leaves configData unchanged.
        /// </summary>
        public FTransFeaturesData BrowseDataProcess(FTransFeaturesData configData, string result)
        {
            if (!string.IsNullOrEmpty(result))
            {
                JObject configObj = new JSONHelper().GetJObjectByString(result);
                if (configObj != null)
                {
                    configData = ApplyConfigurationObject(configObj, configData);
                }
            }
            return configData;
        }

        /// <summary>
        /// Adds the user-defined columns of the given menu items (comma-separated ids) to the
        /// screen: header columns (address H...) to the header list and body columns to the body
        /// tab of their address. A column the screen already has is not added twice.
        /// </summary>
        public FTransFeaturesData GetUserDefinedColumnsWithOtherCols(string menuItemIds, FTransFeaturesData configData)
        {
            List<TransColumnPropertiesData> userColumns = new TransConfigJSONHelper(null).GetUserDefinedColumnsList(menuItemIds);
            if (configData.HeaderColsList == null)
            {
                configData.HeaderColsList = new List<TransColumnPropertiesData>();
            }
            List<TransColumnPropertiesData> addedColumns = new List<TransColumnPropertiesData>();
            foreach (TransColumnPropertiesData col in userColumns)
            {
                if (AddColumn(col, configData))
                {
                    addedColumns.Add(col);
                }
            }
            if (addedColumns.Count > 0)
            {
                configData.TransUserDefinedColumnsList = (configData.TransUserDefinedColumnsList ?? new TransColumnPropertiesData[0]).Concat(addedColumns).ToArray();
            }
            return configData;
        }

        /// <summary>
        /// Adds the column to the header (address H...) or to the body tab of its address; false when
        /// it has no address, no such tab, or the screen already has a column of its name.
        /// </summary>
        private static bool AddColumn(TransColumnPropertiesData col, FTransFeaturesData configData)
        {
            if (string.IsNullOrEmpty(col.Address))
            {
                return false;
            }
            if (col.Address.StartsWith("H"))
            {
                if (configData.HeaderColsList == null)
                {
                    configData.HeaderColsList = new List<TransColumnPropertiesData>();
                }
                if (!configData.HeaderColsList.Any(x => x.ColumnName.Equals(col.ColumnName)))
                {
                    configData.HeaderColsList.Add(col);
                    return true;
                }
            }
            else if (configData.BfdList != null)
            {
                BFD bfd = configData.BfdList.FirstOrDefault(x => x.address.Equals(col.Address));
                if (bfd.bodyColsList != null && !bfd.bodyColsList.Any(x => x.ColumnName.Equals(col.ColumnName)))
                {
                    bfd.bodyColsList.Add(col);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The buttons configured for the menu item, as button columns of the screen whose Tag
        /// tells FTransWinUserControl.ButtonProcess what a click runs: the report buttons
        /// (dbo.LandevelReportButton), the custom pending set-offs (TransConfigJSONHelper), the
        /// button actions (dbo.LandevelAssignButtonActionData, as the release assigns them, on the
        /// tab of the assignment or else of the action's properties, with the name
        /// LandevelButtonActionProcess finds their filling by) and the popup buttons
        /// (dbo.FusilAssignPopupBAData, as the popup button assignment writes them, with the
        /// button name their view is found by). Hidden ones (IsHide) are left out.
        /// </summary>
        public FTransFeaturesData AddConfiguredButtons(int menuItemId, FTransFeaturesData configData)
        {
            Action<SqlCommand> addMenuItemId = command => command.Parameters.Add("@MenuItemId", SqlDbType.Int).Value = menuItemId;
            DataTable dt = TransParameterQueryHelper.GetDataTable(" Select ReportId, dbo.MenuItemName(ReportId) as ReportName, TabName, Position, Width, Caption From dbo." + FTables.LandevelReportButton.ToString() + " Where MenuItemId = @MenuItemId and ISNULL(IsHide, 0) = 0", addMenuItemId);
            foreach (DataRow dr in Rows(dt))
            {
                LandevelReportButtonData data = new LandevelReportButtonData { ReportId = GetInt(dr["ReportId"]), ReportName = dr["ReportName"].ToString(), Caption = dr["Caption"].ToString() };
                AddColumn(ButtonColumn("ReportButton" + data.ReportId, data.Caption, dr, data), configData);
            }
            foreach (FusilCustomPendingsSetoffData data in new TransConfigJSONHelper(null).GetCustomPendingSetoffButtons(menuItemId) ?? new FusilCustomPendingsSetoffData[0])
            {
                AddColumn(ButtonColumn(data.ButtonName, data.ButtonName, data.TabName, 0, 0, data), configData);
            }
            dt = TransParameterQueryHelper.GetDataTable(" Select a.ButtonActionName, ISNULL(NULLIF(a.TabName, ''), p.TabName) as TabName, a.Position, a.Width From dbo." + FTables.LandevelAssignButtonActionData.ToString() + " a join dbo." + FTables.LandevelButtonActionProperties.ToString() + " p on p.ButtonActionName = a.ButtonActionName Where a.MenuItemId = @MenuItemId and a.ButtonActionName <> ''", addMenuItemId);
            foreach (DataRow dr in Rows(dt))
            {
                LandevelCustomFillingData data = new LandevelCustomFillingData { ButtonName = dr["ButtonActionName"].ToString(), TabName = dr["TabName"].ToString() };
                AddColumn(ButtonColumn(data.ButtonName, data.ButtonName, dr, data), configData);
            }
            dt = TransParameterQueryHelper.GetDataTable(" Select ButtonName, TabName, Position, Width, Caption From dbo." + FTables.LandevelAssignPopupBAData.ToString() + " Where MenuItemId = @MenuItemId and ISNULL(IsHide, 0) = 0", addMenuItemId);
            foreach (DataRow dr in Rows(dt))
            {
                LandevelPopupButtonWithViewData data = new LandevelPopupButtonWithViewData { ButtonName = dr["ButtonName"].ToString() };
                AddColumn(ButtonColumn(data.ButtonName, dr["Caption"].ToString(), dr, data), configData);
            }
            return configData;
        }

        private static TransColumnPropertiesData ButtonColumn(string name, string caption, DataRow dr, object tag)
        {
            return ButtonColumn(name, caption, dr["TabName"].ToString(), GetInt(dr["Position"]), GetInt(dr["Width"]), tag);
        }

        private static TransColumnPropertiesData ButtonColumn(string name, string caption, string tabName, int position, int width, object tag)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = System.Text.RegularExpressions.Regex.Replace(name ?? string.Empty, @"\W", string.Empty),
                Caption = caption,
                DataType = FDataTypes.Button.ToString(),
                Address = tabName,
                Position = position,
                Width = width,
                Tag = tag
            };
        }

        private static int GetInt(object value)
        {
            int result;
            return value != null && int.TryParse(value.ToString(), out result) ? result : 0;
        }

        /// <summary>
        /// Loads the postings assigned to the given menu items (comma-separated ids) on their main
        /// screen (OtherTabId 0): financial, inventory and pending postings and the postings to
        /// other tables, each into the functionality entry of its tab.
        /// </summary>
        public FTransFeaturesData AssignTablePostings(string menuItemIds, FTransFeaturesData configData)
        {
            List<long> idList = new List<long>();
            foreach (string x in (menuItemIds ?? string.Empty).Split(','))
            {
                long id;
                if (long.TryParse(x.Trim(), out id))
                {
                    idList.Add(id);
                }
            }
            if (idList.Count == 0)
            {
                return configData;
            }
            // One parameter per menu item id: "@Id0,@Id1,..." in the In list.
            string ids = string.Join(",", idList.Select((x, i) => "@Id" + i.ToString()));
            Action<SqlCommand> addIds = command =>
            {
                for (int i = 0; i < idList.Count; i++)
                {
                    command.Parameters.Add("@Id" + i.ToString(), SqlDbType.BigInt).Value = idList[i];
                }
            };
            if (configData.screenFunctionalityList == null)
            {
                configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            UserTransHelper uth = new UserTransHelper();

            DataTable dt = TransParameterQueryHelper.GetDataTable(" Select TabName, GenerationData From dbo." + FTables.LandevelCustomFinancialPostings.ToString() + " Where OtherTabId = 0 and MenuItemId In (" + ids + ")", addIds);
            foreach (DataRow dr in Rows(dt))
            {
                GetFunctionality(dr, configData)._screenLevelLedgerList.Add(uth.GetCustomFiancialGenerationData(dr, new FTransLedgerData(0)));
            }
            dt = TransParameterQueryHelper.GetDataTable(" Select TabName, GenerationData From dbo." + FTables.LandevelCustomInventoryPostings.ToString() + " Where OtherTabId = 0 and MenuItemId In (" + ids + ")", addIds);
            foreach (DataRow dr in Rows(dt))
            {
                GetFunctionality(dr, configData)._screenLevelStockLedgerList.Add(uth.GetCustomInventoryGenerationData(dr, new FTransStockLedgerData(0)));
            }
            dt = TransParameterQueryHelper.GetDataTable(" Select TabName, PendingTypeId, GenerationData From dbo." + FTables.LandevelCustomPendingGeneration.ToString() + " Where MenuItemId In (" + ids + ")", addIds);
            foreach (DataRow dr in Rows(dt))
            {
                TransPendingsData pData = uth.GetCustomPendingGenerationData(dr, new TransPendingsData(0));
                if (pData.PendingType == 0)
                {
                    pData.PendingType = Convert.ToInt32(dr["PendingTypeId"]);
                }
                GetFunctionality(dr, configData)._screenLevelPendingsList.Add(pData);
            }
            dt = TransParameterQueryHelper.GetDataTable(" Select TabName, TableName, GenerationData From dbo." + FTables.LandevelAssignTablePostings.ToString() + " Where OtherTabId = 0 and MenuItemId In (" + ids + ")", addIds);
            foreach (DataRow dr in Rows(dt))
            {
                FOtherTablesPostingsData tpData = new FOtherTablesPostingsData() { TableName = dr["TableName"].ToString(), TableColumnsList = new List<FOtherTablesColsList>() };
                GetFunctionality(dr, configData)._screenLevelOtherTablesPostingsList.Add(uth.GetOtherTablesPostingsData(dr, tpData));
            }
            return configData;
        }

        private static IEnumerable<DataRow> Rows(DataTable dt)
        {
            return dt != null ? dt.Rows.Cast<DataRow>() : Enumerable.Empty<DataRow>();
        }

        /// <summary>
        /// The functionality entry of the row's tab; one is added when the screen has none yet. The
        /// entry's lists are shared with the copy in the list, so adding to them changes the screen.
        /// </summary>
        private static ScreenLevelFunctionalityData GetFunctionality(DataRow dr, FTransFeaturesData configData)
        {
            string tabName = dr["TabName"].ToString();
            int index = configData.screenFunctionalityList.FindIndex(x => tabName.Equals(x.address));
            if (index < 0)
            {
                configData.screenFunctionalityList.Add(new ScreenLevelFunctionalityData(null) { address = tabName });
                index = configData.screenFunctionalityList.Count - 1;
            }
            ScreenLevelFunctionalityData sfd = configData.screenFunctionalityList[index];
            if (sfd._screenLevelOtherTablesPostingsList == null || sfd._screenLevelLedgerList == null || sfd._screenLevelPendingsList == null || sfd._screenLevelStockLedgerList == null)
            {
                ScreenLevelFunctionalityData lists = new ScreenLevelFunctionalityData(null);
                sfd._screenLevelLedgerList = sfd._screenLevelLedgerList ?? lists._screenLevelLedgerList;
                sfd._screenLevelPendingsList = sfd._screenLevelPendingsList ?? lists._screenLevelPendingsList;
                sfd._screenLevelStockLedgerList = sfd._screenLevelStockLedgerList ?? lists._screenLevelStockLedgerList;
                sfd._screenLevelOtherTablesPostingsList = sfd._screenLevelOtherTablesPostingsList ?? lists._screenLevelOtherTablesPostingsList;
                configData.screenFunctionalityList[index] = sfd;
            }
            return sfd;
        }

        /// <summary>
        /// The configuration document of the first row of the result (a JSON array of rows with
        /// ConfigurationValues); with onlyApplyAll, of the first row saved with ApplyAll = 1.
        /// </summary>
        private static JObject GetConfigurationObject(string response, bool onlyApplyAll)
        {
            if (string.IsNullOrEmpty(response))
            {
                return null;
            }
            JSONHelper jsonHelper = new JSONHelper();
            foreach (JToken row in JArray.Parse(response))
            {
                JToken value = row.Type == JTokenType.Object ? row["ConfigurationValues"] : null;
                if (value == null || string.IsNullOrEmpty(value.ToString()))
                {
                    continue;
                }
                JObject configObj = jsonHelper.GetJObjectByString(value.ToString());
                if (configObj == null)
                {
                    continue;
                }
                if (!onlyApplyAll || GetInt(configObj.SelectToken("TransactionConfiguration.ApplyAll")) == 1)
                {
                    return configObj;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies one saved configuration document, with the sections the configuration screen
        /// writes: TransactionConfiguration, HeaderColumnProperties, BodyColumnProperties,
        /// PropertiesColumnProperties, BodyHeaderColumnProperties and FormulaColumnProperties.
        /// </summary>
        private static FTransFeaturesData ApplyConfigurationObject(JObject configObj, FTransFeaturesData configData)
        {
            TransConfigJSONHelper jsonHelper = new TransConfigJSONHelper(null);
            JToken transConfig = configObj["TransactionConfiguration"];
            if (transConfig != null && transConfig.Type == JTokenType.Object)
            {
                configData.SendSMS = GetInt(transConfig["SendSMS"]) == 1;
                configData.SendEmail = GetInt(transConfig["SendEmail"]) == 1;
                configData.DPSMWPIS = GetInt(transConfig["DPSMWPIS"]) == 1;
                configData.ValidateRowAddPanel = GetInt(transConfig["ValidateRowAddPanel"]) == 1;
                configData.ApplyAll = GetInt(transConfig["ApplyAll"]);
                if (GetDouble(transConfig["WindowHeight"]) > 0)
                {
                    configData.WindowHeight = GetDouble(transConfig["WindowHeight"]);
                }
                if (GetDouble(transConfig["WindowWidth"]) > 0)
                {
                    configData.WindowWidth = GetDouble(transConfig["WindowWidth"]);
                }
                if (GetInt(transConfig["HeaderLabelWidth"]) > 0)
                {
                    configData.HeaderLabelWidth = GetInt(transConfig["HeaderLabelWidth"]);
                }
            }
            JToken headerCols = configObj.SelectToken("HeaderColumnProperties.HeaderList");
            if (headerCols != null && configData.HeaderColsList != null)
            {
                // The matched columns are changed in place.
                jsonHelper.GetConfigColsList(headerCols, configData.HeaderColsList);
            }
            JToken bodyCols = configObj.SelectToken("BodyColumnProperties.BodyList");
            if (bodyCols != null && configData.BfdList != null)
            {
                foreach (BFD bfd in configData.BfdList)
                {
                    if (bfd.bodyColsList != null)
                    {
                        jsonHelper.GetConfigColsList(bodyCols, bfd.bodyColsList);
                    }
                }
            }
            JToken properties = configObj.SelectToken("PropertiesColumnProperties.PropertiesList");
            if (properties != null)
            {
                configData.PropetiesList = jsonHelper.GetConfigPropertiesData(properties);
                configData = jsonHelper.AssignPropetyValuesToScreens(configData);
            }
            JToken bodyHeader = configObj.SelectToken("BodyHeaderColumnProperties.BodyHeaderList");
            if (bodyHeader != null)
            {
                configData = jsonHelper.GetBodyPropertiesData(bodyHeader, configData);
            }
            JToken formula = configObj.SelectToken("FormulaColumnProperties.Formula");
            if (formula != null && formula.Type == JTokenType.Array)
            {
                configData.FormulaDataXEle = formula;
                configData = jsonHelper.GetFormulaColsList(formula, configData);
            }
            return configData;
        }

        private static int GetInt(JToken token)
        {
            int value;
            return token != null && int.TryParse(token.ToString(), out value) ? value : 0;
        }

        private static double GetDouble(JToken token)
        {
            double value;
            return token != null && double.TryParse(token.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
