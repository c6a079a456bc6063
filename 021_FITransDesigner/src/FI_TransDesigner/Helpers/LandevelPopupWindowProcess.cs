/*
 * Opens a popup design for a button action and fills it with data. When a column's Tag holds
 * button action data with a positive id, a new design control is created and the stored JSON
 * design is read from the database into header columns and per-tab body definitions. That design
 * is handed to the control, and then each configured filling source (a stored procedure or a query
 * template) is run, with any rows pushed into the named tab. Query templates get their @@#name@@#
 * placeholders replaced by values looked up first in the main header data, then in the popup's own
 * header data. The control created for the popup is kept in a field because the filling step needs
 * it after the design is applied.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace FI_TransDesigner.Helpers
{
    public class LandevelPopupWindowProcess : IDisposable
    {
        LandevelBaseTrans _baseTrans;
        /// <summary>
        /// The popup control created in ShowPopupWindow. FillingQueryProcess binds each
        /// LandevelButtonActionProcess to it, so it must be set before filling runs.
        /// </summary>
        LandevelBaseTrans _windowbaseTrans;
        /// <summary>
        /// Holds the configuration from the last design call whose action id was positive.
        /// </summary>
        FTransFeaturesData _mainConfigData;
        public LandevelPopupWindowProcess(LandevelBaseTrans baseTrans)
        {
            _baseTrans = baseTrans;
        }

        public void Dispose()
        {

        }
        /// <summary>
        /// Loads the filling sources for one button action by joining the choose-events table to
        /// LandevelButtonFillingQuery on FillingQueryId, filtered by ButtonActionId. Each result
        /// row becomes a new action-data object carrying the button name, tab name and action id
        /// copied from fData, plus that row's filling tab, query and SP name. A null or empty
        /// result yields an empty list, never null.
        /// </summary>
        private List<LandevelPopButtonActionData> GetCustomFillingData(LandevelPopButtonActionData fData, int menuItemId)
        {
            List<LandevelPopButtonActionData> updateActionList = new List<LandevelPopButtonActionData>();
            string custquery = "select b.FillingQueryId as FillingQueryId, c.Query as FillingQuery," +
                "c.SPName as SPName, b.FillingTabName as FillingTabName from dbo." +
            FTables.FTransComponentOnInGridChooseEvents.ToString() + " b join dbo.LandevelButtonFillingQuery c on b.FillingQueryId = c.FillingQueryId " +
                " where b.ButtonActionId = " + fData.ButtonActionId.ToString();
            DataTable custfillingDatad = new GetDataBaseResultHelper().GetDataTableByQuery(custquery);
            if (custfillingDatad != null && custfillingDatad.Rows.Count > 0)
            {
                for (int i = 0; i < custfillingDatad.Rows.Count; i++)
                {
                    LandevelPopButtonActionData di = new LandevelPopButtonActionData();
                    di.ButtonName = fData.ButtonName;
                    di.TabName = fData.TabName;
                    // A missing column leaves the matching property at its default rather than
                    // throwing.
                    if (custfillingDatad.Columns.Contains("FillingTabName"))
                    {
                        di.FillingTabName = custfillingDatad.Rows[i]["FillingTabName"].ToString();
                    }
                    if (custfillingDatad.Columns.Contains("FillingQuery"))
                    {
                        di.FillingQuery = custfillingDatad.Rows[i]["FillingQuery"].ToString();
                    }
                    if (custfillingDatad.Columns.Contains("SPName"))
                    {
                        di.SPName = custfillingDatad.Rows[i]["SPName"].ToString();
                    }
                    di.ButtonActionId = fData.ButtonActionId;
                    updateActionList.Add(di);
                }
            }
            return updateActionList;

        }
        /// <summary>
        /// Entry point for a popup button column. A Tag of another type makes the cast throw
        /// InvalidCastException, and a null Tag leads to a NullReferenceException on the id check.
        /// An id of zero or below does nothing.
        /// </summary>
        internal void LandevelPopupButtonActionDesignProcess(TransColumnPropertiesData columnData,
            FTransFeaturesData configData, int menuItemId)
        {
            LandevelPopButtonActionData fData = (LandevelPopButtonActionData)columnData.Tag;
            if (fData.ButtonActionId > 0)
            {
                _mainConfigData = configData;
                ShowPopupWindow(fData, menuItemId, configData._headerData);
            }
        }
        /// <summary>
        /// Order matters: the design is built with the new control as the owner of its context menu
        /// items, then applied to the control, and only then are the filling sources run against
        /// it.
        /// </summary>
        private void ShowPopupWindow(LandevelPopButtonActionData fcData, int menuItemId, FTransDynamicData mainHeaderData)
        {
            LandevelButtonActionDesignUC fcUC = new LandevelButtonActionDesignUC();
            _windowbaseTrans = fcUC;
            FTransFeaturesData btnconfigData = GetButtonActionDesign(fcData, fcUC);
            fcUC.GetPopupDesignProcess(btnconfigData);
            FillingQueryProcess(fcData, btnconfigData, menuItemId, mainHeaderData);
        }

        /// <summary>
        /// For each filling source, a stored procedure name takes precedence over a query when both
        /// are set. Sources with neither are skipped, and results that are null or have no rows
        /// fill nothing.
        /// </summary>
        private void FillingQueryProcess(LandevelPopButtonActionData fcData,
            FTransFeaturesData btnconfigData, int menuItemId, FTransDynamicData mainHeaderData)
        {
            List<LandevelPopButtonActionData> customFillingList = GetCustomFillingData(fcData, menuItemId);
            if (customFillingList != null && customFillingList.Count > 0)
            {
                for (int i = 0; i < customFillingList.Count; i++)
                {
                    if (!string.IsNullOrEmpty(customFillingList[i].SPName) ||
                            !string.IsNullOrEmpty(customFillingList[i].FillingQuery))
                    {
                        DataTable custfillingData = new DataTable();
                        if (!string.IsNullOrEmpty(customFillingList[i].SPName))
                        {
                            LandevelTransProcess ftransProcess = new LandevelTransProcess();
                            custfillingData = ftransProcess.GetResultBySP(customFillingList[i].SPName, mainHeaderData);
                        }
                        else if (!string.IsNullOrEmpty(customFillingList[i].FillingQuery))
                        {
                            String filquery = customFillingList[i].FillingQuery;
                            // Splitting on the marker alternates plain SQL text with placeholder
                            // names. For example, "select * from T where Id = @@#CustId@@#" gives
                            // "select * from T where Id = ", "CustId" and "".
                            string[] tempList = Regex.Split(filquery, "@@#");
                            if (tempList != null && tempList.Count() > 0)
                            {
                                foreach (string tempStr in tempList)
                                {
                                    // Only pieces that still appear wrapped in markers in the
                                    // current query text are treated as names, which rules out the
                                    // plain SQL pieces. Because filquery is rewritten in the loop,
                                    // a name already replaced is not matched again.
                                    if (filquery.Contains("@@#" + tempStr + "@@#"))
                                    {
                                        string strValue = string.Empty;
                                        // The main window's header is searched first. The popup's
                                        // own header is a fallback for names the main header
                                        // lacks.
                                        FTransValuesData fImHData = mainHeaderData.GetValue(tempStr);
                                        if (fImHData == null)
                                        {
                                            fImHData = btnconfigData._headerData.GetValue(tempStr);
                                        }
                                        if (fImHData != null && fImHData.TValue != null)
                                        {
                                            // The value is converted according to its data type,
                                            // and single quotes are doubled so it can sit inside a
                                            // quoted SQL string literal.
                                            strValue = new FV2DesignerHelper().GetValueForFilling(fImHData.DataType, fImHData.TValue).ToString().Replace("'", "''");
                                        }
                                        // When no value is found, or it converts to an empty
                                        // string, the placeholder stays in the query text as it
                                        // is. In the example, CustId with value 42 gives "select *
                                        // from T where Id = 42".
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            filquery = filquery.Replace("@@#" + tempStr + "@@#", strValue).Trim();
                                        }
                                    }

                                }
                            }
                            custfillingData = new GetDataBaseResultHelper().GetDataTableByQuery(filquery);
                        }

                        if (custfillingData != null && custfillingData.Rows.Count > 0)
                        {
                            // A new processor is made for each source, and each writes into the
                            // tab named by that source's FillingTabName.
                            LandevelButtonActionProcess buttonProcess = new LandevelButtonActionProcess(_windowbaseTrans);
                            buttonProcess.FillingOfGivenValues(customFillingList[i].FillingTabName, btnconfigData, custfillingData, string.Empty);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the Design JSON stored for the action id. The database returns an array of rows,
        /// and each row's Design string is parsed into an object with Header, BodyPro and Body
        /// sections. Header.HeaderData becomes the header columns. Body.BodyData columns are
        /// grouped by tab, with one body definition per distinct tab, and BodyPro supplies optional
        /// per-tab settings. With no JSON, an empty configuration with id 0 is returned.
        /// </summary>
        public FTransFeaturesData GetButtonActionDesign(LandevelPopButtonActionData fData, IFContextMenu icontextMenu)
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            string getJsonData = "select Design as Design from dbo.LandevelButtonActionDesign "
                    + " where ButtonActionId = " + fData.ButtonActionId.ToString();
            string strJSONData = new DBHelper().GetJSONResult(getJsonData);

            if (!string.IsNullOrEmpty(strJSONData))
            {
                foreach (JToken jsonToken in JArray.Parse(strJSONData))
                {
                    foreach (var j in ((JObject)jsonToken).Properties())
                    {
                        JProperty js = j;
                        if (js.Name.Equals("Design"))
                        {
                            // From The '"Design"' Obtain The Child Containers
                            JObject jSONObject = new JSONHelper().GetJObjectByString(js.Value.ToString());
                            // Header and Body are indexed without a null check, so a design
                            // lacking either key throws NullReferenceException. BodyPro alone is
                            // optional.
                            if (jSONObject["Header"].Type == JTokenType.Object)
                            {
                                JToken headerData = jSONObject.SelectToken("Header.HeaderData");
                                if (headerData != null)
                                {
                                    configData.HeaderColsList = GetConfigColsList(headerData);                                  
                                }
                            }
                            //Body Properties
                            List<LandevelButtonPopupBodyDesignPropertiesData> bodyPropertiesList = new List<LandevelButtonPopupBodyDesignPropertiesData>();
                            JToken bodyProperties = jSONObject["BodyPro"];
                            if (bodyProperties != null && bodyProperties.Type == JTokenType.Object)
                            {
                                JToken bodyData = jSONObject.SelectToken("BodyPro.BodyProperties");
                                if (bodyData != null)
                                {
                                    bodyPropertiesList = GetBodyPropertiesList(bodyData);
                                }
                            }
                            if (jSONObject["Body"].Type == JTokenType.Object)
                            {
                                JToken bodyData = jSONObject.SelectToken("Body.BodyData");
                                if (bodyData != null)
                                {
                                    List<TransColumnPropertiesData> bodyColsList = GetConfigColsList(bodyData);
                                    foreach (string bodyTabName in bodyColsList.Select(x => x.Address).Distinct().ToList())
                                    {
                                        BFD bfd = new BFD(0);
                                        // Body Properties 
                                        List<LandevelButtonPopupBodyDesignPropertiesData> bodyfilteredList = bodyPropertiesList.Where(x => x.TabName.Equals(bodyTabName)).ToList();
                                        if (bodyfilteredList != null && bodyfilteredList.Count() > 0)
                                        {
                                            bfd.RequiredFooter = bodyfilteredList[0].RequiredFooter;
                                            bfd.TabName = bodyfilteredList[0].TabItemName;
                                        }
                                        bfd.address = bodyTabName;
                                        // Each tab gets exactly one context menu item, Delete,
                                        // tied to that tab's address and owned by icontextMenu.
                                        CustomMenuItem new_cmi = new CustomMenuItem(icontextMenu, "Delete");
                                        new_cmi.address = bfd.address;
                                        bfd._menuItemsList = new CustomMenuItem[1];
                                        bfd._menuItemsList[0] = new_cmi;
                                        bfd.bodyColsList = bodyColsList.Where(x => x.Address.Equals(bodyTabName)).ToList();
                                        configData.BfdList.Add(bfd);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return configData;
        }

        /// <summary>
        /// Builds one properties entry per child object. Children that are not JSON objects make
        /// the foreach cast throw. A missing DonotRequiredDefaultRow or RequiredFooter makes the
        /// int conversion throw, while missing strings come back as null.
        /// </summary>
        public List<LandevelButtonPopupBodyDesignPropertiesData> GetBodyPropertiesList(JToken jsonData)
        {
            List<LandevelButtonPopupBodyDesignPropertiesData> bodyPropertiesList =
            new List<LandevelButtonPopupBodyDesignPropertiesData>();
            foreach (JObject jObj in jsonData.Children())
            {
                LandevelButtonPopupBodyDesignPropertiesData tcPropsDataBodyPro = new LandevelButtonPopupBodyDesignPropertiesData();
                tcPropsDataBodyPro.TabName = (string)jObj[nameof(tcPropsDataBodyPro.TabName)];
                tcPropsDataBodyPro.DonotRequiredDefaultRow = (int)jObj[nameof(tcPropsDataBodyPro.DonotRequiredDefaultRow)];
                tcPropsDataBodyPro.RequiredFooter = (int)jObj[nameof(tcPropsDataBodyPro.RequiredFooter)];
                tcPropsDataBodyPro.TabItemName = (string)jObj[nameof(tcPropsDataBodyPro.TabItemName)];
                bodyPropertiesList.Add(tcPropsDataBodyPro);
            }
            return bodyPropertiesList;
        }

        /// <summary>
        /// Builds one column definition per child object. Address comes from the JSON key TabName,
        /// which is the key later used to group body columns into tabs. Position, IsReadOnly and
        /// IsRequired must be present or the conversion throws. Height, Width and MstTypeGroup are
        /// optional.
        /// </summary>
        public List<TransColumnPropertiesData> GetConfigColsList(JToken jsonData)
        {
            List<TransColumnPropertiesData> colList = new List<TransColumnPropertiesData>();
            GetMstListHelper mTypeHelper = new GetMstListHelper();
            foreach (JObject jObj in jsonData.Children())
            {
                TransColumnPropertiesData tcProps = new TransColumnPropertiesData();
                tcProps.ColumnName = (string)jObj[nameof(tcProps.ColumnName)];
                tcProps.Address = (string)jObj["TabName"];
                tcProps.Position = (int)jObj[nameof(tcProps.Position)];
                // An empty or missing Caption keeps whatever default the column object already
                // has.
                if (!string.IsNullOrEmpty((string)jObj[nameof(tcProps.Caption)]))
                {
                    tcProps.Caption = (string)jObj[nameof(tcProps.Caption)];
                }
                tcProps.IsReadOnly = (bool)jObj[nameof(tcProps.IsReadOnly)];
                tcProps.IsRequired = (bool)jObj[nameof(tcProps.IsRequired)];
                if (jObj[nameof(tcProps.Height)] != null)
                {
                    tcProps.Height = (double)(double)jObj[nameof(tcProps.Height)];
                }
                if (jObj[nameof(tcProps.Width)] != null)
                {
                    tcProps.Width = (double)(double)jObj[nameof(tcProps.Width)];
                }
                tcProps.DataType = (string)jObj[nameof(tcProps.DataType)];
                if (jObj[nameof(tcProps.MstTypeGroup)] != null)
                {
                    // The group id is read as an int and widened to Int64. Its display name is
                    // then looked up through GetMstListHelper.
                    tcProps.MstTypeGroup.Id = (Int64)(int)jObj[nameof(tcProps.MstTypeGroup)];
                    tcProps.MstTypeGroup.Name = mTypeHelper.GetTypeName(tcProps.MstTypeGroup.Id);
                }               
                colList.Add(tcProps);
            }
            return colList;
        }

    }
}
