/*
 * Overlays saved screen configuration onto an FMstFeaturesData model for one menu item, user role
 * and category. The ApplyConfiguration overloads first load user-defined columns, then
 * GetMstConfigurationValues reads the stored JSON and splits it into Header, Body and Properties
 * sections. GetConfigColsList applies per-column settings such as position, caption, visibility,
 * defaults and styling. GetConfigPropertiesData and AssingGBHidden apply tab and group-box names,
 * captions and hidden flags to the HFD and BFD lists. Errors on this path are shown in a message
 * box rather than thrown, and ApplyBaseMastersConfigurationForH0 separately copies a base master's
 * H0 header layout onto Head-tab body columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
namespace ZenviRex.Helpers
{
    using TellaDex.Helpers;
    using CalveRel.Constants;
    using BelveLin.Helpers;
    using CalroVio.Enums;
    using ZenviRex.Controls;
    using ZenviRex.MastersData;
    using ZenviRex.Views;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Data;
    using System.Windows.Controls;
    /// <summary>
    /// Holds no fields; every method creates the helpers it needs, so a default instance is enough.
    /// </summary>
    public struct FMstApplyScreenConfigHelper
    {
        /// <summary>
        /// Apply Master Configuration Data
        /// </summary>
        /// <param name="menuItemId"></param>
        /// <param name="userRoleId"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public FMstFeaturesData ApplyConfiguration(int menuItemId, long userRoleId, FMstFeaturesData configData)
        {
            // Uses category 0 and no context menu; the result is whatever the five-argument
            // overload returns.
            configData = this.ApplyConfiguration(menuItemId, userRoleId, configData, 0, null);
            return configData;
        }

        public FMstFeaturesData ApplyConfiguration(int menuItemId, long userRoleId, FMstFeaturesData configData, IFContextMenu fContextMenu)
        {
            // Same as above but passes the context menu through to the user-defined column loading
            // step.
            configData = this.ApplyConfiguration(menuItemId, userRoleId, configData, 0, fContextMenu);
            return configData;
        }

        /// <summary>
        /// The first argument serves both for loading user-defined columns and as the MenuItemId
        /// filter of the configuration query.
        /// </summary>
        public FMstFeaturesData ApplyConfiguration(int mstTypeId, long userRoleId, FMstFeaturesData configData, int category, IFContextMenu fContextMenu)
        {
            try
            {
                FIMstPropetiesHelper fmProperties = new FIMstPropetiesHelper();
                // This step runs first because the next one only updates column entries already
                // present in configData's lists, matched by column name and tab.
                configData = fmProperties.GetUserDefinedMstColumns(mstTypeId, configData, fContextMenu);
                configData = this.GetMstConfigurationValues(mstTypeId, userRoleId, configData, category);
            }
            catch(Exception ex)
            {
                // Only the message is shown; configData keeps whatever the earlier assignment
                // produced, so a failure in the second step still returns the first step's result.
                MessageBox.Show(ex.Message);
            }
            return configData;
        }

        /// <summary>
        /// Check Master Configuration values
        /// </summary>
        /// <param name="menuitemId"></param>
        /// <param name="userRoleId"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public FMstFeaturesData GetMstConfigurationValues(int menuitemId, long userRoleId, FMstFeaturesData configData, int category)
        {
            try
            {
                // The ids and category are placed into the query text as numbers, and the
                // overloads above always select category 0.
                string sqlCommand = " Select ConfigurationValues From dbo." + FTables.FMstConfiguration + " Where MenuItemId In (" + menuitemId + ")  And UserRoleId In (" + userRoleId + ") and Category = " + category;
                DBHelper dbHelper = new DBHelper();
                // The response is read as a JSON array of row objects, each carrying a
                // ConfigurationValues property whose value is itself JSON text.
                string response = dbHelper.GetJSONResult(sqlCommand);
                if (!string.IsNullOrEmpty(response))
                {
                    // The raw text is stored before parsing, so it is kept even if parsing or a
                    // later section fails.
                    configData.configJSONFormat = response;

                    var resJArr1 = JArray.Parse(response);
                    foreach (var menuItemObj in resJArr1)
                    {
                        //...loop for properties of MenuItemObj
                        foreach (var rprop in ((JObject)menuItemObj).Properties())
                        {
                            JProperty rp = (JProperty)rprop;
                            //...store into model
                            if (rp.Name.Equals("ConfigurationValues"))
                            {
                                JSONHelper jsonHelper = new JSONHelper();
                                // The property value is a string, so it is parsed a second time
                                // into an object.
                                JObject jObj = jsonHelper.GetJObjectByString(rp.Value.ToString());

                                var masterConfiguration = jObj["MasterConfiguration"];

                                // Header, Body and Properties must each be present: the indexer
                                // gives null for a missing key, reading Type on it throws, and the
                                // catch below stops processing the remaining rows.
                                if (jObj["Header"].Type == JTokenType.Object)
                                {
                                    JToken headerCols = jObj.SelectToken("Header.HeaderData");
                                    if (headerCols != null)
                                    {
                                        this.GetConfigColsList(headerCols, configData.HeaderColsList);
                                    }
                                }

                                if (jObj["Body"].Type == JTokenType.Object)
                                {
                                    JToken tabCols = jObj.SelectToken("Body.BodyData");
                                    if (tabCols != null)
                                    {
                                        // Body columns from every tab whose address starts with
                                        // "B" are merged, e.g. B1 and B2 together; matching later
                                        // also checks TabName, so equal column names on different
                                        // tabs stay apart.
                                        List<FMstColumnPropertiesData> body = configData.BfdList.Where(y => y.address.StartsWith("B")).SelectMany(x => x.bodyColsList).ToList();

                                        this.GetConfigColsList(tabCols, body);
                                    }
                                }

                                if (jObj["Properties"].Type == JTokenType.Object)
                                {
                                    JToken propertiesData = jObj.SelectToken("Properties.PropertiesData");
                                    if (propertiesData != null)
                                    {
                                        var propList = this.GetConfigPropertiesData(propertiesData);
                                        // Properties entries change tab-level data in HfdList and
                                        // BfdList, not individual columns.
                                        configData = this.AssingGBHidden(configData, propList);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown, and changes already made by earlier rows or
                // sections remain in the returned data.
                MessageBox.Show(ex.ToString());
                return configData;
            }
            return configData;
        }

        /// <summary>
        /// Applies each property entry to the header and body tab entries whose address equals the
        /// entry's Address, which comes from the JSON TabName key.
        /// </summary>
        private FMstFeaturesData AssingGBHidden(FMstFeaturesData configData, List<FMstColumnPropertiesData> propList)
        {
            if (propList != null && propList.Count > 0)
            {
                if (configData.HfdList.Count > 0)
                {
                    for (int i = 0; i < configData.HfdList.Count; i++)
                    {
                        // If several entries share an address, only the first one is applied.
                        var prop = propList.Where(x => x.Address.Equals(configData.HfdList[i].address)).ToList();
                        if (prop.Count > 0)
                        {
                            MstHFD hfd = configData.HfdList[i];

                            // A tab item name takes priority over a group-box name; when both are
                            // empty the existing name is left unchanged.
                            if (!string.IsNullOrEmpty(prop[0].TabItemName))
                            {
                                hfd.TabItemName = prop[0].TabItemName;
                            }
                            else if (!string.IsNullOrEmpty(prop[0].GBName))
                            {
                                hfd.TabItemName = prop[0].GBName;
                            }
                            // A null caption becomes an empty string, so a matched tab's caption
                            // is always overwritten.
                            if (prop[0].Caption == null)
                            {
                                hfd.TabCaption = string.Empty;
                            }
                            else
                            {
                                hfd.TabCaption = prop[0].Caption;
                            }
                            hfd.IsHidden = prop[0].IsHidden;
                            hfd.IsRowModified = prop[0].IsRowModified;

                            // The updated entry is stored back at the same index.
                            configData.HfdList[i] = hfd;
                        }
                    }
                }
                if (configData.BfdList.Count > 0)
                {
                    for (int i = 0; i < configData.BfdList.Count; i++)
                    {
                        // Same matching and rules as the header loop, applied to the body tab
                        // entries.
                        var prop = propList.Where(x => x.Address.Equals(configData.BfdList[i].address)).ToList();
                        if (prop.Count > 0)
                        {
                            MstBFD bfd = configData.BfdList[i];

                            if (!string.IsNullOrEmpty(prop[0].TabItemName))
                            {
                                bfd.TabName = prop[0].TabItemName;
                            }
                            else if (!string.IsNullOrEmpty(prop[0].GBName))
                            {
                                bfd.TabName = prop[0].GBName;
                            }
                            if (prop[0].Caption == null)
                            {
                                bfd.TabCaption = string.Empty;
                            }
                            else
                            {
                                bfd.TabCaption = prop[0].Caption;
                            }
                            bfd.IsHidden = prop[0].IsHidden;
                            bfd.IsRowModified = prop[0].IsRowModified;
                            // The updated entry is stored back at the same index.
                            configData.BfdList[i] = bfd;
                        }
                    }
                }
            }
            return configData;
        }

        /// <summary>
        /// Get Properties Data
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public List<FMstColumnPropertiesData> GetConfigPropertiesData(JToken jsonData)
        {
            List<FMstColumnPropertiesData> colsList = new List<FMstColumnPropertiesData>();
            // Every child must be a JSON object, since the foreach casts each one to JObject.
            foreach (JObject property in jsonData.Children())
            {
                FMstColumnPropertiesData prop = new FMstColumnPropertiesData();
                if (property["TabName"] != null)
                {
                    // TabName is stored as Address because AssingGBHidden matches entries to tabs
                    // by that value.
                    prop.Address = (string)property["TabName"];
                }
                if (property["GBName"] != null)
                {
                    prop.GBName = (string)property["GBName"];
                }
                if (property["Caption"] != null)
                {
                    prop.Caption = (string)property["Caption"];
                }
                if (property["IsHidden"] != null)
                {
                    // When present, IsHidden must convert to a boolean, otherwise the cast throws
                    // to the caller's catch.
                    prop.IsHidden = (bool)property["IsHidden"];
                }
                // Always set, so every matched tab is marked modified when AssingGBHidden copies
                // this flag.
                prop.IsRowModified = true;
                colsList.Add(prop);
            }
            return colsList;
        }

        /// <summary>
        /// Get Config Columns List
        /// </summary>
        /// <param name="jsonData"></param>
        /// <param name="columnsList"></param>
        /// <returns></returns>
        public List<FMstColumnPropertiesData> GetConfigColsList(JToken jsonData, List<FMstColumnPropertiesData> columnsList)
        {
            GetMstListHelper getMstList = new GetMstListHelper();
            List<FMstColumnPropertiesData> cols = new List<FMstColumnPropertiesData>();
            // Each JSON entry is matched to one existing column by ColumnName and TabName; entries
            // with no match are skipped.
            foreach (JObject prop in jsonData.Children())
            {
                List<FMstColumnPropertiesData> propList = columnsList.Where(x => x.ColumnName.Equals((string)prop["ColumnName"])
                                            && x.Address.Equals((string)prop["TabName"])).ToList();
                if (propList != null && propList.Count() > 0)
                {
                    FMstColumnPropertiesData columnProp = propList[0];

                    // Position, IsReadOnly, IsRequired and IsHidden are read without null checks,
                    // so every entry must carry them; the later keys are optional.
                    columnProp.Position = (int)prop["Position"];
                    // An empty or missing caption leaves the column's current caption in place.
                    if (!string.IsNullOrEmpty((string)prop["Caption"]))
                    {
                        columnProp.Caption = (string)prop["Caption"];
                    }
                    else
                    {
                        columnProp.Caption = propList[0].Caption;
                    }
                    columnProp.IsReadOnly = (bool)prop["IsReadOnly"];
                    columnProp.IsRequired = (bool)prop["IsRequired"];
                    columnProp.IsHidden = (bool)prop["IsHidden"];
                    if (prop["Height"] != null)
                    {
                        columnProp.Height = (double)(double)prop["Height"];
                    }
                    if (prop["ShowInReport"] != null)
                    {
                        columnProp.ShowInReport = (bool)prop["ShowInReport"];
                    }
                    if (prop["Width"] != null)
                    {
                        columnProp.Width = ((double)prop["Width"]);
                    }
                    if (prop["GroupValue"] != null)
                    {
                        columnProp.GroupValue = (string)prop["GroupValue"];
                        string defaultOptions = (string)prop["GroupValue"];
                        if (!string.IsNullOrEmpty(defaultOptions))
                        {
                            // A value such as "3,7" adds two selected entries with ids 3 and 7,
                            // each named by a lookup; every item must parse as a long.
                            string[] listDefaultOptions = defaultOptions.Split(',');
                            if (listDefaultOptions != null && listDefaultOptions.Count() > 0)
                            {
                                foreach (var item in listDefaultOptions)
                                {
                                    ReportSelectionCommonMstData reportSelData = new ReportSelectionCommonMstData();
                                    reportSelData.Id = Convert.ToInt64(item);
                                    reportSelData.Name = getMstList.GetMstNameById(item);
                                    reportSelData.Selected = true;
                                    // New entries are appended to the existing list.
                                    columnProp.DefaultGroupValuesList.Add(reportSelData);
                                }
                            }
                        }
                    }
                    if (prop["DefaultValue"] != null)
                    {
                        if (!string.IsNullOrEmpty((string)prop["DefaultValue"]))
                        {
                            // The type group is the one this entry sets (its MstTypeGroup key is
                            // applied below), else the column's current one.
                            long typeGroupId = prop["MstTypeGroup"] != null ? (long)(int)prop["MstTypeGroup"] : columnProp.MstTypeGroup.Id;
                            // Example: MstTypeGroup 5 with DefaultValue "12" sets id 12 and looks
                            // up its name; with no type group the raw text becomes the name.
                            if (typeGroupId > 0)
                            {
                                long commynId = 0;
                                // TryParse leaves the id at 0 for non-numeric text, so a value
                                // like "abc" under a type group changes nothing.
                                long.TryParse(prop["DefaultValue"].ToString(), out commynId);
                                if (commynId > 0)
                                {
                                    columnProp.CommonMst.Id = commynId;
                                    columnProp.CommonMst.Name = this.DefaultValueByType(columnProp.CommonMst.Id, Convert.ToInt32(typeGroupId));
                                }
                            }
                            else
                            {
                                columnProp.CommonMst.Name = (string)prop["DefaultValue"];
                            }
                        }
                    }
                    if (prop["MstTypeGroup"] != null)
                    {
                        // Applied after the default value block, and the type name is fetched by
                        // id.
                        columnProp.MstTypeGroup.Id = (long)(int)prop["MstTypeGroup"];
                        columnProp.MstTypeGroup.Name = getMstList.GetTypeName(columnProp.MstTypeGroup.Id);
                    }

                    if (prop["ButtonId"] != null)
                    {
                        columnProp.Button.Id = (long)prop["ButtonId"];
                        // The button takes the column name as its display name.
                        columnProp.Button.Name = columnProp.ColumnName;
                    }
                    // Style strings only override when non-empty, so missing keys keep the current
                    // styling.
                    if (!string.IsNullOrEmpty((string)prop["Foreground"]))
                    {
                        columnProp.Foreground = (string)prop["Foreground"];
                    }
                    if (!string.IsNullOrEmpty((string)prop["Background"]))
                    {
                        columnProp.Background = (string)prop["Background"];
                    }
                    if (!string.IsNullOrEmpty((string)prop["FontFamily"]))
                    {
                        columnProp.FontFamily = (string)prop["FontFamily"];
                    }
                    if (!string.IsNullOrEmpty((string)prop["FontWeight"]))
                    {
                        columnProp.FontWeight = (string)prop["FontWeight"];
                    }
                    if (prop["FontSize"] != null)
                    {
                        columnProp.FontSize = (int)prop["FontSize"];
                    }
                    if (prop["Unload"] != null)
                    {
                        columnProp.Unload = (bool)prop["Unload"];
                    }
                    if (prop["DuplicateValidation"] != null)
                    {
                        columnProp.DuplicateValidation = (bool)prop["DuplicateValidation"];
                    }
                    // Marks each matched column as changed.
                    columnProp.IsRowModified = true;
                    cols.Add(columnProp);
                }
            }
            // Returns only the columns that matched and were updated.
            return cols;
        }

        //...DefaultValueByType
        private string DefaultValueByType(long mstId, int typeId)
        {
            GetMstListHelper getMstList = new GetMstListHelper();
            // The name is looked up by the master id alone, passed as a string.
            return getMstList.GetMstNameById(mstId.ToString());

        }
        /// <summary>
        /// Apply Base Master Configuration For Property H0
        /// </summary>
        /// <param name="configData"></param>
        /// <param name="BaseMstConfigData"></param>
        public void ApplyBaseMastersConfigurationForH0(FMstFeaturesData configData, FMstFeaturesData BaseMstConfigData)
        {
            // Takes the Head tab's body column entries whose address equals the Head tab name.
            var bodyPropList = new FIMstDevExpHelper().GetBFD(FTabs.Head.ToString(), configData).bodyColsList.Where(x => x.Address.Equals(FTabs.Head.ToString())).ToList();
            // Base configuration columns are picked from its header list by the fixed address
            // "H0".
            var baseH0PropList = BaseMstConfigData.HeaderColsList.Where(x => x.Address.Equals("H0")).ToList();

            for (int j = 0; j < baseH0PropList.Count; j++)
            {
                for (int k = 0; k < bodyPropList.Count; k++)
                {
                    // Nested loops compare every pair, so when several base entries share a column
                    // name the last one's values win.
                    if (bodyPropList[k].ColumnName == baseH0PropList[j].ColumnName)
                    {
                        bodyPropList[k].Caption = baseH0PropList[j].Caption;
                        bodyPropList[k].IsHidden = baseH0PropList[j].IsHidden;
                        bodyPropList[k].ShowInReport = baseH0PropList[j].ShowInReport;
                        bodyPropList[k].Position = baseH0PropList[j].Position;
                        bodyPropList[k].Width = baseH0PropList[j].Width;
                    }
                }
            }
        }

    }
}
