/*
 * Builds the data behind report screens by reading master records, menu permissions, branch lists
 * and company info through the BelveLin database helpers, then mapping each DataTable row into
 * ReportCMD, ReportSelectionCMD or UserReportDetailsData models. For a custom report option,
 * GetCustomReportOptionsComboList reads a stored-procedure name, GetReportDataParameters gets that
 * procedure's parameters from TransToolHelper, and GetValueByType turns each parameter's matching
 * report option into argument text or an id list. Master type ids are first expanded by
 * GetMstTypeIdListData into a comma list, which then fills the IN clause of each master query.
 * Report context-menu actions pass data to a transaction screen by storing it in the menu item
 * data's Tag and then raising that menu item's Click event. The struct holds no fields, so calls
 * share no state and fresh instances are created freely.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Has no fields. Its own methods create instances with new ReportListHelper() only to reach
    /// GetMstTypeIdListData, so copying the struct never carries state.
    /// </summary>
    public struct ReportListHelper
    {
        /// <summary>
        /// Collects every identifier in every formula, in formula order and then match order,
        /// keeping duplicates. A bracketed name such as [Net Amount] is taken whole, including its
        /// spaces. Any other word that starts with a letter or underscore is also taken, so
        /// function names and keywords appear too: "SUM([Qty]) * Rate" gives SUM, Qty, Rate. Bare
        /// numbers such as 100 are not matched. An empty list gives an empty result, and a null
        /// list throws in the foreach.
        /// </summary>
        public List<string> ExtractFieldNames(List<string> formulas)
        {
            List<string> fieldNames = new List<string>();

            // Regex to match field names in square brackets and plain field names with delimiters
            Regex regex = new Regex(@"\[([^\]]+)\]|\b([a-zA-Z_][a-zA-Z0-9_]*)\b");

            foreach (var formula in formulas)
            {
                // Matches are found left to right without overlap. Text inside brackets is
                // consumed by the first alternative and is never read again as plain words, so
                // [Qty Sold] yields one name rather than Qty and Sold.
                foreach (Match match in regex.Matches(formula))
                {
                    if (match.Groups[1].Success) // Matches field names in square brackets
                    {
                        fieldNames.Add(match.Groups[1].Value);
                    }
                    else if (match.Groups[2].Success) // Matches plain field names
                    {
                        fieldNames.Add(match.Groups[2].Value);
                    }
                }
            }

            return fieldNames;
        }

        /// <summary>
        /// Returns the branch ids the logged-in user may use, as strings, taken from the
        /// GetApplicableBranches database function for the session user id. The MstId alias lets
        /// the loop read the column by a fixed name. A null or empty table gives an empty list.
        /// </summary>
        public List<string> GetUserRequiredBranchesList()
        {
            List<string> brachesList = new List<string>();

            string masterQry = "Select BranchId as MstId from GetApplicableBranches(" + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + ")";
            System.Data.DataTable branchTable = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
            if (branchTable != null && branchTable.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in branchTable.Rows)
                {
                    brachesList.Add(dr["MstId"].ToString());
                }
            }
            return brachesList;
        }

        /// <summary>
        /// Calls the LandevelCompanyInfo procedure as a scalar request, sending an empty
        /// CompanyInfo element. A null or empty result returns that same empty CompanyInfo element,
        /// so the caller never receives null. A result that is not valid XML makes XElement.Parse
        /// throw.
        /// </summary>
        public XElement GetCompanyInfoDataXEle()
        {
            XElement paramsXML = new XElement("CompanyInfo");
            string dataResult = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(CalroVio.Enums.SPName.LandevelCompanyInfo.ToString(), paramsXML, CalroVio.Enums.TransType.UsingExecuteScalar.ToString());
            if (!string.IsNullOrEmpty(dataResult))
            {
                // Parse replaces the request element entirely, so the returned root is whatever
                // element the procedure produced, not necessarily CompanyInfo.
                paramsXML = XElement.Parse(dataResult);
            }
            return paramsXML;
        }

        /// <summary>
        /// Copies the Id and Name of each role from GetMstListHelper into ReportCMD models, keeping
        /// the source order.
        /// </summary>
        public List<Models.ReportCMD> GetUserRolesList()
        {
            List<CalveRel.Constants.CommonMstData> rolesList = new TellaDex.Helpers.GetMstListHelper().GetUserRolesList();
            List<Models.ReportCMD> reportCMDRolesList = new List<Models.ReportCMD>();
            for (int i = 0; i < rolesList.Count; i++)
            {
                Models.ReportCMD modelCMD = new Models.ReportCMD();
                modelCMD.Id = rolesList[i].Id;
                modelCMD.Name = rolesList[i].Name;
                reportCMDRolesList.Add(modelCMD);
            }
            return reportCMDRolesList;
        }

        /// <summary>
        /// Builds one UserReportDetailsData per row of the query supplied by MstReportListHelper.
        /// Each entry gets menu item, sub-module and module identity, its position, and the
        /// permission flags in ReportData. MenuItemId, MenuItemName, MenuItemCaption, SubModule,
        /// SubModuleName, ModuleId, ModuleName, Position and ExistingReportMenuItemId are read
        /// without a column check, so the query must return them or the DataRow indexer throws. The
        /// remaining columns are optional and are checked with Columns.Contains first.
        /// </summary>
        public List<Models.UserReportDetailsData> GetUserReportsMenu()
        {
            List<Models.UserReportDetailsData> userReportList = new List<Models.UserReportDetailsData>();
            string query = new TellaDex.Helpers.MstReportListHelper().GetUserReportsQuery();
            System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Models.UserReportDetailsData modelObj = new Models.UserReportDetailsData();
                    if (dt.Rows[i]["MenuItemId"] != null)
                    {
                        modelObj.MenuItem.Id = Convert.ToInt32(dt.Rows[i]["MenuItemId"]);
                    }

                    if (dt.Rows[i]["MenuItemName"] != null)
                    {
                        modelObj.MenuItem.Name = dt.Rows[i]["MenuItemName"].ToString();
                    }

                    if (dt.Rows[i]["MenuItemCaption"] != null)
                    {
                        modelObj.MenuItemCaption = dt.Rows[i]["MenuItemCaption"].ToString();
                    }

                    if (dt.Rows[i]["SubModule"] != null)
                    {
                        modelObj.SubModule.Id = Convert.ToInt32(dt.Rows[i]["SubModule"]);
                    }

                    if (dt.Rows[i]["SubModuleName"] != null)
                    {
                        modelObj.SubModule.Name = dt.Rows[i]["SubModuleName"].ToString();
                    }

                    if (dt.Rows[i]["ModuleId"] != null)
                    {
                        modelObj.Module.Id = Convert.ToInt32(dt.Rows[i]["ModuleId"]);
                    }

                    if (dt.Rows[i]["ModuleName"] != null)
                    {
                        modelObj.Module.Name = dt.Rows[i]["ModuleName"].ToString();
                    }

                    if (modelObj.Module.Id.Equals(3L))// report type is report
                    {
                        // Runs only after both the sub-module and the module have been read. For
                        // module id 3 the sub-module's id and name replace the module's, so such
                        // rows are grouped under their sub-module.
                        modelObj.Module.Id = modelObj.SubModule.Id;
                        modelObj.Module.Name = modelObj.SubModule.Name;
                    }

                    if (dt.Rows[i]["Position"] != null)
                    {
                        modelObj.Position = Convert.ToInt32(dt.Rows[i]["Position"]);
                    }

                    // Copies the menu item identity into ReportData, so that object carries the id
                    // and name alongside the permission flags.
                    modelObj.ReportData.MenuItemId = Convert.ToInt32(modelObj.MenuItem.Id);
                    modelObj.ReportData.MenuItemName = modelObj.MenuItem.Name;

                    if (dt.Columns.Contains("MenuItemCaption") && dt.Rows[i]["MenuItemCaption"] != null)
                    {
                        modelObj.ReportData.MenuItemCaption = dt.Rows[i]["MenuItemCaption"].ToString();
                    }

                    if (dt.Columns.Contains("CanView") && dt.Rows[i]["CanView"] != null)
                    {
                        modelObj.ReportData.CanView = Convert.ToInt32(dt.Rows[i]["CanView"]);
                    }

                    if (dt.Columns.Contains("CanPrint") && dt.Rows[i]["CanPrint"] != null)
                    {
                        modelObj.ReportData.CanPrint = Convert.ToInt32(dt.Rows[i]["CanPrint"]);
                    }

                    if (dt.Columns.Contains("CanPrintDesign") && dt.Rows[i]["CanPrintDesign"] != null)
                    {
                        modelObj.ReportData.CanPrintDesign = Convert.ToInt32(dt.Rows[i]["CanPrintDesign"]);
                    }

                    if (dt.Columns.Contains("CanExport") && dt.Rows[i]["CanExport"] != null)
                    {
                        modelObj.ReportData.CanExport = Convert.ToInt32(dt.Rows[i]["CanExport"]);
                    }

                    if (dt.Columns.Contains("CanEmail") && dt.Rows[i]["CanEmail"] != null)
                    {
                        modelObj.ReportData.CanEmail = Convert.ToInt32(dt.Rows[i]["CanEmail"]);
                    }

                    if (dt.Columns.Contains("CanCancel") && dt.Rows[i]["CanCancel"] != null)
                    {
                        modelObj.ReportData.CanCancel = Convert.ToInt32(dt.Rows[i]["CanCancel"]);
                    }

                    if (dt.Columns.Contains("CanConfiguration") && dt.Rows[i]["CanConfiguration"] != null)
                    {
                        modelObj.ReportData.CanConfiguration = Convert.ToInt32(dt.Rows[i]["CanConfiguration"]);
                    }

                    if (dt.Columns.Contains("Position") && dt.Rows[i]["Position"] != null)
                    {
                        // Position feeds both modelObj.Position above and
                        // ReportData.MenuItemOrder, so the list order and the stored order always
                        // agree.
                        modelObj.ReportData.MenuItemOrder = Convert.ToInt32(dt.Rows[i]["Position"]);
                    }

                    if (dt.Rows[i]["ExistingReportMenuItemId"] != null)
                    {
                        modelObj.ReportData.UserReportId = Convert.ToInt32(dt.Rows[i]["ExistingReportMenuItemId"]);
                    }

                    if (dt.Columns.Contains("ExistingTransactionId") && dt.Rows[i]["ExistingTransactionId"] != null)
                    {
                        modelObj.ReportData.ExistingTransactionId = dt.Rows[i]["ExistingTransactionId"].ToString();
                    }

                    // IsHidden and IsPivotReport use TryParse instead of Convert. Text that is not
                    // an integer, such as the empty text of DBNull or the word True, leaves the
                    // flag 0 rather than throwing.
                    if (dt.Columns.Contains("IsHidden") && dt.Rows[i]["IsHidden"] != null)
                    {
                        int repId = 0;
                        int.TryParse(dt.Rows[i]["IsHidden"].ToString(), out repId);
                        modelObj.ReportData.MenuItemHide = repId;
                    }

                    if (dt.Columns.Contains("IsPivotReport") && dt.Rows[i]["IsPivotReport"] != null)
                    {
                        int repId = 0;
                        int.TryParse(dt.Rows[i]["IsPivotReport"].ToString(), out repId);
                        modelObj.ReportData.IsPivotReport = repId;
                    }

                    userReportList.Add(modelObj);
                }
            }
            return userReportList;
        }

        /// <summary>
        /// Sends report row data to a transaction screen. The clicked context-menu item name is
        /// stored on reportToTransData, that object becomes fmData.Tag, and then the main-window
        /// menu item with fmData.MenuItemId is clicked. The Tag is set before the click, so the
        /// data is already in place when the synchronous Click handlers run. A null fmData does
        /// nothing.
        /// </summary>
        public void TransactionEditProcessFromReport(FI_SessionLib.Constants.FReportToTransData reportToTransData, string contextMenuItemName, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            if (fmData != null)
            {
                //to know what operation is clicked from report menu item
                reportToTransData.ContextMenuItemName = contextMenuItemName;
                fmData.Tag = reportToTransData;
                AssignScreenToContentPanel(fmData.MenuItemId, FI_SessionLib.Constants.LoginUserSession._mainWindowPanelmenuItemList);
            }
        }

        /// <summary>
        /// Bulk variant of the same flow: the BulkPrintData list itself becomes fmData.Tag before
        /// the menu click is raised. A null fmData does nothing.
        /// </summary>
        public void TransactionEditProcessFromReport(List<CalroVio.Helpers.BulkPrintData> bulkTransList, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            if (fmData != null)
            {
                fmData.Tag = bulkTransList;
                AssignScreenToContentPanel(fmData.MenuItemId, FI_SessionLib.Constants.LoginUserSession._mainWindowPanelmenuItemList);
            }
        }

        /// <summary>
        /// Skips the work when the session's main-panel menu list is null or empty, which also
        /// keeps AssignScreenByGivenMenu from filtering a null list.
        /// </summary>
        public void AssignScreenToContentPanel(int menuId, List<FI_SessionLib.Constants.LandevelMenuItem> mainpanelmenuList)
        {
            if (mainpanelmenuList != null && mainpanelmenuList.Count > 0)
            {
                AssignScreenByGivenMenu(mainpanelmenuList, menuId);
            }
        }

        /// <summary>
        /// Finds the first menu item whose _Data.MenuItemId equals menuId and raises the WPF Click
        /// routed event on it, which opens the same screen a user click would. LandevelMenuItem is
        /// used directly as a MenuItem here. When no item matches, nothing happens.
        /// </summary>
        public void AssignScreenByGivenMenu(List<FI_SessionLib.Constants.LandevelMenuItem> mainpanelmenuList, int menuId)
        {
            List<FI_SessionLib.Constants.LandevelMenuItem> currentMenuItem = mainpanelmenuList.Where(x => x._Data.MenuItemId == menuId).ToList();
            if (currentMenuItem != null && currentMenuItem.Count > 0)
            {
                System.Windows.Controls.MenuItem menuItem = currentMenuItem[0];
                menuItem.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.MenuItem.ClickEvent));
            }
        }

        /// <summary>
        /// Looks up the session's menu item data by id. An id of zero or below, or an id that is
        /// not found, returns a new empty LandevelMenuItemData rather than null. When the list
        /// holds duplicates, the first match wins.
        /// </summary>
        public FI_SessionLib.Constants.LandevelMenuItemData GetLandevelMenuItemData(int menuItemId)
        {
            if (menuItemId > 0)
            {
                var data = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(menuItemId)).ToList();
                if (data.Count > 0)
                {
                    return data[0];
                }

            }
            return new FI_SessionLib.Constants.LandevelMenuItemData();
        }

        /// <summary>
        /// Returns the Name of every active master (Inactive != 1, GroupId 0) whose TypeId is in
        /// mstType, a comma list such as "12,15". Both mstType and orderbyValue go into the query
        /// text unchanged, so they must be a valid IN list and a valid ORDER BY expression. An
        /// empty orderbyValue sorts by Name.
        /// </summary>
        public List<string> GetAllMstNameByTypeId(string mstType, string orderbyValue)
        {
            if (string.IsNullOrEmpty(orderbyValue))
            {
                orderbyValue = "Name";
            }

            string masterQry = "select Name from dbo.Mst where TypeId IN ( " + mstType + ") and GroupId = 0 and Inactive != 1 order by " + orderbyValue;
            System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
            return PrepareMasterNameList(dt);
        }

        /// <summary>
        /// Reads only the Name column, which the table must contain. A null or empty table gives an
        /// empty list.
        /// </summary>
        private List<string> PrepareMasterNameList(System.Data.DataTable dt)
        {
            List<string> resultList = new List<string>();

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    resultList.Add(dt.Rows[i]["Name"].ToString());
                }
            }

            return resultList;
        }

        /// <summary>
        /// Loads the entries of a custom report combo. It reads the procedure name for reportoptId
        /// from LandevelCustomReportOptions, builds the procedure's arguments from reportData, runs
        /// the procedure and keeps the rows whose Id is above zero. An id of zero or below, an
        /// empty procedure name, or a mismatch between parameters and values returns an empty list
        /// without running anything.
        /// </summary>
        public List<Models.ReportCMD> GetCustomReportOptionsComboList(long reportoptId, Models.LandevelUserReportData reportData)
        {
            List<Models.ReportCMD> landevelReportCMDList = new List<Models.ReportCMD>();
            if (reportoptId > 0)
            {
                string spName = "select SPName from dbo.LandevelCustomReportOptions Where Id =" + reportoptId.ToString();
                string resultStr = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(spName);
                Dictionary<string, string> paramsDict = new Dictionary<string, string>();

                if (!string.IsNullOrEmpty(resultStr))
                {
                    // paramsDict receives one declaration-to-value entry per procedure parameter.
                    // sqlParams is the comma-joined text of the non-empty values.
                    string sqlParams = GetReportDataParameters(resultStr, reportData, out paramsDict);
                    // The procedure runs when both parts are filled, or when both are empty, which
                    // is the case for a procedure with no parameters. Parameters without any
                    // values, or values without any parameters, mean it is skipped.
                    bool toExecute = false;

                    if (paramsDict.Count > 0 && !string.IsNullOrEmpty(sqlParams))
                    {
                        toExecute = true;
                    }
                    else if (paramsDict.Count == 0 && string.IsNullOrEmpty(sqlParams))
                    {
                        toExecute = true;
                    }
                    else
                    {
                        toExecute = false;
                    }

                    if (toExecute)
                    {
                        // resultStr holds the procedure name here. GetDataTableBySPName receives
                        // both the joined values and the declaration dictionary.
                        System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableBySPName(resultStr, sqlParams, paramsDict);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                Models.ReportCMD modelObj = new Models.ReportCMD();
                                if (dt.Columns.Contains("Id"))
                                {
                                    modelObj.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                                }
                                if (dt.Columns.Contains("Name"))
                                {
                                    modelObj.Name = dt.Rows[i]["Name"].ToString();
                                }
                                // Rows whose Id is zero or negative never reach the combo, whether
                                // that comes from the data or from a missing Id column.
                                if (modelObj.Id > 0)
                                {
                                    landevelReportCMDList.Add(modelObj);
                                }
                            }
                        }
                    }
                }
            }

            return landevelReportCMDList;
        }

        public string GetReportDataParameters(string spName, Models.LandevelUserReportData reportData, out Dictionary<string, string> paramsDict)
        {
            paramsDict = new Dictionary<string, string>();
            System.Data.DataTable spDt = new TellaDex.Helpers.TransToolHelper().GetInputsFromSPNameQuery(spName);
            string resultStr = string.Empty;

            if (spDt != null && spDt.Rows.Count > 0)
            {
                for (int i = 0; i < spDt.Rows.Count; i++)
                {
                    string DParam = string.Empty;
                    // Parameter_name still carries its @. The @ is removed only to build the
                    // lookup key, while the declaration keeps it.
                    string Param = spDt.Rows[i]["Parameter_name"].ToString();
                    string Type = spDt.Rows[i]["Type"].ToString();
                    if (!string.IsNullOrEmpty(Param))
                    {
                        string keyName = string.Empty;
                        string valueStr = string.Empty;

                        // The type is compared in lower case, so NVARCHAR matches nvarchar. Any
                        // nvarchar length other than 250 or max falls to the default branch and
                        // keeps its own type.
                        switch (Type.ToLower().ToString())
                        {
                            case "nvarchar":
                            case "nvarchar(250)":
                            case "nvarchar(max)":
                            case "xml":
                            case "datetime":
                                {
                                    keyName = Param.Replace("@", "");
                                    // The ?? turns a null value into empty text before quoting. A
                                    // quoted value is therefore never empty: even a missing text
                                    // value becomes '' and still takes a place in the returned
                                    // list.
                                    valueStr = "'" + (GetValueByType(keyName, reportData) ?? string.Empty).Replace("'", "''") + "'";
                                    DParam = Param + " nvarchar(max)";
                                    break;
                                }
                            default:
                                {
                                    keyName = Param.Replace("@", "");
                                    // Non-text values are unquoted, and an empty value here is
                                    // left out of the returned list but still stored in the
                                    // dictionary.
                                    valueStr = GetValueByType(keyName, reportData);
                                    DParam = Param + " " + Type;
                                    break;
                                }
                        }
                        if (!paramsDict.ContainsKey(Param))
                        {
                            paramsDict.Add(DParam, valueStr);
                        }

                        // Only non-empty values are joined. For values 'A', an empty int and 5,
                        // the result is "'A' , 5", so the string can hold fewer items than
                        // paramsDict.
                        if (!string.IsNullOrEmpty(resultStr))
                        {
                            if (!string.IsNullOrEmpty(valueStr))
                            {
                                resultStr = resultStr + " , " + valueStr;
                            }
                        }
                        else if (!string.IsNullOrEmpty(valueStr))
                        {
                            resultStr = valueStr;
                        }
                    }
                }
            }

            return resultStr;
        }

        /// <summary>
        /// Turns the report option whose ColumnName equals str into argument text, choosing the
        /// reader by the option's DataType. Date gives yyyy-MM-dd, String gives the text, Int, Long
        /// and the decimal kinds give ToString, checkbox gives 1 or 0, and master and combo kinds
        /// give an id or an id list. With no matching option, the string member is read as a
        /// fallback. An unlisted DataType, or any exception, which is swallowed, returns an empty
        /// string.
        /// </summary>
        public string GetValueByType(string str, Models.LandevelUserReportData reportData)
        {
            string resultStr = string.Empty;
            try
            {
                // Only the first option with this name is used when several share it.
                List<Models.LandevelReportColumnsData> filledData = reportData.reportOptionsList.Where(x => x.ColumnName.Equals(str)).ToList();
                if (filledData != null && filledData.Count() > 0)
                {
                    if (filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.Date.ToString()))
                    {
                        DateTime dateTime = reportData._reportOptData.GetDateTimeResultOfMember(str);
                        // Dates are sent without the time part.
                        resultStr = dateTime.ToString("yyyy-MM-dd");
                        return resultStr;
                    }
                    else if (filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.String.ToString()))
                    {
                        resultStr = reportData._reportOptData.GetStringResultOfMember(str);
                        return resultStr;
                    }
                    else if (filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.MasterCommon.ToString()) || filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.MasterTaskSpecific.ToString()) || filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.ComboSearch.ToString()) || filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.CheckComboBoxType.ToString()) || filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.Combo.ToString()))
                    {
                        string strFinal = string.Empty;
                        // MultiSelection 0 sends the single selected master's Id, and 1 sends a
                        // list. Any other value returns empty text.
                        if (filledData[0].MultiSelection == 0)
                        {
                            long result = reportData._reportOptData.GetCommonMstDataResultOfMember(str).Id;
                            strFinal = result.ToString();
                        }
                        else if (filledData[0].MultiSelection == 1)
                        {
                            // When the first checkbox entry is a selected item named All, the list
                            // is rebuilt from the database instead of from the checked items. The
                            // branches type uses the user's applicable branches; any other type
                            // uses every active GroupId 0 master of its expanded type ids.
                            if (filledData[0].combocheckBoxList.Count() > 0 && filledData[0].combocheckBoxList[0].Selected && filledData[0].combocheckBoxList[0].Name.Equals("All"))
                            {
                                if (reportData.UseSP == 1)
                                {
                                    int typeId = Convert.ToInt32(filledData[0].MstType.Id);
                                    if (typeId == Convert.ToInt32(CalroVio.Enums.MstTypeId.USERBRANCHESLIST))
                                    {
                                        string masterQry = "Select BranchId as MstId from GetApplicableBranches(" + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + ")";
                                        System.Data.DataTable masterDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                                        if (masterDt != null && masterDt.Rows.Count > 0)
                                        {
                                            foreach (System.Data.DataRow dr in masterDt.Rows)
                                            {
                                                if (string.IsNullOrEmpty(strFinal))
                                                {
                                                    strFinal = strFinal + dr["MstId"].ToString();
                                                }
                                                else
                                                {
                                                    // Each later id is preceded by Environment.NewLine
                                                    // and a comma, so ids 4, 7 and 9 give "4", newline,
                                                    // ",7", newline, ",9".
                                                    strFinal = strFinal + Environment.NewLine + "," + dr["MstId"].ToString();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // GetMstTypeIdListData expands the option's type, or type
                                        // group, into its member type ids for the IN clause.
                                        string masterQry = "Select MstId from dbo.Mst Where TypeId in (" + new ReportListHelper().GetMstTypeIdListData(typeId) + ") and GroupId=0 and Inactive != 1";
                                        System.Data.DataTable masterDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                                        if (masterDt != null && masterDt.Rows.Count > 0)
                                        {
                                            foreach (System.Data.DataRow dr in masterDt.Rows)
                                            {
                                                if (string.IsNullOrEmpty(strFinal))
                                                {
                                                    strFinal = strFinal + dr["MstId"].ToString();
                                                }
                                                else
                                                {
                                                    strFinal = strFinal + Environment.NewLine + "," + dr["MstId"].ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    int typeId = Convert.ToInt32(filledData[0].MstType.Id);
                                    if (typeId == Convert.ToInt32(CalroVio.Enums.MstTypeId.USERBRANCHESLIST))
                                    {
                                        string masterQry = "Select BranchId as MstId from GetApplicableBranches(" + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + ")";
                                        System.Data.DataTable masterDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                                        if (masterDt != null && masterDt.Rows.Count > 0)
                                        {
                                            foreach (System.Data.DataRow dr in masterDt.Rows)
                                            {
                                                if (string.IsNullOrEmpty(strFinal))
                                                {
                                                    strFinal = strFinal + dr["MstId"].ToString();
                                                }
                                                else
                                                {
                                                    strFinal = strFinal + Environment.NewLine + "," + dr["MstId"].ToString();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string masterQry = "Select MstId from dbo.Mst Where TypeId in (" + new ReportListHelper().GetMstTypeIdListData(typeId) + ") and GroupId=0 and Inactive != 1";
                                        System.Data.DataTable masterDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                                        if (masterDt != null && masterDt.Rows.Count > 0)
                                        {
                                            foreach (System.Data.DataRow dr in masterDt.Rows)
                                            {
                                                if (string.IsNullOrEmpty(strFinal))
                                                {
                                                    strFinal = strFinal + dr["MstId"].ToString();
                                                }
                                                else
                                                {
                                                    strFinal = strFinal + Environment.NewLine + "," + dr["MstId"].ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without All, the Ids of every checked entry are joined in the
                                // same line-break-and-comma form.
                                List<Models.ReportSelectionCMD> selectedList = filledData[0].combocheckBoxList.Where(x => x.Selected).ToList();
                                foreach (Models.ReportSelectionCMD cmd in selectedList)
                                {
                                    if (string.IsNullOrEmpty(strFinal))
                                    {
                                        strFinal = strFinal + cmd.Id;
                                    }
                                    else
                                    {
                                        strFinal = strFinal + Environment.NewLine + "," + cmd.Id;
                                    }
                                }
                                // When nothing is checked and the type is the user branches list,
                                // the user's applicable branches are sent, so an empty branch
                                // choice stands for all permitted branches.
                                if (selectedList.Count == 0 && Convert.ToInt32(filledData[0].MstType.Id) == Convert.ToInt32(CalroVio.Enums.MstTypeId.USERBRANCHESLIST))
                                {
                                    string masterQry = "Select BranchId as MstId from GetApplicableBranches(" + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + ")";
                                    System.Data.DataTable masterDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                                    if (masterDt != null && masterDt.Rows.Count > 0)
                                    {
                                        foreach (System.Data.DataRow dr in masterDt.Rows)
                                        {
                                            if (string.IsNullOrEmpty(strFinal))
                                            {
                                                strFinal = strFinal + dr["MstId"].ToString();
                                            }
                                            else
                                            {
                                                strFinal = strFinal + Environment.NewLine + "," + dr["MstId"].ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        return strFinal;
                    }
                    else if (filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.Master.ToString()))
                    {
                        string strFinal = string.Empty;
                        if (filledData[0].MultiSelection == 0)
                        {
                            if (reportData != null && reportData._reportOptData != null)
                            {
                                long result = reportData._reportOptData.GetCommonMstDataResultOfMember(str).Id;
                                strFinal = result.ToString();
                            }

                        }
                        else if (filledData[0].MultiSelection == 1)
                        {
                            if (filledData[0].combocheckBoxList.Count() > 0 && filledData[0].combocheckBoxList[0].Selected && filledData[0].combocheckBoxList[0].Name.Equals("All"))
                            {
                                if (reportData.UseSP == 1)
                                {
                                    int typeId = Convert.ToInt32(filledData[0].MstType.Id);
                                    string masterQry = "Select MstId from dbo.Mst Where TypeId in (" + new ReportListHelper().GetMstTypeIdListData(typeId) + ") and GroupId=1 and Inactive != 1";
                                    System.Data.DataTable masterDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                                    if (masterDt != null && masterDt.Rows.Count > 0)
                                    {
                                        foreach (System.Data.DataRow dr in masterDt.Rows)
                                        {
                                            if (string.IsNullOrEmpty(strFinal))
                                            {
                                                strFinal = strFinal + dr["MstId"].ToString();
                                            }
                                            else
                                            {
                                                strFinal = strFinal + Environment.NewLine + "," + dr["MstId"].ToString();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    int typeId = Convert.ToInt32(filledData[0].MstType.Id);
                                    // With All selected and UseSP not 1, the value is the SELECT
                                    // statement text itself rather than a list of ids.
                                    strFinal = "Select MstId from dbo.Mst Where TypeId in (" + new ReportListHelper().GetMstTypeIdListData(typeId) + ") and GroupId=1 and Inactive != 1";
                                }
                            }
                            else
                            {
                                List<Models.ReportSelectionCMD> selectedList = filledData[0].combocheckBoxList.Where(x => x.Selected).ToList();
                                foreach (Models.ReportSelectionCMD cmd in selectedList)
                                {

                                    if (string.IsNullOrEmpty(strFinal))
                                    {
                                        strFinal = strFinal + cmd.Id;
                                    }
                                    else
                                    {
                                        strFinal = strFinal + Environment.NewLine + "," + cmd.Id;
                                    }
                                }
                            }
                        }
                        return strFinal;

                    }
                    else if (filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.AdvancedMaster.ToString()))
                    {
                        // AdvancedMaster always sends the single selected Id, whatever
                        // MultiSelection says.
                        string strFinal = string.Empty;
                        long result = reportData._reportOptData.GetCommonMstDataResultOfMember(str).Id;
                        strFinal = result.ToString();
                        return strFinal;

                    }
                    else if (filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.Int.ToString()))
                    {
                        resultStr = reportData._reportOptData.GetIntResultOfMember(str).ToString();
                        return resultStr;
                    }
                    else if (filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.Long.ToString()))
                    {
                        resultStr = reportData._reportOptData.GetLongResultOfMember(str).ToString();
                        return resultStr;
                    }
                    else if (filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.Decimal.ToString()) || filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.Number.ToString()) || filledData[0].DataType.Equals(CalroVio.Enums.LandevelDataTypes.Float.ToString()))
                    {
                        resultStr = reportData._reportOptData.GetDecimalResultOfMember(str).ToString();
                        return resultStr;
                    }
                    else if (filledData[0].DataType.Equals("Decimal"))
                    {
                        resultStr = reportData._reportOptData.GetDecimalResultOfMember(str).ToString();
                        return resultStr;

                    }
                    else if (filledData[0].DataType.ToLower().Equals("checkbox"))
                    {
                        resultStr = Convert.ToInt32(reportData._reportOptData.GetBooleanResultOfMember(str)).ToString();
                        return resultStr;
                    }
                }
                else
                {
                    resultStr = reportData._reportOptData.GetStringResultOfMember(str);//generic fallback return
                    return resultStr;
                }
            }
            catch (Exception)
            {
            }
            return resultStr;
        }

        #region Master List Helper
        /// <summary>
        /// Expands typeId into its member type list and returns up to 50 matching active masters as
        /// ReportSelectionCMD. When the expansion is empty, an empty list is returned without a
        /// query.
        /// </summary>
        public List<Models.ReportSelectionCMD> GetMastersByTypeIds(Models.ReportCMD typeId, string strName, string orderby)
        {
            List <Models.ReportSelectionCMD> resultList = new List<Models.ReportSelectionCMD>();
            string mstTypeStr = GetMstTypeIdListData(Convert.ToInt32(typeId.Id));
            if (!string.IsNullOrEmpty(mstTypeStr))
            {
                resultList = GetTop50ReportCommonMstDataByTypeId(mstTypeStr, strName, orderby);
            }
            return resultList;
        }

        /// <summary>
        /// Runs a Name LIKE search over the type list. strName is the LIKE pattern itself, so
        /// without a % in it only exact names match. With AdvMasterFiltering on, a leading % is
        /// added so a match may start anywhere: 'ab%' becomes '%ab%'. Single quotes are doubled so
        /// the text stays one SQL literal. An empty orderbyValue sorts by Name.
        /// </summary>
        private List<Models.ReportSelectionCMD> GetTop50ReportCommonMstDataByTypeId(string mstType, string strName, string orderbyValue)
        {
            if (string.IsNullOrEmpty(orderbyValue))
            {
                orderbyValue = "Name";
            }

            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                strName = "%" + strName;
            }

            strName = (strName ?? string.Empty).Replace("'", "''");

            // For the type list "1101", every user except ids 1 and 2 is limited to masters joined
            // through UserBranches for their own user id. This path excludes only GroupId 1 rows
            // and always orders by a.Name, so orderbyValue has no effect here.
            if (mstType.Equals("1101") && CalroVio.Enums.LoginUserSessionForDataLib._userId != 1 && CalroVio.Enums.LoginUserSessionForDataLib._userId != 2)
            {

                string userQry = " Select top(50) a.* From dbo.UserBranches u join dbo.Mst a on u.BranchId = a.MstId Where a.TypeId In (" + mstType + ") " + Environment.NewLine +
                    " and u.UserId = " + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + " and a.GroupId != 1 And a.Inactive != 1 and Name like('" + strName + "') Order By a.Name";
                System.Data.DataTable userDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(userQry);
                return PrepareReportMasterList(userDt);
            }
            else
            {
                // The general path keeps only GroupId 0 rows and sorts by orderbyValue.
                string masterQry = "select top(50) * from dbo.Mst where TypeId IN ( " + mstType + ") and GroupId = 0  and Inactive != 1 and Name like ('" + strName + "') order by " + orderbyValue;
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                return PrepareReportMasterList(dt);
            }
        }
        /// <summary>
        /// Same as the name-search GetMastersByTypeIds overload, but without the 50-row limit.
        /// </summary>
        public List<Models.ReportSelectionCMD> GetAllMastersByTypeIds(Models.ReportCMD typeId, string strName, string orderby)
        {
            List<Models.ReportSelectionCMD> resultList = new List<Models.ReportSelectionCMD>();
            string mstTypeStr = GetMstTypeIdListData(Convert.ToInt32(typeId.Id));
            if (!string.IsNullOrEmpty(mstTypeStr))
            {
                resultList = GetAllReportCommonMstDataByTypeId(mstTypeStr, strName, orderby);
            }
            return resultList;
        }

        /// <summary>
        /// Same query shape as GetTop50ReportCommonMstDataByTypeId, with neither query limited to
        /// top(50).
        /// </summary>
        private List<Models.ReportSelectionCMD> GetAllReportCommonMstDataByTypeId(string mstType, string strName, string orderbyValue)
        {
            if (string.IsNullOrEmpty(orderbyValue))
            {
                orderbyValue = "Name";
            }

            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                strName = "%" + strName;
            }

            strName = (strName ?? string.Empty).Replace("'", "''");

            if (mstType.Equals("1101") && CalroVio.Enums.LoginUserSessionForDataLib._userId != 1 && CalroVio.Enums.LoginUserSessionForDataLib._userId != 2)
            {

                string userQry = " Select a.* From dbo.UserBranches u join dbo.Mst a on u.BranchId = a.MstId Where a.TypeId In (" + mstType + ") " + Environment.NewLine +
                    " and u.UserId = " + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + " and a.GroupId != 1 And a.Inactive != 1 and Name like('" + strName + "') Order By a.Name";
                System.Data.DataTable userDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(userQry);
                return PrepareReportMasterList(userDt);
            }
            else
            {
                string masterQry = "select * from dbo.Mst where TypeId IN ( " + mstType + ") and GroupId = 0  and Inactive != 1 and Name like ('" + strName + "') order by " + orderbyValue;
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                return PrepareReportMasterList(dt);
            }
        }
        /// <summary>
        /// Returns ReportCMD items, including Code and Description when the columns exist, with no
        /// row limit.
        /// </summary>
        public List<Models.ReportCMD> GetAllMastersByTypeIdsForCombo(Models.ReportCMD typeId, string strName, string orderby)
        {
            List<Models.ReportCMD> resultList = new List<Models.ReportCMD>();
            string mstTypeStr = GetMstTypeIdListData(Convert.ToInt32(typeId.Id));
            if (!string.IsNullOrEmpty(mstTypeStr))
            {
                resultList = GetAllReportCommonMstDataByTypeIdForCombo(mstTypeStr, strName, orderby);
            }
            return resultList;
        }

        /// <summary>
        /// Same filtering, user-branch rule and quoting as the other search helpers; only the
        /// result mapping differs.
        /// </summary>
        private List<Models.ReportCMD> GetAllReportCommonMstDataByTypeIdForCombo(string mstType, string strName, string orderbyValue)
        {
            if (string.IsNullOrEmpty(orderbyValue))
            {
                orderbyValue = "Name";
            }

            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                strName = "%" + strName;
            }

            strName = (strName ?? string.Empty).Replace("'", "''");

            if (mstType.Equals("1101") && CalroVio.Enums.LoginUserSessionForDataLib._userId != 1 && CalroVio.Enums.LoginUserSessionForDataLib._userId != 2)
            {

                string userQry = " Select a.* From dbo.UserBranches u join dbo.Mst a on u.BranchId = a.MstId Where a.TypeId In (" + mstType + ") " + Environment.NewLine +
                    " and u.UserId = " + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + " and a.GroupId != 1 And a.Inactive != 1 and Name like('" + strName + "') Order By a.Name";
                System.Data.DataTable userDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(userQry);
                return PrepareReportCMDMasterList(userDt);
            }
            else
            {
                string masterQry = "select * from dbo.Mst where TypeId IN ( " + mstType + ") and GroupId = 0  and Inactive != 1 and Name like ('" + strName + "') order by " + orderbyValue;
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                return PrepareReportCMDMasterList(dt);
            }
        }
        /// <summary>
        /// ReportCMD combo form with the 50-row limit.
        /// </summary>
        public List<Models.ReportCMD> Gettop50MastersByTypeIdsForCombo(Models.ReportCMD typeId, string strName, string orderby)
        {
            List<Models.ReportCMD> resultList = new List<Models.ReportCMD>();
            string mstTypeStr = GetMstTypeIdListData(Convert.ToInt32(typeId.Id));
            if (!string.IsNullOrEmpty(mstTypeStr))
            {
                resultList = Gettop50ReportCommonMstDataByTypeIdForCombo(mstTypeStr, strName, orderby);
            }
            return resultList;
        }

        /// <summary>
        /// Same search rules as GetTop50ReportCommonMstDataByTypeId, mapped through
        /// PrepareReportCMDMasterList.
        /// </summary>
        private List<Models.ReportCMD> Gettop50ReportCommonMstDataByTypeIdForCombo(string mstType, string strName, string orderbyValue)
        {
            if (string.IsNullOrEmpty(orderbyValue))
            {
                orderbyValue = "Name";
            }

            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                strName = "%" + strName;
            }

            strName = (strName ?? string.Empty).Replace("'", "''");

            if (mstType.Equals("1101") && CalroVio.Enums.LoginUserSessionForDataLib._userId != 1 && CalroVio.Enums.LoginUserSessionForDataLib._userId != 2)
            {

                string userQry = " Select top(50) a.* From dbo.UserBranches u join dbo.Mst a on u.BranchId = a.MstId Where a.TypeId In (" + mstType + ") " + Environment.NewLine +
                    " and u.UserId = " + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + " and a.GroupId != 1 And a.Inactive != 1 and Name like('" + strName + "') Order By a.Name";
                System.Data.DataTable userDt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(userQry);
                return PrepareReportCMDMasterList(userDt);
            }
            else
            {
                string masterQry = "select top(50) * from dbo.Mst where TypeId IN ( " + mstType + ") and GroupId = 0  and Inactive != 1 and Name like ('" + strName + "') order by " + orderbyValue;
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                return PrepareReportCMDMasterList(dt);
            }
        }

        /// <summary>
        /// MstId and Name must be present. Code and Description are copied only when the table has
        /// those columns.
        /// </summary>
        private List<Models.ReportCMD> PrepareReportCMDMasterList(System.Data.DataTable dt)
        {
            List<Models.ReportCMD> resultList = new List<Models.ReportCMD>();

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Models.ReportCMD modelObj = new Models.ReportCMD();
                    modelObj.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    modelObj.Name = dt.Rows[i]["Name"].ToString();
                    if (dt.Columns.Contains("Code"))
                    {
                        modelObj.Code = dt.Rows[i]["Code"].ToString();
                    }
                    if (dt.Columns.Contains("Description"))
                    {
                        modelObj.Description = dt.Rows[i]["Description"].ToString();
                    }
                    resultList.Add(modelObj);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Maps only MstId and Name, and both columns must exist. A null or empty table gives an
        /// empty list.
        /// </summary>
        private List<Models.ReportSelectionCMD> PrepareReportMasterList(System.Data.DataTable dt)
        {
            List<Models.ReportSelectionCMD> resultList = new List<Models.ReportSelectionCMD>();

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Models.ReportSelectionCMD modelObj = new Models.ReportSelectionCMD();
                    modelObj.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    modelObj.Name = dt.Rows[i]["Name"].ToString();
                    resultList.Add(modelObj);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Loads masters for a report option of the given data type. Type id 1959 is used as it
        /// stands instead of being expanded through MstType or MstTypeGroups. The user branches
        /// type returns the session user's branches from the PartyMst procedure, and every other
        /// type goes to GetCommonMstDataByTypeId.
        /// </summary>
        public List<Models.ReportCMD> GetMastersByTypeIds(int typeId, string orderby, string dataType)
        {
            List<Models.ReportCMD> resultList = new List<Models.ReportCMD>();
            string mstTypeStr = string.Empty;
            if(typeId == 1959)
            {
                mstTypeStr = typeId.ToString();
            }
            else
            {
                mstTypeStr = GetMstTypeIdListData(typeId);
            }
            
            // An empty type list means nothing to load, and an empty list is returned.
            if (!string.IsNullOrEmpty(mstTypeStr))
            {
                if (typeId.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.USERBRANCHESLIST)))
                {
                    resultList = GetUserWiseBranchesListInCommonMstDataFormat();
                }
                else
                {
                    resultList = GetAllCommonMstDataByTypeId(mstTypeStr, orderby, dataType);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Converts ReportCMD items to ReportSelectionCMD by Id and Name, keeping order. A null or
        /// empty input gives an empty list.
        /// </summary>
        public List<Models.ReportSelectionCMD> GetMastersByTypeIds(List<Models.ReportCMD> list)
        {
            List<Models.ReportSelectionCMD> resultList = new List<Models.ReportSelectionCMD>();

            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    Models.ReportSelectionCMD modelObj = new Models.ReportSelectionCMD(list[i].Id, list[i].Name);
                    resultList.Add(modelObj);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Calls the PartyMst procedure with transaction type getPartyMstList, passing the Branches
        /// type id and the session user id as attributes of a PartyMstData element. Any error is
        /// swallowed, and the rows mapped before it are still returned.
        /// </summary>
        public List<Models.ReportCMD> GetUserWiseBranchesListInCommonMstDataFormat()
        {
            List<Models.ReportCMD> resultList = new List<Models.ReportCMD>();
            try
            {

                XElement paramsXML = new XElement("PartyMst",
                                                    new XElement("PartyMstData",
                                                        new XAttribute("TypeId", Convert.ToInt32(CalroVio.Enums.MstTypeId.Branches)),
                                                        new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId)
                                                        )
                                                        );
                System.Data.DataTable dt = new BelveLin.Helpers.DataConnHelper().GetDataTableFromDataBase(CalroVio.Enums.SPName.PartyMst.ToString(), paramsXML, CalroVio.Enums.TransType.getPartyMstList.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Models.ReportCMD rowDT = new Models.ReportCMD();
                        rowDT.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                        rowDT.Name = dt.Rows[i]["Name"].ToString();
                        resultList.Add(rowDT);
                    }
                }

            }
            catch
            {

            }
            return resultList;
        }

        /// <summary>
        /// Passes straight through to GetCommonMstDataByTypeId.
        /// </summary>
        private List<Models.ReportCMD> GetAllCommonMstDataByTypeId(string mstType, string orderbyValue, string dataType)
        {
            return GetCommonMstDataByTypeId(mstType, orderbyValue, dataType);
        }

        /// <summary>
        /// MasterCommon and MasterTaskSpecific read GroupId 0 rows, and Master reads GroupId 1
        /// rows. Any other dataType returns an empty list without a query. An empty orderbyValue
        /// sorts by Name.
        /// </summary>
        private List<Models.ReportCMD> GetCommonMstDataByTypeId(string mstType, string orderbyValue, string dataType)
        {
            if (string.IsNullOrEmpty(orderbyValue))
            {
                orderbyValue = "Name";
            }

            if (dataType.Equals(CalroVio.Enums.LandevelDataTypes.MasterCommon.ToString())|| dataType.Equals(CalroVio.Enums.LandevelDataTypes.MasterTaskSpecific.ToString()))
            {
                // Compared as text with each enum's integer value, so this branch matches only a
                // type list made of that one id, which is then limited to 50 rows.
                if (mstType.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.NATURE_OF_ITEM).ToString()) || mstType.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.ITEMNAMETYPESID).ToString()) || mstType.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.FORMTYPESID).ToString()) || mstType.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.USERBRANCHESLIST).ToString()))
                {
                    string masterQry = "select top(50) * from dbo.Mst where TypeId IN ( " + mstType + ") and GroupId = 0 and Inactive != 1 order by " + orderbyValue;
                    System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                    return PrepareMasterList(dt);
                }
                else if (mstType.Contains(Convert.ToInt32(CalroVio.Enums.MstTypeId.NATURE_OF_ITEM).ToString()) || mstType.Contains(Convert.ToInt32(CalroVio.Enums.MstTypeId.ITEMNAMETYPESID).ToString()) || mstType.Contains(Convert.ToInt32(CalroVio.Enums.MstTypeId.FORMTYPESID).ToString()) || mstType.Contains(Convert.ToInt32(CalroVio.Enums.MstTypeId.USERBRANCHESLIST).ToString()))
                {
                    string masterQry = "select top(50) * from dbo.Mst where TypeId IN ( " + mstType + ") and GroupId = 0 and Inactive != 1 order by " + orderbyValue;
                    System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                    return PrepareMasterList(dt);
                }
                else
                {
                    // All other GroupId 0 type lists load every matching row.
                    string masterQry = "select * from dbo.Mst where TypeId IN ( " + mstType + ") and GroupId = 0 and Inactive != 1 order by " + orderbyValue;
                    System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                    return PrepareMasterList(dt);
                }
            }
            else if (dataType.Equals(CalroVio.Enums.LandevelDataTypes.Master.ToString()))
            {
                string masterQry = "select * from dbo.Mst where TypeId IN ( " + mstType + ") and GroupId = 1 and Inactive != 1 order by " + orderbyValue;
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(masterQry);
                return PrepareMasterList(dt);
            }
            else
            {
                return new List<Models.ReportCMD>();
            }
        }

        /// <summary>
        /// Joins the Ids from GetMstTypeIdsList with commas and no spaces: rows 12 and 15 give
        /// "12,15". No rows give an empty string, which the GetMastersByTypeIds family treats as
        /// nothing to load.
        /// </summary>
        public string GetMstTypeIdListData(int typeId)
        {
            string typeIds = string.Empty;
            var masterList = GetMstTypeIdsList(typeId);
            if (masterList != null && masterList.Count() > 0)
            {
                foreach (Models.ReportCMD data in masterList)
                {
                    if (string.IsNullOrEmpty(typeIds))
                    {
                        typeIds = data.Id.ToString();
                    }
                    else
                    {
                        typeIds = typeIds + "," + data.Id.ToString();
                    }
                }
            }
            return typeIds;
        }
        /// <summary>
        /// One query chooses the source. If typeId is a row of dbo.MstType, that single row is
        /// returned; otherwise every row of dbo.MstTypeGroups with that MstTypeGroupId is returned,
        /// so a group id expands to its member type ids. TypeId and TypeName are copied only when
        /// the columns are present.
        /// </summary>
        private List<Models.ReportCMD> GetMstTypeIdsList(int typeId)
        {
            List<Models.ReportCMD> mstTypeIdsList = new List<Models.ReportCMD>();
            string query = " if exists (Select * from dbo.MstType Where TypeId = " + typeId.ToString() + " )  select * From dbo.MstType where TypeId = " + typeId.ToString() + " else select * from dbo.MstTypeGroups Where  MstTypeGroupId =  " + typeId.ToString();
            System.Data.DataTable mstTypeIdsListTable = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (mstTypeIdsListTable != null && mstTypeIdsListTable.Rows.Count > 0)
            {
                for (int i = 0; i < mstTypeIdsListTable.Rows.Count; i++)
                {
                    Models.ReportCMD modelCMD = new Models.ReportCMD();
                    if (mstTypeIdsListTable.Columns.Contains("TypeId") && mstTypeIdsListTable.Rows[i]["TypeId"] != null)
                    {
                        modelCMD.Id = Convert.ToInt64(mstTypeIdsListTable.Rows[i]["TypeId"]);
                    }
                    if (mstTypeIdsListTable.Columns.Contains("TypeName") && mstTypeIdsListTable.Rows[i]["TypeName"] != null)
                    {
                        modelCMD.Name = mstTypeIdsListTable.Rows[i]["TypeName"].ToString();
                    }
                    mstTypeIdsList.Add(modelCMD);
                }
            }
            return mstTypeIdsList;
        }

        /// <summary>
        /// Runs a query supplied by the caller and maps its rows through PrepareMasterList, so the
        /// query must return MstId and Name. An empty query returns an empty list without touching
        /// the database.
        /// </summary>
        public List<Models.ReportCMD> GetMstList(string query)
        {
            List<Models.ReportCMD> resultCMDList = new List<Models.ReportCMD>();
            if (!string.IsNullOrEmpty(query))
            {
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                resultCMDList = PrepareMasterList(dt);
            }

            return resultCMDList;
        }

        /// <summary>
        /// Same mapping as PrepareReportCMDMasterList: MstId and Name are required, and Code and
        /// Description are copied when present.
        /// </summary>
        private List<Models.ReportCMD> PrepareMasterList(System.Data.DataTable dt)
        {
            List<Models.ReportCMD> resultList = new List<Models.ReportCMD>();

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Models.ReportCMD modelObj = new Models.ReportCMD();
                    modelObj.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    modelObj.Name = dt.Rows[i]["Name"].ToString();
                    if (dt.Columns.Contains("Code"))
                    {
                        modelObj.Code = dt.Rows[i]["Code"].ToString();
                    }
                    if (dt.Columns.Contains("Description"))
                    {
                        modelObj.Description = dt.Rows[i]["Description"].ToString();
                    }
                    resultList.Add(modelObj);
                }
            }

            return resultList;
        }
        #endregion
    }
}
