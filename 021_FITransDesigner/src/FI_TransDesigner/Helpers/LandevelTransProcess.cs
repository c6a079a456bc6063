/*
 * Loads a transaction screen and provides helpers used around it. ScreenLoadingProcess writes the
 * voucher series and number into the header for edit, view or new mode, and asks the database for
 * the next series when none is cached. It then focuses the first control, replays any report
 * action left in the menu item's Tag, and imports report rows held on the open menu item into the
 * body grid. The GetResultBySP family reads a stored procedure's parameter list, fills each
 * parameter from header, row or selected body data, and runs it. Other methods hide buttons on the
 * current transaction window or copy branch preference defaults into header fields.
 */
using BelveLin.Helpers;

using CalroVio;
using CalroVio.Enums;
using CalroVio.Helpers;

using TellaDex;
using TellaDex.Helpers;

using CalveRel.Constants;

using FI_SessionLib.Constants;

using FI_TransDesigner.TransData;

using System;
using System.Collections.Generic;

using System.Data;


using System.Linq;
using System.Windows;
using System.Xml.Linq;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The struct has no fields, so every instance behaves the same and a default value can be
    /// used. All shared state it touches lives in the menu item data, the login session and the
    /// main window.
    /// </summary>
    public struct LandevelTransProcess
    {
        /// <summary>
        /// Runs the fixed load sequence: voucher series and number first, then focus, then the
        /// pending report action, then report body import, and finally the HBinId mirror. Later
        /// steps work on the header that the earlier steps filled. editTransId takes precedence
        /// over viewClicked. When neither applies, the screen is treated as a new transaction.
        /// </summary>
        public void ScreenLoadingProcess(FTransFeaturesData configData, long editTransId, bool viewClicked, LandevelMenuItemData fmData, LandevelBaseTrans baseTrans)
        {
            // One display helper, built from fmData, serves every branch below, so the series and
            // number always reach the header through AddVSMembersToDict.
            VSDisplayHelper vSDisplayHelper = new VSDisplayHelper(fmData);
            // In edit mode the series (VS) and number (VN) already stored in the loaded header are
            // written back through the helper and tagged as Edit.
            if (editTransId > 0)
            {

                // The header's own VS and VN are read and then passed back in with the same
                // header, so the helper sees the stored voucher unchanged.
                vSDisplayHelper.AddVSMembersToDict(configData._headerData.GetStringTValue(FCols.VS.ToString()), configData._headerData.GetIntTValue(FCols.VN.ToString()), configData._headerData, (int)CalroVio.Enums.TransScreenType.Edit);
            }
            else if (viewClicked && configData._editTransDetails._ViewTransId > 0)
            {
                // View mode needs both the click flag and a positive _ViewTransId. A click with
                // _ViewTransId of 0 falls through to new-transaction handling.
                vSDisplayHelper.AddVSMembersToDict(configData._headerData.GetStringTValue(FCols.VS.ToString()), configData._headerData.GetIntTValue(FCols.VN.ToString()), configData._headerData, (int)CalroVio.Enums.TransScreenType.View);
            }
            else
            {
                // New transaction: the database is queried only when no series is cached in fmData
                // and LastVoucherNo is 0 or 1. For example, an empty series with LastVoucherNo 5
                // skips the query and uses the cached empty series with 5. Any non-empty cached
                // series is always reused as it is.
                if (string.IsNullOrEmpty(fmData.LastVoucherSeries))
                {
                    if (fmData.LastVoucherNo == 1 || fmData.LastVoucherNo == 0)
                    {
                        // Builds the XML request sent to the GetNextVS procedure. It is a MenuData
                        // root holding MenuId and User elements, with the menu item id and the
                        // session user id carried as attributes.
                        XElement root = new XElement("MenuData");
                        root.Add(new XElement("MenuId", new XAttribute("MenuItemId", fmData.MenuItemId)));
                        root.Add(new XElement("User", new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId)));
                        // The procedure name and the transaction type both come from enum names
                        // converted to strings.
                        DataTable dt = new DataConnHelper().GetDataTableFromDataBase(SPName.GetNextVS.ToString(), root, TransType.Tran.ToString());
                        // Only the first returned row is read. A null or empty table falls back to
                        // the values cached in fmData.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string vs = dt.Rows[0]["VS"].ToString();
                            int vN = 0;
                            // If VN is missing or not numeric, TryParse leaves vN at 0, and 0 is
                            // still passed on and cached.
                            int.TryParse(dt.Rows[0]["VN"].ToString(), out vN);
                            vSDisplayHelper.AddVSMembersToDict(vs, vN, configData._headerData, (int)CalroVio.Enums.TransScreenType.CreateNew);
                            // Caching the returned series in fmData makes LastVoucherSeries
                            // non-empty, so later loads of this menu item take the cached path and
                            // skip the query.
                            fmData.LastVoucherSeries = vs;
                            fmData.LastVoucherNo = vN;
                        }
                        else
                        {
                            // The query returned nothing, so the empty cached series and the
                            // current LastVoucherNo are used.
                            vSDisplayHelper.AddVSMembersToDict(fmData.LastVoucherSeries, fmData.LastVoucherNo, configData._headerData, (int)CalroVio.Enums.TransScreenType.CreateNew);
                        }
                    }
                    else
                    {
                        // LastVoucherNo is above 1 or negative here, so the cached pair is used
                        // without a query.
                        vSDisplayHelper.AddVSMembersToDict(fmData.LastVoucherSeries, fmData.LastVoucherNo, configData._headerData, (int)CalroVio.Enums.TransScreenType.CreateNew);
                    }
                }
                else
                {
                    // A series is already cached from an earlier load, so the pair is reused
                    // directly.
                    vSDisplayHelper.AddVSMembersToDict(fmData.LastVoucherSeries, fmData.LastVoucherNo, configData._headerData, (int)CalroVio.Enums.TransScreenType.CreateNew);
                }
            }

            // Focus is set only after the voucher fields are in place.
            FControlsFocusHelper controlsFocusHelper = new FControlsFocusHelper();
            controlsFocusHelper.ScreenOpenFirstControlGotFocus(configData);

            // Runs before the report data import. The view, print, edit or delete action it may
            // start works on the header loaded above.
            ReportContextMenuProcess(fmData, baseTrans);

            // Moves rows pushed by a report into the body grid and then recalculates the bill.
            ReportToTransactionDataNavigation(fmData, configData, baseTrans);

            // HBinId is refreshed only when the header defines it. It receives the current BinId
            // master value, so it reflects any change made by the report steps above.
            if (configData._headerData._MyDict.ContainsKey("HBinId"))
            {
                configData._headerData.AssignKeyValue("HBinId", configData._headerData.GetCMDTValue(FCols.BinId.ToString()));

            }
        }

        /// <summary>
        /// Imports rows that a report attached to the open menu item into the Item body grid. Each
        /// row becomes a body row, then the bill is recalculated once. The menu item's
        /// ReportBodyDataSource is always cleared afterwards, even when nothing was imported, so
        /// the same rows are not added again on the next load.
        /// </summary>
        private void ReportToTransactionDataNavigation(LandevelMenuItemData fmData, FTransFeaturesData configData, LandevelBaseTrans baseTrans)
        {

            //if the report data source is assigned in report click then in body grid need to assign the data
            LandevelMenuItem landevelMenu = LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId.Equals(fmData.MenuItemId)).FirstOrDefault();
            // The menu item is looked up by MenuItemId among the session's main-window menu items.
            // Only a source that is a List<DataRow> is handled; any other type is left in place.
            if (landevelMenu != null && landevelMenu.ReportBodyDataSource != null && landevelMenu.ReportBodyDataSource is List<DataRow>)
            {
                List<DataRow> datatable = landevelMenu.ReportBodyDataSource as List<DataRow>;
                // An empty list skips the import but still reaches the clearing step below.
                if (datatable.Count > 0)
                {
                    FIDevExpHelper helper = new FIDevExpHelper();
                    // Builds the body grid definition for the Item tab. Its bodyColsList controls
                    // which columns can be filled.
                    BFD bfdTable = helper.GetBFD(FTabs.Item.ToString(), configData);
                    // With no body columns configured there is nothing to map, so no row is
                    // imported.
                    if (bfdTable.bodyColsList != null && bfdTable.bodyColsList.Count > 0)
                    {
                        List<string> trnasColumnNameList = new List<string>();
                        // The column names come from the first row's table. All rows are read
                        // through these columns, so the list must hold rows of a single table.
                        DataColumnCollection dc = datatable[0].Table.Columns;
                        foreach (DataColumn column in dc)
                        {
                            trnasColumnNameList.Add(column.ColumnName.ToString());
                        }

                        // Rows are imported only if at least one report column matches a body
                        // column name. For example, report columns ProdId and Qty with body
                        // columns Qty and Rate share Qty and pass. The matched list itself is not
                        // used further.
                        List<string> commonColList = bfdTable.bodyColsList.Select(x => x.ColumnName).Intersect(trnasColumnNameList.Select(y => y)).ToList();
                        if (commonColList != null && commonColList.Count > 0)
                        {
                            for (int i = 0; i < datatable.Count; i++)
                            {
                                // Each imported row starts from the default dictionary for the
                                // body columns, so columns missing from the report keep their
                                // defaults.
                                FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(helper.GetBodyDict(bfdTable)));
                                foreach (DataColumn column in dc)
                                {
                                    // ProdId is added to the row even when the body dictionary
                                    // lacks it, typed as Long and holding the raw report value.
                                    if (column.ColumnName.ToString().Equals(FCols.ProdId.ToString()))
                                    {
                                        rowData.AddMemberToDict(FCols.ProdId.ToString(), FDataTypes.Long.ToString(), datatable[i][column.ColumnName.ToString()]);

                                    }
                                    // ItemName is also added with the Long data type. Its value is
                                    // later read back as a long for the item entry's ParentId.
                                    if (column.ColumnName.ToString().Equals(FCols.ItemName.ToString()))
                                    {
                                        rowData.AddMemberToDict(FCols.ItemName.ToString(), FDataTypes.Long.ToString(), datatable[i][column.ColumnName.ToString()]);

                                    }
                                    // Copies every report column that the row dictionary knows,
                                    // except RNo and TransId, so the report's row number and
                                    // transaction id are not carried into the new body row.
                                    if (rowData._MyDict.ContainsKey(column.ColumnName.ToString()) &&
                                       !column.ColumnName.ToString().Equals("RNo") &&
                                       !column.ColumnName.ToString().Equals("TransId"))
                                    {
                                        rowData.AssignKeyValue(column.ColumnName.ToString(), datatable[i][column.ColumnName.ToString()]);

                                    }
                                }
                                // Always true after the ItemName step when the report has an
                                // ItemName column. It builds the Items list that holds a single
                                // master entry for the product.
                                if (rowData._MyDict.ContainsKey(FCols.ItemName.ToString()))
                                {
                                    List<CommonMstData> listMemberList = new List<CommonMstData>();
                                    CommonMstData mstData = new CommonMstData();
                                    // The entry's Id is the ProdId and its ParentId is the
                                    // ItemName value. The Name comes from the Prod field with
                                    // leading and trailing commas removed; for example ",Soap,"
                                    // becomes "Soap".
                                    mstData.Id = rowData.GetLongTValue(FCols.ProdId.ToString());
                                    mstData.Name = rowData.GetStringTValue(FCols.Prod.ToString()).Trim(',');
                                    mstData.ParentId = rowData.GetLongTValue(FCols.ItemName.ToString());
                                    listMemberList.Add(mstData);

                                    // Stored under Items with the ObsCmn data type, holding the
                                    // one-element list.
                                    rowData.AddMemberToDict(FCols.Items.ToString(), FDataTypes.ObsCmn.ToString(), listMemberList);
                                }
                                // The row is added to the grid source before BodyValuesFilling
                                // runs for it, so the filling sees the row already in the source.
                                helper.AddItemsToSource(bfdTable, rowData);
                                // Called with zero numeric arguments, an empty string and a fresh
                                // FTransFeaturesData, not the screen's configData.
                                baseTrans.BodyValuesFilling(bfdTable, rowData, 0, 0, string.Empty, new FTransFeaturesData());
                            }
                            //calculations
                            baseTrans.BillValueCalculation(bfdTable, string.Empty);
                        }
                    }
                }
                // Cleared whenever the source was a List<DataRow>, whatever the import did, so a
                // reload does not import the rows twice.
                landevelMenu.ReportBodyDataSource = null;
            }
        }

        /// <summary>
        /// Sets a default branch only when the session lists required branches and the header's
        /// BranchId master has Id 0. The first listed branch's id is used. A header that already
        /// has a non-zero branch is left as it is.
        /// </summary>
        public void SetBranchId(FTransDynamicData headerData)
        {
            if (LoginUserSession._userRequiredBranchesList != null && LoginUserSession._userRequiredBranchesList.Count > 0)
            {
                if (headerData.GetCMDTValue(FCols.BranchId.ToString()).Id == 0)
                {
                    headerData.AssignKeyValue(FCols.BranchId.ToString(), LoginUserSession._userRequiredBranchesList[0].BranchId);
                }

            }
        }
        /// <summary>
        /// Replays an action that a report stored in fmData.Tag. It handles a single
        /// FReportToTransData (view, print, edit, delete) or a list for bulk print or bulk delete.
        /// Each handled item is consumed from Tag so that the next load does not run it again.
        /// </summary>
        private void ReportContextMenuProcess(LandevelMenuItemData fmData, LandevelBaseTrans baseTrans)
        {
            // A null Tag means no report action is pending.
            if (fmData.Tag != null)
            {
                if (fmData.Tag is FReportToTransData)
                {
                    FReportToTransData rTData = (FReportToTransData)fmData.Tag;
                    // A record without a positive TransId is ignored, and its action name stays in
                    // Tag.
                    if (rTData.TransId > 0)
                    {
                        // The match on the action name is exact and case-sensitive. Unknown names
                        // do nothing.
                        switch (rTData.ContextMenuItemName)
                        {
                            case "View":
                                // The name is cleared and written back to Tag before the action
                                // runs, so a later screen load sees no pending action.
                                rTData.ContextMenuItemName = string.Empty;
                                fmData.Tag = rTData;
                                baseTrans.ViewTransaction(false);
                                break;
                            case "Print":
                                rTData.ContextMenuItemName = string.Empty;
                                fmData.Tag = rTData;
                                // Buttons that save or change data are hidden first, so the screen
                                // opened for printing cannot be saved. The transaction is then
                                // reprinted and the screen refreshed.
                                DisableSaveButtonsWhenPrintFromReport(baseTrans);
                                baseTrans.ReprintTransaction(false);
                                baseTrans.RefreshTransaction();
                                break;
                            case "Edit":
                                // Edit runs only while the edit button is visible, so it follows
                                // whatever rules already hid that button. If the button is hidden,
                                // the name is not cleared and stays in Tag.
                                if (baseTrans._FTransInterfaceDesign != null)
                                {
                                    if (baseTrans._FTransInterfaceDesign is FTransInterfaceDesign designInterface)
                                    {
                                        if (designInterface.btnEdit.Visibility == Visibility.Visible)
                                        {
                                            rTData.ContextMenuItemName = string.Empty;
                                            fmData.Tag = rTData;
                                            baseTrans.EditTransaction(false);
                                        }
                                    }
                                }
                                break;

                            case "Delete":
                                // Delete follows the same rule, based on the visibility of the
                                // delete button.
                                if (baseTrans._FTransInterfaceDesign != null)
                                {
                                    if (baseTrans._FTransInterfaceDesign is FTransInterfaceDesign designInterface)
                                    {
                                        if (designInterface.btnDelete.Visibility == Visibility.Visible)
                                        {
                                            rTData.ContextMenuItemName = string.Empty;
                                            fmData.Tag = rTData;
                                            baseTrans.DeleteTransaction(false);
                                        }
                                    }
                                }
                                break;
                        }

                    }

                }
                else
                {
                    // Bulk print: each entry is turned into an FReportToTransData and placed in
                    // Tag for one ReprintTransaction call, and Tag is set to null right after. Tag
                    // is therefore null once the loop ends.
                    if (fmData.Tag is List<BulkPrintData> bulkPrintList)
                    {
                        for (int i = 0; i < bulkPrintList.Count; i++)
                        {
                            FReportToTransData rTData = new FReportToTransData();
                            rTData.MenuItemId = Convert.ToInt32(bulkPrintList[i].MenuItemId);
                            rTData.TransId = Convert.ToInt64(bulkPrintList[i].TransId);
                            rTData.VSNo = bulkPrintList[i].VSNo;
                            rTData.VS = bulkPrintList[i].VS;
                            // A VN that is not numeric gives VNo 0 rather than an error.
                            int.TryParse(bulkPrintList[i].VN, out int vNo);
                            rTData.VNo = vNo;
                            fmData.Tag = rTData;
                            // Called on every pass. Hiding already hidden buttons changes nothing.
                            DisableSaveButtonsWhenPrintFromReport(baseTrans);
                            baseTrans.ReprintTransaction(false);
                            fmData.Tag = null;
                        }
                        // The screen is refreshed once after all reprints, not after each one.
                        baseTrans.RefreshTransaction();
                    }
                    else if (fmData.Tag is List<BulkDeleteData> listBulkDeleteData)
                    {
                        // Bulk delete runs only while the delete button is visible. Otherwise the
                        // whole list stays in Tag untouched.
                        if (baseTrans._FTransInterfaceDesign != null)
                        {
                            if (baseTrans._FTransInterfaceDesign is FTransInterfaceDesign designInterface)
                            {
                                if (designInterface.btnDelete.Visibility == Visibility.Visible)
                                {
                                    for (int i = 0; i < listBulkDeleteData.Count; i++)
                                    {
                                        FReportToTransData rTData = new FReportToTransData();
                                        rTData.MenuItemId = Convert.ToInt32(listBulkDeleteData[i].MenuItemId);
                                        rTData.TransId = Convert.ToInt64(listBulkDeleteData[i].TransId);
                                        rTData.VSNo = listBulkDeleteData[i].VoucherNo;
                                        // Set on every record of the batch, and each delete runs
                                        // with its own record in Tag. Tag is nulled after each
                                        // delete and the screen is refreshed once at the end.
                                        rTData.DoNotShowMsgWhileDelete = true;
                                        fmData.Tag = rTData;
                                        baseTrans.DeleteTransaction(false);
                                        fmData.Tag = null;
                                    }
                                    baseTrans.RefreshTransaction();
                                }
                            }
                        }

                    }
                }


            }
        }

        /// <summary>
        /// Collapses the edit, delete, save, print, import-save, update and update-print buttons.
        /// It does nothing unless the design interface is an FTransInterfaceDesign. Nothing here
        /// makes them visible again.
        /// </summary>
        public void DisableSaveButtonsWhenPrintFromReport(LandevelBaseTrans baseTrans)
        {
            if (baseTrans._FTransInterfaceDesign != null && baseTrans._FTransInterfaceDesign is FTransInterfaceDesign designInterface)
            {
                designInterface.btnEdit.Visibility = Visibility.Collapsed;
                designInterface.btnDelete.Visibility = Visibility.Collapsed;
                designInterface.btnSave.Visibility = Visibility.Collapsed;
                designInterface.btnPrint.Visibility = Visibility.Collapsed;
                designInterface.btnImportSave.Visibility = Visibility.Collapsed;
                designInterface.btnUpdate.Visibility = Visibility.Collapsed;
                designInterface.btnUpdatePrint.Visibility = Visibility.Collapsed;
            }
        }




        /// <summary>
        /// Returns a column's value in posting form, converted by GetValuesOfDict according to the
        /// column's data type. A missing column or a null value gives the two-character text '' (a
        /// pair of single quotes), so the parameter string always receives a quoted value rather
        /// than nothing.
        /// </summary>
        private object GetValue(FTransDynamicData headerData, string colName)
        {
            FTransValuesData values = headerData.GetValue(colName);
            if (values != null && values.TValue != null)
            {
                GetValuesOfDict getValuesOfDict = new GetValuesOfDict();
                return getValuesOfDict.GetValueForPosting(values.DataType, values.TValue);
            }
            else
                return "''";
        }


        /// <summary>
        /// Runs a stored procedure with every parameter set to the same text, defparamaters. The
        /// parameter list is read from the database for the procedure name, and the call is then
        /// made through GetDataBaseResultHelper.
        /// </summary>
        public DataTable GetResultBySP(string storedProcName, string defparamaters)
        {
            Dictionary<string, string> analatedparamaters = new Dictionary<string, string>();
            string procedurename = string.Empty;

            // A leading "dbo" schema, matched case-insensitively, is dropped for the parameter
            // lookup. For example, "DBO.GetStock" is looked up as "GetStock" and "sales.GetStock"
            // is looked up whole. For "dbo.a.b" only "a" is kept.
            string[] splittedForwarding = storedProcName.Split('.');
            if (splittedForwarding != null && splittedForwarding.Count() > 1)
            {
                if (splittedForwarding[0].ToLower().Equals("dbo"))
                {
                    procedurename = splittedForwarding[1];
                }
                else
                    procedurename = storedProcName;
            }
            else
                procedurename = storedProcName;


            string paramaters = string.Empty;
            TransToolHelper transToolHelper = new TransToolHelper();
            // Each returned row describes one parameter through its Parameter_name and Type
            // columns. A null or empty table leaves both the value string and the dictionary
            // empty.
            DataTable splitDTB = transToolHelper.GetInputsFromSPNameQuery(procedurename);
            if (splitDTB != null && splitDTB.Rows.Count > 0)
            {
                for (int i = 0; i < splitDTB.Rows.Count; i++)
                {
                    string item = string.Empty;
                    string parameter_name = splitDTB.Rows[i]["Parameter_name"].ToString();
                    string type_name = splitDTB.Rows[i]["Type"].ToString();
                    // Rows with an empty parameter name are skipped and contribute no value.
                    if (!string.IsNullOrEmpty(parameter_name))
                    {
                        // The type is lowercased before matching. nvarchar, nvarchar(250),
                        // nvarchar(max), xml and datetime are all declared as nvarchar(max), and
                        // decimal becomes decimal(18,6). For example, "@FromDate" of type
                        // "DateTime" gives "@FromDate nvarchar(max)". Any other type, such as
                        // "nvarchar(100)", is kept with its original spelling.
                        switch (type_name.ToLower().ToString())
                        {
                            case "nvarchar":
                            case "nvarchar(250)":
                            case "nvarchar(max)":
                            case "xml":
                            case "datetime":
                                item = parameter_name + " " + "nvarchar(max)";
                                break;
                            case "decimal":
                                item = parameter_name + " " + "decimal(18,6)";
                                break;
                            default:
                                item = parameter_name + " " + type_name;
                                break;
                        }

                        // The dictionary maps each declaration text ("name type") to the value
                        // given for it.
                        if (!analatedparamaters.ContainsKey(parameter_name))
                        {
                            analatedparamaters.Add(item, defparamaters);
                        }


                        // Values are joined with " , " in the procedure's parameter order. For
                        // example, two parameters with defparamaters "5" give "5 , 5".
                        if (!string.IsNullOrEmpty(paramaters))
                        {
                            paramaters = paramaters + " , " + defparamaters;
                        }
                        else
                        {
                            paramaters = defparamaters;
                        }
                    }
                }
            }

            // The original name, including any schema, is used for execution. The stripped name
            // served only for the parameter lookup.
            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            return getDataBaseResultHelper.GetDataTableBySPName(storedProcName, paramaters, analatedparamaters);
        }

        /// <summary>
        /// Same as the header-only overload, but also hands the caller the parameter list table
        /// through dt1. dt1 may be null or empty.
        /// </summary>
        public DataTable GetResultBySP(string storedProcName, FTransDynamicData headerData, out DataTable dt1)
        {
            Dictionary<string, string> analatedparamaters = new Dictionary<string, string>();
            string procedurename = string.Empty;

            string[] splittedForwarding = storedProcName.Split('.');
            if (splittedForwarding != null && splittedForwarding.Count() > 1)
            {
                if (splittedForwarding[0].ToLower().Equals("dbo"))
                {
                    procedurename = splittedForwarding[1];
                }
                else
                    procedurename = storedProcName;
            }
            else
                procedurename = storedProcName;


            string paramaters = string.Empty;
            TransToolHelper transToolHelper = new TransToolHelper();
            dt1 = transToolHelper.GetInputsFromSPNameQuery(procedurename);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    string item = string.Empty;
                    string parameter_name = dt1.Rows[i]["Parameter_name"].ToString();
                    string type_name = dt1.Rows[i]["Type"].ToString();
                    if (!string.IsNullOrEmpty(parameter_name))
                    {
                        // A parameter name minus every '@' is used as the header field name. For
                        // example, "@BranchId" reads the header's BranchId.
                        string filedName = parameter_name.Replace("@", "");
                        switch (type_name.ToLower().ToString())
                        {
                            case "nvarchar":
                            case "nvarchar(250)":
                            case "nvarchar(max)":
                            case "xml":
                            case "datetime":
                                item = parameter_name + " " + "nvarchar(max)";
                                break;
                            case "decimal":
                                item = parameter_name + " " + "decimal(18,6)";
                                break;
                            default:
                                item = parameter_name + " " + type_name;
                                break;
                        }

                        // A field missing from the header gives '' through GetValue, so every
                        // listed parameter still receives a value.
                        string inputdata = GetValue(headerData, filedName).ToString();
                        if (!analatedparamaters.ContainsKey(parameter_name))
                        {
                            analatedparamaters.Add(item, inputdata);
                        }


                        if (!string.IsNullOrEmpty(paramaters))
                        {
                            paramaters = paramaters + " , " + inputdata;
                        }
                        else
                        {
                            paramaters = inputdata;
                        }
                    }
                }
            }

            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            return getDataBaseResultHelper.GetDataTableBySPName(storedProcName, paramaters, analatedparamaters);
        }

        /// <summary>
        /// Fills each procedure parameter from the header field of the same name, without the '@',
        /// using the same name stripping, type mapping and joining as the other overloads.
        /// </summary>
        public DataTable GetResultBySP(string storedProcName, FTransDynamicData headerData)
        {
            Dictionary<string, string> analatedparamaters = new Dictionary<string, string>();
            string procedurename = string.Empty;

            string[] splittedForwarding = storedProcName.Split('.');
            if (splittedForwarding != null && splittedForwarding.Count() > 1)
            {
                if (splittedForwarding[0].ToLower().Equals("dbo"))
                {
                    procedurename = splittedForwarding[1];
                }
                else
                    procedurename = storedProcName;
            }
            else
                procedurename = storedProcName;


            string paramaters = string.Empty;
            TransToolHelper transToolHelper = new TransToolHelper();
            DataTable splitDTB = transToolHelper.GetInputsFromSPNameQuery(procedurename);
            if (splitDTB != null && splitDTB.Rows.Count > 0)
            {
                for (int i = 0; i < splitDTB.Rows.Count; i++)
                {
                    string item = string.Empty;
                    string parameter_name = splitDTB.Rows[i]["Parameter_name"].ToString();
                    string type_name = splitDTB.Rows[i]["Type"].ToString();
                    if (!string.IsNullOrEmpty(parameter_name))
                    {
                        string filedName = parameter_name.Replace("@", "");
                        switch (type_name.ToLower().ToString())
                        {
                            case "nvarchar":
                            case "nvarchar(250)":
                            case "nvarchar(max)":
                            case "xml":
                            case "datetime":
                                item = parameter_name + " " + "nvarchar(max)";
                                break;
                            case "decimal":
                                item = parameter_name + " " + "decimal(18,6)";
                                break;
                            default:
                                item = parameter_name + " " + type_name;
                                break;
                        }

                        string inputdata = GetValue(headerData, filedName).ToString();
                        if (!analatedparamaters.ContainsKey(parameter_name))
                        {
                            analatedparamaters.Add(item, inputdata);
                        }


                        if (!string.IsNullOrEmpty(paramaters))
                        {
                            paramaters = paramaters + " , " + inputdata;
                        }
                        else
                        {
                            paramaters = inputdata;
                        }
                    }
                }
            }

            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            return getDataBaseResultHelper.GetDataTableBySPName(storedProcName, paramaters, analatedparamaters);
        }

        /// <summary>
        /// Fills each parameter from the body row when the row has a field of that name, and from
        /// the header otherwise. For example, if both hold Rate, the row's Rate is used.
        /// </summary>
        public DataTable GetResultBySP(string storedProcName, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            Dictionary<string, string> analatedparamaters = new Dictionary<string, string>();
            string procedurename = string.Empty;

            string[] splittedForwarding = storedProcName.Split('.');
            if (splittedForwarding != null && splittedForwarding.Count() > 1)
            {
                if (splittedForwarding[0].ToLower().Equals("dbo"))
                {
                    procedurename = splittedForwarding[1];
                }
                else
                    procedurename = storedProcName;
            }
            else
                procedurename = storedProcName;


            string paramaters = string.Empty;
            TransToolHelper transToolHelper = new TransToolHelper();
            DataTable splitDTB = transToolHelper.GetInputsFromSPNameQuery(procedurename);
            if (splitDTB != null && splitDTB.Rows.Count > 0)
            {
                for (int i = 0; i < splitDTB.Rows.Count; i++)
                {
                    string item = string.Empty;
                    string parameter_name = splitDTB.Rows[i]["Parameter_name"].ToString();
                    string type_name = splitDTB.Rows[i]["Type"].ToString();
                    if (!string.IsNullOrEmpty(parameter_name))
                    {
                        string filedName = parameter_name.Replace("@", "");
                        switch (type_name.ToLower().ToString())
                        {
                            case "nvarchar":
                            case "nvarchar(250)":
                            case "nvarchar(max)":
                            case "xml":
                            case "datetime":
                                item = parameter_name + " " + "nvarchar(max)";
                                break;
                            case "decimal":
                                item = parameter_name + " " + "decimal(18,6)";
                                break;
                            default:
                                item = parameter_name + " " + type_name;
                                break;
                        }
                        string inputdata = string.Empty;
                        // The row is checked first. A field absent from both gives '' through the
                        // header lookup.
                        if (rowData._MyDict.ContainsKey(filedName))
                        {
                            inputdata = GetValue(rowData, filedName).ToString();
                        }
                        else
                        {
                            inputdata = GetValue(headerData, filedName).ToString();
                        }


                        if (!analatedparamaters.ContainsKey(parameter_name))
                        {
                            analatedparamaters.Add(item, inputdata);
                        }


                        if (!string.IsNullOrEmpty(paramaters))
                        {
                            paramaters = paramaters + " , " + inputdata;
                        }
                        else
                        {
                            paramaters = inputdata;
                        }
                    }
                }
            }

            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            return getDataBaseResultHelper.GetDataTableBySPName(storedProcName, paramaters, analatedparamaters);
        }

        /// <summary>
        /// Fills parameters for a pending-documents query. Header fields win. Otherwise the value
        /// comes from the selected body rows: one row is read directly, while several rows are
        /// combined into a single quoted, comma-separated list. With no selected rows, such a
        /// parameter gets an empty value.
        /// </summary>
        public DataTable GetResultBySPForPendings(string storedProcName, FTransDynamicData headerData, List<FTransDynamicData> selectedbodyDataSource)
        {
            Dictionary<string, string> analatedparamaters = new Dictionary<string, string>();
            string procedurename = string.Empty;

            string[] splittedForwarding = storedProcName.Split('.');
            if (splittedForwarding != null && splittedForwarding.Count() > 1)
            {
                if (splittedForwarding[0].ToLower().Equals("dbo"))
                {
                    procedurename = splittedForwarding[1];
                }
                else
                    procedurename = storedProcName;
            }
            else
                procedurename = storedProcName;


            string paramaters = string.Empty;
            TransToolHelper transToolHelper = new TransToolHelper();
            DataTable splitDTB = transToolHelper.GetInputsFromSPNameQuery(procedurename);
            if (splitDTB != null && splitDTB.Rows.Count > 0)
            {
                for (int i = 0; i < splitDTB.Rows.Count; i++)
                {
                    string item = string.Empty;
                    string parameter_name = splitDTB.Rows[i]["Parameter_name"].ToString();
                    string type_name = splitDTB.Rows[i]["Type"].ToString();
                    if (!string.IsNullOrEmpty(parameter_name))
                    {
                        string filedName = parameter_name.Replace("@", "");
                        switch (type_name.ToLower().ToString())
                        {
                            case "nvarchar":
                            case "nvarchar(250)":
                            case "nvarchar(max)":
                            case "xml":
                            case "datetime":
                                item = parameter_name + " " + "nvarchar(max)";
                                break;
                            case "decimal":
                                item = parameter_name + " " + "decimal(18,6)";
                                break;
                            default:
                                item = parameter_name + " " + type_name;
                                break;
                        }
                        string inputdata = string.Empty;
                        if (headerData._MyDict.ContainsKey(filedName))
                        {
                            inputdata = GetValue(headerData, filedName).ToString();
                        }
                        else
                        {
                            // A single selected row uses GetValue, so a missing or null field
                            // gives ''.
                            if (selectedbodyDataSource.Count == 1)
                            {
                                inputdata = GetValue(selectedbodyDataSource[0], filedName).ToString();
                            }
                            else if (selectedbodyDataSource.Count > 1)
                            {
                                // With several rows, each row's non-empty posting value, formed by
                                // GetValueForPostingForPendings, is appended with a comma. Rows
                                // whose field is missing or null are skipped.
                                string inputData = string.Empty;
                                for (int j = 0; j < selectedbodyDataSource.Count; j++)
                                {
                                    FTransValuesData values = selectedbodyDataSource[j].GetValue(filedName);
                                    if (values != null && values.TValue != null)
                                    {
                                        GetValuesOfDict getValuesOfDict = new GetValuesOfDict();
                                        object newvalue = getValuesOfDict.GetValueForPostingForPendings(values.DataType, values.TValue);
                                        if (newvalue != null && !string.IsNullOrEmpty(newvalue.ToString()))
                                        {
                                            if (!string.IsNullOrEmpty(inputData))
                                            {
                                                inputData = inputData + "," + newvalue.ToString();
                                            }
                                            else
                                            {
                                                inputData = newvalue.ToString();
                                            }

                                        }
                                    }
                                }
                                // The joined list is wrapped in single quotes, with any quote
                                // inside doubled. For example, values 12 and 15 give '12,15', and
                                // no usable values give ''.
                                inputdata = "'" + inputData.Replace("'", "''") + "'";
                            }
                        }

                        if (!analatedparamaters.ContainsKey(parameter_name))
                        {
                            analatedparamaters.Add(item, inputdata);
                        }


                        if (!string.IsNullOrEmpty(paramaters))
                        {
                            paramaters = paramaters + " , " + inputdata;
                        }
                        else
                        {
                            paramaters = inputdata;
                        }
                    }
                }
            }

            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            return getDataBaseResultHelper.GetDataTableBySPName(storedProcName, paramaters, analatedparamaters);
        }

        /// <summary>
        /// Fills parameters for a custom button. Header fields win, then the selected row. A
        /// parameter found in neither gets an empty value, not ''.
        /// </summary>
        public DataTable GetResultBySPForCustomButtonClick(string storedProcName, FTransDynamicData headerData, FTransDynamicData selectedRowData)
        {
            Dictionary<string, string> analatedparamaters = new Dictionary<string, string>();
            string procedurename = string.Empty;

            string[] splittedForwarding = storedProcName.Split('.');
            if (splittedForwarding != null && splittedForwarding.Count() > 1)
            {
                if (splittedForwarding[0].ToLower().Equals("dbo"))
                {
                    procedurename = splittedForwarding[1];
                }
                else
                    procedurename = storedProcName;
            }
            else
                procedurename = storedProcName;


            string paramaters = string.Empty;
            TransToolHelper transToolHelper = new TransToolHelper();
            DataTable splitDTB = transToolHelper.GetInputsFromSPNameQuery(procedurename);
            if (splitDTB != null && splitDTB.Rows.Count > 0)
            {
                for (int i = 0; i < splitDTB.Rows.Count; i++)
                {
                    string item = string.Empty;
                    string parameter_name = splitDTB.Rows[i]["Parameter_name"].ToString();
                    string type_name = splitDTB.Rows[i]["Type"].ToString();
                    if (!string.IsNullOrEmpty(parameter_name))
                    {
                        string filedName = parameter_name.Replace("@", "");
                        switch (type_name.ToLower().ToString())
                        {
                            case "nvarchar":
                            case "nvarchar(250)":
                            case "nvarchar(max)":
                            case "xml":
                            case "datetime":
                                item = parameter_name + " " + "nvarchar(max)";
                                break;
                            case "decimal":
                                item = parameter_name + " " + "decimal(18,6)";
                                break;
                            default:
                                item = parameter_name + " " + type_name;
                                break;
                        }
                        string inputdata = string.Empty;
                        if (headerData._MyDict.ContainsKey(filedName))
                        {
                            inputdata = GetValue(headerData, filedName).ToString();
                        }
                        else
                        {
                            if (selectedRowData._MyDict.ContainsKey(filedName))
                            {
                                inputdata = GetValue(selectedRowData, filedName).ToString();
                            }
                        }

                        if (!analatedparamaters.ContainsKey(parameter_name))
                        {
                            analatedparamaters.Add(item, inputdata);
                        }


                        if (!string.IsNullOrEmpty(paramaters))
                        {
                            paramaters = paramaters + " , " + inputdata;
                        }
                        else
                        {
                            paramaters = inputdata;
                        }

                    }
                }
            }

            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            return getDataBaseResultHelper.GetDataTableBySPName(storedProcName, paramaters, analatedparamaters);
        }

        /// <summary>
        /// Collapses the edit and delete buttons on the transaction window, if the first child of
        /// the main panel's LayoutRoot is an FTransWinUserControl with an FTransInterfaceDesign.
        /// Only the first child is examined, and nothing happens otherwise.
        /// </summary>
        public void DisableTransWindowButtonsForCYRARELStockAdit()
        {
            BranoVo.MainPanel panel = System.Windows.Application.Current.MainWindow.Content as BranoVo.MainPanel;
            if (panel != null && panel.LayoutRoot.Children.Count > 0)
            {
                FTransWinUserControl transWindow = panel.LayoutRoot.Children[0] as FTransWinUserControl;
                if (transWindow != null && transWindow._FTransInterfaceDesign != null && transWindow._FTransInterfaceDesign is FTransInterfaceDesign designInterface)
                {
                    designInterface.btnEdit.Visibility = Visibility.Collapsed;
                    designInterface.btnDelete.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Does exactly what the CYRAREL variant does: it collapses edit and delete on the
        /// transaction window found as the first child of LayoutRoot.
        /// </summary>
        public void DisableTransWindowButtonsForFMCGStockAdit()
        {
            BranoVo.MainPanel panel = System.Windows.Application.Current.MainWindow.Content as BranoVo.MainPanel;
            if (panel != null && panel.LayoutRoot.Children.Count > 0)
            {
                FTransWinUserControl transWindow = panel.LayoutRoot.Children[0] as FTransWinUserControl;
                if (transWindow != null && transWindow._FTransInterfaceDesign != null && transWindow._FTransInterfaceDesign is FTransInterfaceDesign designInterface)
                {
                    designInterface.btnEdit.Visibility = Visibility.Collapsed;
                    designInterface.btnDelete.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Runs when the session's IsZRA equals CompanyIsZRA.No, or when ZRASmartInvoiceValidation
        /// returns true. The validation is not called when IsZRA is No. It then collapses the edit,
        /// delete and cancel buttons on the first transaction window.
        /// </summary>
        public void DisableTransWindowButtons()
        {
            TellaDex.Helpers.ZRAHelper zraHelper = new TellaDex.Helpers.ZRAHelper();
            if (LoginUserSession.IsZRA.Equals((int)CompanyIsZRA.No) || zraHelper.ZRASmartInvoiceValidation())
            {
                BranoVo.MainPanel panel = System.Windows.Application.Current.MainWindow.Content as BranoVo.MainPanel;
                if (panel != null && panel.LayoutRoot.Children.Count > 0)
                {
                    FTransWinUserControl transWindow = panel.LayoutRoot.Children[0] as FTransWinUserControl;
                    if (transWindow != null && transWindow._FTransInterfaceDesign != null && transWindow._FTransInterfaceDesign is FTransInterfaceDesign designInterface)
                    {
                        designInterface.btnEdit.Visibility = Visibility.Collapsed;
                        designInterface.btnDelete.Visibility = Visibility.Collapsed;
                        designInterface.btnCancel.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
        /// <summary>
        /// Depends only on ZRASmartInvoiceValidation, not on the session's IsZRA flag. On success
        /// it collapses edit, delete, cancel, save, update and print.
        /// </summary>
        public void DisableTransWindowButtonsForZRAImports()
        {          
            TellaDex.Helpers.ZRAHelper zraHelper = new TellaDex.Helpers.ZRAHelper();
            if (zraHelper.ZRASmartInvoiceValidation())
            {
                BranoVo.MainPanel panel = System.Windows.Application.Current.MainWindow.Content as BranoVo.MainPanel;
                if (panel != null && panel.LayoutRoot.Children.Count > 0)
                {
                    FTransWinUserControl transWindow = panel.LayoutRoot.Children[0] as FTransWinUserControl;
                    if (transWindow != null && transWindow._FTransInterfaceDesign != null && transWindow._FTransInterfaceDesign is FTransInterfaceDesign designInterface)
                    {
                        designInterface.btnEdit.Visibility = Visibility.Collapsed;
                        designInterface.btnDelete.Visibility = Visibility.Collapsed;
                        designInterface.btnCancel.Visibility = Visibility.Collapsed;
                        designInterface.btnSave.Visibility = Visibility.Collapsed;
                        designInterface.btnUpdate.Visibility = Visibility.Collapsed;
                        designInterface.btnPrint.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
       

        /// <summary>
        /// No condition is checked. It collapses nine action buttons on the first transaction
        /// window and makes the configuration button visible, which is the only button this file
        /// ever shows.
        /// </summary>
        public void DisableTransWindowButtonsForEFRIS()
        {
            BranoVo.MainPanel panel = System.Windows.Application.Current.MainWindow.Content as BranoVo.MainPanel;
            if (panel != null && panel.LayoutRoot.Children.Count > 0)
            {
                FTransWinUserControl transWindow = panel.LayoutRoot.Children[0] as FTransWinUserControl;
                if (transWindow != null && transWindow._FTransInterfaceDesign != null && transWindow._FTransInterfaceDesign is FTransInterfaceDesign designInterface)
                {
                    designInterface.btnEdit.Visibility = Visibility.Collapsed;
                    designInterface.btnDelete.Visibility = Visibility.Collapsed;
                    designInterface.btnPrintDesign.Visibility = Visibility.Collapsed;
                    designInterface.btnPrint.Visibility = Visibility.Collapsed;
                    designInterface.btnReprint.Visibility = Visibility.Collapsed;
                    designInterface.btnManualVoucher.Visibility = Visibility.Collapsed;
                    designInterface.btnView.Visibility = Visibility.Collapsed;
                    designInterface.btnImport.Visibility = Visibility.Collapsed;
                    designInterface.btnGenerateStatement.Visibility = Visibility.Collapsed;
                    designInterface.btnConfiguration.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Writes one preference value into a header field. Values that are empty or exactly "0"
        /// are ignored, as are columns the header does not contain. BranchId is always replaced.
        /// Any other field whose master value already has a positive Id keeps that value. Otherwise
        /// master-type fields get a new CommonMstData built from the id and name, and other fields
        /// get the raw text.
        /// </summary>
        public void CheckHeaderValueAndAssign(string colName, string colvalue, string name,
            FTransDynamicData headerData)
        {
            if (!string.IsNullOrEmpty(colvalue) && !(colvalue.Equals("0")))
            {
                FTransValuesData values = headerData.GetValue(colName);
                if (values != null)
                {
                    if (colName.Equals(FCols.BranchId.ToString()))
                    {
                        // CMDT, CMGR, Item, Lnk and OldLink are the master-type data types that
                        // take an id-and-name pair. A non-numeric colvalue makes TryParse give Id
                        // 0.
                        if (values.DataType.Equals(FDataTypes.CMDT.ToString()) || values.DataType.Equals(FDataTypes.CMGR.ToString()) || values.DataType.Equals(FDataTypes.Item.ToString()) || values.DataType.Equals(FDataTypes.Lnk.ToString()) || values.DataType.Equals(FDataTypes.OldLink.ToString()))
                        {
                            long.TryParse(colvalue, out long Id);
                            CommonMstData commonMstData = new CommonMstData(Id, name);
                            headerData.AssignKeyValue(colName, commonMstData);
                        }
                        else
                            headerData.AssignKeyValue(colName, colvalue);
                    }

                    else
                    if (values.CommonMst != null && values.CommonMst.Id > 0)
                    {
                        // Keeps the existing master entry and does not use colvalue. For example,
                        // a LocationId already holding Id 7 stays 7 even when the preference gives
                        // 9. When that entry has no name, only its Id is assigned.
                        if (!string.IsNullOrEmpty(values.CommonMst.Name))
                        {
                            CommonMstData commonMstData = new CommonMstData(values.CommonMst.Id, values.CommonMst.Name);
                            headerData.AssignKeyValue(colName, commonMstData);
                        }
                        else
                        {
                            headerData.AssignKeyValue(colName, values.CommonMst.Id);
                        }
                    }
                    else if (values.DataType.Equals(FDataTypes.CMDT.ToString()) || values.DataType.Equals(FDataTypes.CMGR.ToString()) || values.DataType.Equals(FDataTypes.Item.ToString()) || values.DataType.Equals(FDataTypes.Lnk.ToString()) || values.DataType.Equals(FDataTypes.OldLink.ToString()))
                    {

                        // Reached only when the field has no master entry with a positive Id, so
                        // the preference fills an empty field.
                        long.TryParse(colvalue, out long Id);
                        CommonMstData commonMstData = new CommonMstData(Id, name);
                        headerData.AssignKeyValue(colName, commonMstData);
                    }

                    else
                        headerData.AssignKeyValue(colName, colvalue);
                }
            }
        }

        /// <summary>
        /// Reads branch preferences for a positive branchId and applies the first row to the
        /// header's purchase-side fields, then returns the table. A zero or negative id returns
        /// null without any query. A null or empty table is returned without changes. Every column
        /// read here, other than the Cess ones, must exist, because reading a DataRow by an unknown
        /// column name throws.
        /// </summary>
        public DataTable SetBranchPreferencesForInputs(FTransDynamicData headerData, long branchId)
        {
            if (branchId > 0)
            {
                DataTable dataTable = null;
                TransConfigHelper transConfigHelper = new TransConfigHelper();
                dataTable = transConfigHelper.GetBranchPreferencesInBranchSelectionChanged(branchId);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // Branch, location and bin are set first, so the HBinId mirror below copies
                    // the new bin.
                    CheckHeaderValueAndAssign(FCols.BranchId.ToString(), dataTable.Rows[0]["BranchId"].ToString(), dataTable.Rows[0]["BranchIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.LocationId.ToString(), dataTable.Rows[0]["LocationId"].ToString(), dataTable.Rows[0]["LocationIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.BinId.ToString(), dataTable.Rows[0]["BinId"].ToString(), dataTable.Rows[0]["BinIdName"].ToString(), headerData);
                    

                    // HBinId receives the BinId master value only when the header defines it.
                    if (headerData._MyDict.ContainsKey("HBinId"))
                    {
                        headerData.AssignKeyValue("HBinId", headerData.GetCMDTValue(FCols.BinId.ToString()));
                    }

                    CheckHeaderValueAndAssign(FCols.PurchaseAccId.ToString(), dataTable.Rows[0]["PurchaseAccId"].ToString(), dataTable.Rows[0]["PurchaseAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.CGSTInputAccId.ToString(), dataTable.Rows[0]["CGSTInputAccId"].ToString(), dataTable.Rows[0]["CGSTInputAccIdName"].ToString(), headerData);
                    // Each account is written to both its id field and its matching account field,
                    // so either field name in the header gets the same preference.
                    CheckHeaderValueAndAssign(FCols.CGST_IN_ACCOUNT.ToString(), dataTable.Rows[0]["CGSTInputAccId"].ToString(), dataTable.Rows[0]["CGSTInputAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.SGSTInputAccId.ToString(), dataTable.Rows[0]["SGSTInputAccId"].ToString(), dataTable.Rows[0]["SGSTInputAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.SGST_IN_ACCOUNT.ToString(), dataTable.Rows[0]["SGSTInputAccId"].ToString(), dataTable.Rows[0]["SGSTInputAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.IGSTInputAccId.ToString(), dataTable.Rows[0]["IGSTInputAccId"].ToString(), dataTable.Rows[0]["IGSTInputAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.IGST_IN_ACCOUNT.ToString(), dataTable.Rows[0]["IGSTInputAccId"].ToString(), dataTable.Rows[0]["IGSTInputAccIdName"].ToString(), headerData);

                    // Cess accounts are applied only when the preference table has that column.
                    if (dataTable.Columns.Contains("CessInputAccId") && dataTable.Rows[0]["CessInputAccId"] != null)
                    {
                        CheckHeaderValueAndAssign(FCols.CessInputAccId.ToString(), dataTable.Rows[0]["CessInputAccId"].ToString(), dataTable.Rows[0]["CessInputAccIdName"].ToString(), headerData);
                        CheckHeaderValueAndAssign(FCols.CessInAccount.ToString(), dataTable.Rows[0]["CessInputAccId"].ToString(), dataTable.Rows[0]["CessInputAccIdName"].ToString(), headerData);

                    }

                    CheckHeaderValueAndAssign(FCols.BillDiscAccId.ToString(), dataTable.Rows[0]["BillDiscAccId"].ToString(), dataTable.Rows[0]["BillDiscAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.RoundoffAccId.ToString(), dataTable.Rows[0]["RoundoffAccId"].ToString(), dataTable.Rows[0]["RoundoffAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.RoundOffAcCaption.ToString(), dataTable.Rows[0]["RoundoffAccId"].ToString(), dataTable.Rows[0]["RoundoffAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.RoundoffTypeId.ToString(), dataTable.Rows[0]["RoundoffTypeId"].ToString(), dataTable.Rows[0]["RoundoffTypeIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.RoundoffType.ToString(), dataTable.Rows[0]["RoundoffTypeId"].ToString(), dataTable.Rows[0]["RoundoffTypeIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.CashAccId.ToString(), dataTable.Rows[0]["CashAccId"].ToString(), dataTable.Rows[0]["CashAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.CardAccId.ToString(), dataTable.Rows[0]["CardAccId"].ToString(), dataTable.Rows[0]["CardAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.UPIAccId.ToString(), dataTable.Rows[0]["UPIAccId"].ToString(), dataTable.Rows[0]["UPIAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.TaxClassId.ToString(), dataTable.Rows[0]["TaxClassId"].ToString(), dataTable.Rows[0]["TaxClassIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.TaxClass.ToString(), dataTable.Rows[0]["TaxClassId"].ToString(), dataTable.Rows[0]["TaxClassIdName"].ToString(), headerData);
                    // DiscStructure is addressed by literal name and reads the DiscStructureId
                    // columns.
                    CheckHeaderValueAndAssign("DiscStructure", dataTable.Rows[0]["DiscStructureId"].ToString(), dataTable.Rows[0]["DiscStructureIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.VoucherTypeId.ToString(), dataTable.Rows[0]["VoucherTypeId"].ToString(), dataTable.Rows[0]["VoucherTypeIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.VoucherType.ToString(), dataTable.Rows[0]["VoucherTypeId"].ToString(), dataTable.Rows[0]["VoucherTypeIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.ExecutiveId.ToString(), dataTable.Rows[0]["ExecutiveId"].ToString(), dataTable.Rows[0]["ExecutiveIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.Executive.ToString(), dataTable.Rows[0]["ExecutiveId"].ToString(), dataTable.Rows[0]["ExecutiveIdName"].ToString(), headerData);
                }
                return dataTable;
            }
            return null;
        }

        private void AssignGroupValue()
        {
        }


        /// <summary>
        /// Same flow as the input variant, but it reads the output-side preference columns
        /// (SalesAccId, CGST, SGST, IGST and Cess output accounts). These fill the same header
        /// fields that the input variant fills, such as PurchaseAccId and CGSTInputAccId. It also
        /// sets the additional UPI accounts and the price list, and sets the payment method when
        /// that column exists.
        /// </summary>
        public DataTable SetBranchPreferencesForOutputs(FTransDynamicData headerData,
            long branchId)
        {
            if (branchId > 0)
            {
                DataTable dataTable = null;
                TransConfigHelper transConfigHelper = new TransConfigHelper();
                dataTable = transConfigHelper.GetBranchPreferencesInBranchSelectionChanged(branchId);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    CheckHeaderValueAndAssign(FCols.BranchId.ToString(), dataTable.Rows[0]["BranchId"].ToString(), dataTable.Rows[0]["BranchIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.LocationId.ToString(), dataTable.Rows[0]["LocationId"].ToString(), dataTable.Rows[0]["LocationIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.BinId.ToString(), dataTable.Rows[0]["BinId"].ToString(), dataTable.Rows[0]["BinIdName"].ToString(), headerData);


                    // The bin mirror is refreshed after branch, location and bin are set, for the
                    // same reason as in the input variant.
                    if (headerData._MyDict.ContainsKey("HBinId"))
                    {
                        headerData.AssignKeyValue("HBinId", headerData.GetCMDTValue(FCols.BinId.ToString()));
                    }


                    // SalesAccId is written into the PurchaseAccId field, so one header field
                    // carries the main account for both variants.
                    CheckHeaderValueAndAssign(FCols.PurchaseAccId.ToString(), dataTable.Rows[0]["SalesAccId"].ToString(), dataTable.Rows[0]["SalesAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.CGSTInputAccId.ToString(), dataTable.Rows[0]["CGSTOutputAccId"].ToString(), dataTable.Rows[0]["CGSTOutputAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.CGST_IN_ACCOUNT.ToString(), dataTable.Rows[0]["CGSTOutputAccId"].ToString(), dataTable.Rows[0]["CGSTOutputAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.SGSTInputAccId.ToString(), dataTable.Rows[0]["SGSTOutputAccId"].ToString(), dataTable.Rows[0]["SGSTOutputAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.SGST_IN_ACCOUNT.ToString(), dataTable.Rows[0]["SGSTOutputAccId"].ToString(), dataTable.Rows[0]["SGSTOutputAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.IGSTInputAccId.ToString(), dataTable.Rows[0]["IGSTOutputAccId"].ToString(), dataTable.Rows[0]["IGSTOutputAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.IGST_IN_ACCOUNT.ToString(), dataTable.Rows[0]["IGSTOutputAccId"].ToString(), dataTable.Rows[0]["IGSTOutputAccIdName"].ToString(), headerData);

                    if (dataTable.Columns.Contains("CessOutputAccId") && dataTable.Rows[0]["CessOutputAccId"] != null)
                    {
                        CheckHeaderValueAndAssign(FCols.CessInputAccId.ToString(), dataTable.Rows[0]["CessOutputAccId"].ToString(), dataTable.Rows[0]["CessOutputAccIdName"].ToString(), headerData);
                        CheckHeaderValueAndAssign(FCols.CessInAccount.ToString(), dataTable.Rows[0]["CessOutputAccId"].ToString(), dataTable.Rows[0]["CessOutputAccIdName"].ToString(), headerData);

                    }

                    CheckHeaderValueAndAssign(FCols.BillDiscAccId.ToString(), dataTable.Rows[0]["BillDiscAccId"].ToString(), dataTable.Rows[0]["BillDiscAccIdName"].ToString(), headerData);

                    CheckHeaderValueAndAssign(FCols.RoundoffAccId.ToString(), dataTable.Rows[0]["RoundoffAccId"].ToString(), dataTable.Rows[0]["RoundoffAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.RoundOffAcCaption.ToString(), dataTable.Rows[0]["RoundoffAccId"].ToString(), dataTable.Rows[0]["RoundoffAccIdName"].ToString(), headerData);

                    CheckHeaderValueAndAssign(FCols.RoundoffTypeId.ToString(), dataTable.Rows[0]["RoundoffTypeId"].ToString(), dataTable.Rows[0]["RoundoffTypeIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.RoundoffType.ToString(), dataTable.Rows[0]["RoundoffTypeId"].ToString(), dataTable.Rows[0]["RoundoffTypeIdName"].ToString(), headerData);

                    CheckHeaderValueAndAssign(FCols.CashAccId.ToString(), dataTable.Rows[0]["CashAccId"].ToString(), dataTable.Rows[0]["CashAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.CardAccId.ToString(), dataTable.Rows[0]["CardAccId"].ToString(), dataTable.Rows[0]["CardAccIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.UPIAccId.ToString(), dataTable.Rows[0]["UPIAccId"].ToString(), dataTable.Rows[0]["UPIAccIdName"].ToString(), headerData);
                    // UPIAccId2, UPIAccId3 and UPIAccId4 have no check for their columns, so the
                    // preference table must contain them. UPIAccountId receives the UPIAccId4
                    // value.
                    CheckHeaderValueAndAssign(FCols.UPIAccId2.ToString(), dataTable.Rows[0]["UPIAccId2"].ToString(), dataTable.Rows[0]["UPIAccId2Name"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.UPIAccId3.ToString(), dataTable.Rows[0]["UPIAccId3"].ToString(), dataTable.Rows[0]["UPIAccId3Name"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.UPIAccId4.ToString(), dataTable.Rows[0]["UPIAccId4"].ToString(), dataTable.Rows[0]["UPIAccId4Name"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.UPIAccountId.ToString(), dataTable.Rows[0]["UPIAccId4"].ToString(), dataTable.Rows[0]["UPIAccId4Name"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.PriceListId.ToString(), dataTable.Rows[0]["PriceListId"].ToString(), dataTable.Rows[0]["PriceListIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.TaxClassId.ToString(), dataTable.Rows[0]["TaxClassId"].ToString(), dataTable.Rows[0]["TaxClassIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.TaxClass.ToString(), dataTable.Rows[0]["TaxClassId"].ToString(), dataTable.Rows[0]["TaxClassIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign("DiscStructure", dataTable.Rows[0]["DiscStructureId"].ToString(), dataTable.Rows[0]["DiscStructureIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.VoucherTypeId.ToString(), dataTable.Rows[0]["VoucherTypeId"].ToString(), dataTable.Rows[0]["VoucherTypeIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.VoucherType.ToString(), dataTable.Rows[0]["VoucherTypeId"].ToString(), dataTable.Rows[0]["VoucherTypeIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.ExecutiveId.ToString(), dataTable.Rows[0]["ExecutiveId"].ToString(), dataTable.Rows[0]["ExecutiveIdName"].ToString(), headerData);
                    CheckHeaderValueAndAssign(FCols.Executive.ToString(), dataTable.Rows[0]["ExecutiveId"].ToString(), dataTable.Rows[0]["ExecutiveIdName"].ToString(), headerData);
                    // PaymentMethodId is the one output field guarded by a column check, so tables
                    // without it still load.
                    if (dataTable.Columns.Contains("PaymentMethodId"))
                    {
                        CheckHeaderValueAndAssign("PaymentMethodId", dataTable.Rows[0]["PaymentMethodId"].ToString(), dataTable.Rows[0]["PaymentMethodIdName"].ToString(), headerData);
                    }
                }
                // Returned even when empty, so callers can tell an empty result (a table with no
                // rows) from a non-positive branch id (null).
                return dataTable;

            }
            return null;
        }
    }
}
