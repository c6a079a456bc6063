/*
 * Shows a pick list of pending records for a transaction column and copies the chosen records into
 * the open transaction. CustomPendingSetoffProcess reads the configured getting and filling
 * queries or procedures, runs the getting one and opens a modal grid with a Select checkbox per
 * row. The OK handler joins the selected TransIds and runs the filling query or procedure. It then
 * refills the transaction header, rebuilds the body rows through BodyFilling and recalculates the
 * bill. psData, pendingwin, _configData, _bfd and _paramsDict are shared between the opening call
 * and the OK handler, so CustomPendingSetoffProcess must run before OK can do anything.
 */
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridColumn = System.Windows.Controls.DataGridColumn;

namespace FI_TransDesigner.Helpers
{
#pragma warning disable
    public class FusilCustomPendingSetoffProcess : IDisposable
    {
        #region Variables

        /// <summary>
        /// Shared helper that locates grid definitions (GetBFD) and disables header controls after
        /// a fill.
        /// </summary>
        FusilDesignerHelper _fdh = new FusilDesignerHelper();
        /// <summary>
        /// The open pick-list window, set by GetWindowDesingByColumns and read and closed by
        /// OkClickProcess.
        /// </summary>
        CustomWindow pendingwin = null;
        /// <summary>
        /// Setoff settings taken from the column Tag; the OK handler reads its filling query,
        /// procedure and flags.
        /// </summary>
        FusilCustomPendingsSetoffData psData = null;
        /// <summary>
        /// Placeholder until CustomPendingSetoffProcess replaces it with the caller's transaction
        /// configuration, whose header values feed query placeholders and receive filled values.
        /// </summary>
        FTransFeaturesData _configData = new FTransFeaturesData(0);
        /// <summary>
        /// Placeholder until CustomPendingSetoffProcess replaces it with the transaction's own body
        /// grid, which is cleared and refilled on OK; it is distinct from the pick-list grid stored
        /// in pendingwin.Tag.
        /// </summary>
        BFD _bfd = new BFD(0);
        private FusilBaseTrans _baseTrans;
        FusilTransViewProcess _tvp = null;
        FIDevExpHelper _dexph = new FIDevExpHelper();
        /// <summary>
        /// Parameter list returned by the getting procedure; ReadOnlyForPendingBaseValues disables
        /// the header controls it names, and on the query path it stays as it was before.
        /// </summary>
        public System.Data.DataTable _paramsDict;
        private FusilMenuItemData _fmData = null;
        #endregion

        #region Constructor
        /// <summary>
        /// baseTrans supplies the menu data (for the module check) and performs body value filling
        /// and bill recalculation after a setoff.
        /// </summary>
        public FusilCustomPendingSetoffProcess(FusilBaseTrans baseTrans)
        {
            _baseTrans = baseTrans;
            _fmData = _baseTrans.FMData;
            _tvp = new FusilTransViewProcess(baseTrans);
            this._paramsDict = new DataTable();
        }
        #endregion

        #region Get Pendings Query
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted literal, e.g. it's
        /// becomes it''s; a null value gives an empty string through Convert.ToString.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Looks up the getting and filling definitions by the names held in psData, reading Query
        /// and SPName from only the first matching row of each table. When no row matches, the
        /// matching psData fields keep whatever they held. The same instance is changed in place
        /// and returned.
        /// </summary>
        private FusilCustomPendingsSetoffData GetPendingSetoffQueries(FusilCustomPendingsSetoffData psData)
        {
            #region English
            string GettingQuery = " select Query,SPName from dbo." + FTables.LandevelPendingGettingQuery.ToString() + " Where GettingQueryName = '" + EscapeSqlValue(psData.GettingQueryId) + "'";
            System.Data.DataTable GettingQueryDataSet = new GetDataBaseResultHelper().GetDataTableByQuery(GettingQuery);
            if (GettingQueryDataSet != null && GettingQueryDataSet.Rows.Count > 0)
            {
                psData.GettingQuery = GettingQueryDataSet.Rows[0]["Query"].ToString();
                psData.GettingSPName = GettingQueryDataSet.Rows[0]["SPName"].ToString();
            }

            string FillingQuery = " select Query,SPName from dbo." + FTables.LandevelPendingFillingQuery.ToString() + " Where FillingQueryName ='" + EscapeSqlValue(psData.FillingQueryId) + "'";
            System.Data.DataTable FillingQueryDataSet = new GetDataBaseResultHelper().GetDataTableByQuery(FillingQuery);
            if (FillingQueryDataSet != null && FillingQueryDataSet.Rows.Count > 0)
            {
                psData.FillingQuery = FillingQueryDataSet.Rows[0]["Query"].ToString();
                psData.FillingSPName = FillingQueryDataSet.Rows[0]["SPName"].ToString();
            }
            #endregion
            return psData;
        }
        #endregion

        #region Custom Pending SetOff Process
        /// <summary>
        /// Entry point for a pending-setoff column: does nothing unless the column Tag carries
        /// setoff settings. A configured getting procedure takes precedence over a getting query,
        /// and either result opens the pick list titled with the column name.
        /// </summary>
        public void CustomPendingSetoffProcess(TransColumnPropertiesData columnData, FTransFeaturesData configData, BFD bfd)
        {
            _bfd = bfd;
            _configData = configData;
            if (columnData.Tag != null && columnData.Tag is FusilCustomPendingsSetoffData)
            {
                psData = (FusilCustomPendingsSetoffData)columnData.Tag;
                psData = GetPendingSetoffQueries(psData);
                if (!string.IsNullOrEmpty(psData.GettingSPName))
                {
                    // Adds PendingTypeId to the header dictionary so it travels with the header
                    // values passed to the getting procedure.
                    _configData._headerData.AddMemberToDict("PendingTypeId", FDataTypes.FString.ToString(), psData.PendingTypeId.ToString());
                    // Besides the rows, the call replaces _paramsDict with the procedure's
                    // parameter list, which later decides which header controls become read-only.
                    DataTable dt = new FusilTransProcess().GetResultBySP(psData.GettingSPName, _configData._headerData, out _paramsDict);
                    if (dt != null)
                    {
                        GetWindowDesingByColumns(dt,columnData.ColumnName);
                    }
                }
                else if (!string.IsNullOrEmpty(psData.GettingQuery))
                {
                    string query = psData.GettingQuery;
                    // Placeholders are written as @@#Name@@#, so splitting on the marker puts
                    // every name at an odd index. For "where a=@@#PendingTypeId@@# and
                    // b=@@#Branch@@#" only "PendingTypeId" and "Branch" pass the Contains test
                    // below; the literal SQL pieces do not.
                    string[] qs = Regex.Split(query, "@@#");
                    if (qs != null && qs.Count() > 0)
                    {
                        for (int i = 0; i < qs.Count(); i++)
                        {
                            if (query.Contains("@@#" + qs[i] + "@@#"))
                            {
                                string value = string.Empty;
                                if (qs[i].Equals("PendingTypeId"))
                                {
                                    value = psData.PendingTypeId.ToString();
                                }
                                else
                                {
                                    // Any other placeholder takes the header value of the same
                                    // name, converted by its data type; a missing or null header
                                    // value leaves the placeholder replaced by an empty string.
                                    FTransValuesData name = _configData._headerData.GetValue(qs[i]);
                                    if (name != null && name.TValue != null)
                                    {
                                        value = new FV2DesignerHelper().GetValueForFilling(name.DataType, name.TValue).ToString();
                                    }
                                }
                                // Every occurrence of the placeholder is replaced at once, so a
                                // name repeated later in the split array no longer matches and is
                                // skipped.
                                query = query.Replace("@@#" + qs[i] + "@@#", EscapeSqlValue(value)).Trim();
                            }
                        }
                    }
                    System.Data.DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null)
                    {
                        GetWindowDesingByColumns(dt,columnData.ColumnName);
                    }
                }
            }
        }
        #endregion

        #region Window Design
        /// <summary>
        /// Builds the pick-list grid from whatever columns the result carries and shows it modally;
        /// an empty or null result only shows an information message.
        /// </summary>
        private void GetWindowDesingByColumns(System.Data.DataTable dt, string title)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                #region Trans Configure
                List<TransColumnPropertiesData> headerColsList = new List<TransColumnPropertiesData>();
                #region Select
                // The first grid column is an editable boolean Select; OkClickProcess later
                // filters rows on it.
                TransColumnPropertiesData colData = new TransColumnPropertiesData();
                colData.ColumnName = "Select";
                colData.DataType = FDataTypes.FBool.ToString();

                headerColsList.Add(colData);
                #endregion

                // Every result column is shown as text: TransId is hidden but kept because OK
                // needs it, and all other columns are read-only, so Select is the only editable
                // cell.
                foreach (DataColumn dc in dt.Columns)
                {
                    TransColumnPropertiesData _mtd = new TransColumnPropertiesData();
                    _mtd.ColumnName = dc.ColumnName;
                    _mtd.DataType = FDataTypes.FString.ToString();
                    if (dc.ColumnName == "TransId")
                    {
                        _mtd.IsHidden = true;
                    }
                    else
                    {
                        _mtd.IsReadOnly = true;
                    }
                    headerColsList.Add(_mtd);
                }
                #endregion

                // If the popup design produces no grid definitions, this empty BFD becomes the
                // window Tag and the list opens with no rows.
                BFD bfd = new BFD(1);
                FCustomPendingGettingDesign fwin = new FCustomPendingGettingDesign(headerColsList);
                if (fwin._configData.BfdList.Count() > 0)
                {
                    bfd = _fdh.GetBFD(FTabs.B1.ToString(), fwin._configData);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each result row becomes one body record that starts from the grid's
                        // default values. Only keys that also exist as result columns are
                        // overwritten, so Select keeps its default.
                        FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        for (int j = 0; j < bodyData._MyDict.Count(); j++)
                        {
                            string key = bodyData._MyDict.ElementAt(j).Key;
                            if (dt.Columns.Contains(key))
                            {
                                bodyData.AssignKeyValue(key, dt.Rows[i][key].ToString());
                            }
                        }
                        _dexph.AddItemsToSource(bfd, bodyData);
                    }
                }

                // ShowDialog blocks until the window closes; the OK handler runs while it is open
                // and is the only place that closes it after a fill.
                pendingwin = new CustomWindow(fwin, "Ok", "Close", title, false);
                pendingwin.MaxWidth = 800;
                pendingwin.Height = 400;
                // The Tag carries the pick-list grid to OkClickProcess, which reads the checked
                // rows from it.
                pendingwin.Tag = bfd;
                pendingwin._ButtonOkClickEvent += Pendingwin__ButtonOkClickEvent;
                pendingwin.Loaded += Pendingwin_Loaded;
                pendingwin.ShowDialog();
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.INFORMATION, "Data not found for given values");
            }
        }

        private void Pendingwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            Button btn1 = sender as Button;
            OkClickProcess(btn1);
        }

        private void Pendingwin_Loaded(object sender, RoutedEventArgs e)
        {
            // Focuses the body of the transaction's own B1 grid, resolved from _configData rather
            // than from the pick-list grid.
            BFD abfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.FocusToBody(abfd);
        }
        #endregion

        #region Ok Click Process
        /// <summary>
        /// Validates the selection, runs the filling step and writes its result into the
        /// transaction. With no checked rows, or more than one when single selection is required,
        /// only a message is shown and the window stays open.
        /// </summary>
        private void OkClickProcess(Button btn1)
        {
            if (pendingwin != null && pendingwin.Tag != null)
            {
                BFD bfd = (BFD)pendingwin.Tag;
                List<FTransDynamicData> resDs = _dexph.GetBodyDataSource(bfd).ToList();
                if (resDs != null && resDs.Count > 0)
                {
                    List<FTransDynamicData> selectedData = resDs.Where(x => x.GetBooleanTValue("Select")).ToList();
                    if (selectedData != null && selectedData.Count > 0)
                    {
                        bool isValidSelection = true;
                        // RequiredSingleSelection of 1 allows exactly one checked row; any other
                        // value allows any number.
                        if (psData.RequiredSingleSelection == 1)
                        {
                            isValidSelection = selectedData.Count == 1;
                        }

                        if (isValidSelection)
                        {
                            string TransNos = string.Empty;
                            // Joins the TransIds of the checked rows with " , ", e.g. rows 15 and
                            // 22 give "15 , 22"; rows whose TransId is null are left out.
                            foreach (FTransDynamicData row in selectedData)
                            {
                                if (row.GetBooleanTValue("Select") && row.GetStringTValue("TransId") != null)
                                {
                                    if (string.IsNullOrEmpty(TransNos))
                                    {
                                        TransNos += row.GetStringTValue("TransId").ToString();
                                    }
                                    else
                                    {
                                        TransNos = TransNos + " , " + row.GetStringTValue("TransId").ToString();
                                    }
                                }
                            }

                            // Without a filling procedure or query nothing is filled and the
                            // window stays open.
                            if (!string.IsNullOrEmpty(psData.FillingSPName) || !string.IsNullOrEmpty(psData.FillingQuery))
                            {
                                System.Data.DataTable dt = new DataTable();

                                if (!string.IsNullOrEmpty(psData.FillingSPName))
                                {
                                    // The joined TransIds and the pending type are added to the
                                    // header values, and the selected rows are passed along as
                                    // well.
                                    _configData._headerData.AddMemberToDict("TransId", FDataTypes.FString.ToString(), TransNos);
                                    _configData._headerData.AddMemberToDict("PendingTypeId", FDataTypes.FString.ToString(), psData.PendingTypeId.ToString());
                                    dt = new FusilTransProcess().GetResultBySPForPendings(psData.FillingSPName, _configData._headerData, selectedData);
                                }
                                else if (!string.IsNullOrEmpty(psData.FillingQuery))
                                {
                                    // Uses the same placeholder substitution as the getting query,
                                    // with TransId also resolved to the joined TransIds.
                                    string query = psData.FillingQuery;
                                    string[] qs = Regex.Split(query, "@@#");
                                    if (qs != null && qs.Count() > 0)
                                    {
                                        for (int i = 0; i < qs.Count(); i++)
                                        {
                                            if (query.Contains("@@#" + qs[i] + "@@#"))
                                            {
                                                string value = string.Empty;
                                                if (qs[i].Equals("PendingTypeId"))
                                                {
                                                    value = psData.PendingTypeId.ToString();
                                                }
                                                else if (qs[i].Equals("TransId"))
                                                {
                                                    value = TransNos;
                                                }
                                                else
                                                {
                                                    FTransValuesData name = _configData._headerData.GetValue(qs[i]);
                                                    if (name != null && name.TValue != null)
                                                    {
                                                        value = new FV2DesignerHelper().GetValueForFilling(name.DataType, name.TValue).ToString();
                                                    }
                                                }
                                                query = query.Replace("@@#" + qs[i] + "@@#", EscapeSqlValue(value)).Trim();
                                            }
                                        }
                                    }

                                    dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                                }

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    long tId = 0;
                                    // A single selection such as "15" parses to 15; a joined list
                                    // such as "15 , 22" fails to parse and leaves tId at 0.
                                    long.TryParse(TransNos, out tId);

                                    // The header is filled from the result on every successful
                                    // fill, even when DoNotFillBody skips the body.
                                    _tvp.HeaderFillingProcess(dt, _configData);

                                    if (psData.DoNotFillBody != 1)
                                    {
                                        //Clear Body Records before filling new details
                                        _dexph.ClearBodyDataSource(_bfd, _configData._editTransDetails._EditTransId);
                                        // Body rows are rebuilt into the transaction's grid with
                                        // tab 0; tId is only the fallback when the result has no
                                        // TransId column.
                                        BodyFilling(dt, _bfd, 0, tId, TypeOfInterface.TransEntry.ToString());
                                        // Summary totals are refreshed after all rows are added,
                                        // then the bill value is recalculated from the refilled
                                        // body.
                                        _dexph.UpdateBodySummaryData(_bfd);
                                    }

                                    if (_baseTrans != null)
                                    {
                                        _baseTrans.BillValueCalculation(_bfd,string.Empty);
                                    }
                                }
                                pendingwin.Close();

                                // Outside the FISCM module, header fields that were
                                // getting-procedure parameters become read-only so the values the
                                // pending data was based on stay fixed.
                                if (_fmData != null && !_fmData.Module.Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.FISCM)))
                                    ReadOnlyForPendingBaseValues();
                            }
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.INFORMATION, "Please Select Only one row.");
                            return;
                        }
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.INFORMATION, "Please Select Atleast one row.");
                    }
                }
            }
        }

        #region Read Only For Pending Base Values
        private void ReadOnlyForPendingBaseValues()
        {
            if (this._paramsDict != null && this._paramsDict.Rows.Count > 0)
            {
                for (int i = 0; i < this._paramsDict.Rows.Count; i++)
                {
                    // Parameter names carry a leading @, so "@X" becomes "X", which is taken to be
                    // the header control's column name.
                    string colId = this._paramsDict.Rows[i]["Parameter_name"].ToString().Replace("@", "");
                    this._fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), colId.Trim());
                }
            }
        }
        #endregion

        #endregion

        #region BodyFilling
        /// <summary>
        /// Turns each result row into a body record and appends it to the grid in bfd. Each result
        /// column is matched first by a grid column's TableColumnName and then by its ColumnName.
        /// Combo and lookup columns also register the item id in the column's item list, so the
        /// grid can show the stored id.
        /// </summary>
        public void BodyFilling(System.Data.DataTable dt, BFD bfd, int tabId, long transId, string typeofInterface)
        {
            long tid = transId;
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every row starts from the grid's default values, so grid columns absent from
                    // the result keep their defaults.
                    FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bfd)));

                    // TabId and Sno are added as 0; a result Sno column is skipped below.
                    bodyData.AddMemberToDict(FCols.TabId.ToString(), FDataTypes.FInt.ToString(), 0);
                    bodyData.AddMemberToDict(FCols.Sno.ToString(), FDataTypes.FInt.ToString(), 0);
                    if (dt.Columns.Contains(FCols.Category.ToString()))
                    {
                        // Category and BaseCategoryId are added as master-data values before the
                        // column loop so the category list built after it can read them.
                        bodyData.AddMemberToDict(FCols.Category.ToString(), FDataTypes.FCMDValues.ToString(), dt.Rows[i][FCols.Category.ToString()]);
                    }
                    if (dt.Columns.Contains(FCols.BaseCategoryId.ToString()))
                    {
                        bodyData.AddMemberToDict(FCols.BaseCategoryId.ToString(), FDataTypes.FCMDValues.ToString(), dt.Rows[i][FCols.BaseCategoryId.ToString()]);
                    }
                    if (dt.Columns.Contains("TransId"))
                    {
                        // A TransId column overrides the passed transId for this row and later
                        // rows; Convert.ToInt64 throws on a DBNull TransId.
                        tid = Convert.ToInt64(dt.Rows[i]["TransId"]);
                    }
                    for (int w = 0; w < dt.Columns.Count; w++)
                    {
                        System.Data.DataColumn dc = dt.Columns[w];
                        if (!dc.ColumnName.ToString().Equals(FCols.Sno.ToString()))
                        {
                            object value = dt.Rows[i][dc];
                            TransColumnPropertiesData[] bcList = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();

                            if (bcList != null && bcList.Count() > 0)
                            {
                                if (bcList[0].DataType.Equals(FDataTypes.FComboBoxItem.ToString()) || bcList[0].DataType.Equals(FDataTypes.FCMDMultipleValues.ToString()))
                                {
                                    bodyData.AssignKeyValue(dc.ColumnName, value);

                                    long _itemId = 0;
                                    // A value that isn't numeric gives item id 0.
                                    long.TryParse(value.ToString(), out _itemId);
                                    string baseColumnValue = string.Empty;
                                    // The base column's value is read from bodyData as filled so
                                    // far, so it only holds the row's value when the base column
                                    // comes earlier in the result; otherwise it holds the default.
                                    if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                    {
                                        TransColumnPropertiesData[] gp = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                        if (gp != null && gp.Count() > 0)
                                        {
                                            if (gp[0].DataType.Equals(FDataTypes.FComboBoxItem.ToString()) || gp[0].DataType.Equals(FDataTypes.FCMDMultipleValues.ToString()))
                                            {
                                                // A combo base column contributes its selected
                                                // item's Id; any other base column contributes its
                                                // text.
                                                baseColumnValue = bodyData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                            }
                                            else
                                            {
                                                baseColumnValue = bodyData.GetStringTValue(bcList[0].BaseOnColumnName);
                                            }
                                        }
                                    }
                                    _dexph.AddComboItemToComboBoxList(bfd, _itemId, bcList[0].ColumnName, baseColumnValue, bcList[0].MstTypeGroup.Id);
                                }
                                else if (bcList[0].DataType.Equals(FDataTypes.FLookupAutoFill.ToString()))
                                {
                                    long _itemId = 0;
                                    long.TryParse(value.ToString(), out _itemId);
                                    string baseColumnValue = string.Empty;
                                    if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                    {
                                        TransColumnPropertiesData[] gp = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                        if (gp != null && gp.Count() > 0)
                                        {
                                            if (gp[0].DataType.Equals(FDataTypes.FComboBoxItem.ToString()) || gp[0].DataType.Equals(FDataTypes.FCMDMultipleValues.ToString()))
                                            {
                                                baseColumnValue = bodyData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                            }
                                            else
                                            {
                                                baseColumnValue = bodyData.GetStringTValue(bcList[0].BaseOnColumnName);
                                            }
                                        }
                                    }
                                    _dexph.AddLookupComboItemToComboBoxList(bfd, _itemId, bcList[0].ColumnName, baseColumnValue, bcList[0].MstTypeGroup.Id, bodyData);
                                }
                                else
                                {
                                    bodyData.AssignKeyValue(dc.ColumnName, value);
                                }
                            }
                            else
                            {
                                // Fallback when no grid column has this TableColumnName: match on
                                // ColumnName instead, with the same combo and lookup handling. A
                                // column matching neither is still copied into the record as is.
                                List<TransColumnPropertiesData> colsListt = bfd.bodyColsList.Where(x => x.ColumnName.Equals(dc.ColumnName)).ToList();
                                if (colsListt != null && colsListt.Count() > 0)
                                {
                                    if (colsListt[0].DataType.Equals(FDataTypes.FComboBoxItem.ToString()) || colsListt[0].DataType.Equals(FDataTypes.FCMDMultipleValues.ToString()))
                                    {
                                        bodyData.AssignKeyValue(dc.ColumnName, value);

                                        long _itemId = 0;
                                        long.TryParse(value.ToString(), out _itemId);
                                        string baseColumnValue = string.Empty;
                                        if (!string.IsNullOrEmpty(colsListt[0].BaseOnColumnName))
                                        {
                                            TransColumnPropertiesData[] gp = bfd.bodyColsList.Where(x => x.ColumnName.Equals(colsListt[0].BaseOnColumnName)).ToArray();

                                            if (gp != null && gp.Count() > 0)
                                            {
                                                if (gp[0].DataType.Equals(FDataTypes.FComboBoxItem.ToString()) || gp[0].DataType.Equals(FDataTypes.FCMDMultipleValues.ToString()))
                                                {
                                                    baseColumnValue = bodyData.GetCMDTValue(colsListt[0].BaseOnColumnName).Id.ToString();
                                                }
                                                else
                                                {
                                                    baseColumnValue = bodyData.GetStringTValue(colsListt[0].BaseOnColumnName);
                                                }
                                            }
                                        }
                                        _dexph.AddComboItemToComboBoxList(bfd, _itemId, colsListt[0].ColumnName, baseColumnValue, colsListt[0].MstTypeGroup.Id);
                                    }
                                    else if (colsListt[0].DataType.Equals(FDataTypes.FLookupAutoFill.ToString()))
                                    {
                                        long _itemId = 0;
                                        long.TryParse(value.ToString(), out _itemId);
                                        string baseColumnValue = string.Empty;
                                        if (!string.IsNullOrEmpty(colsListt[0].BaseOnColumnName))
                                        {
                                            TransColumnPropertiesData[] gp = bfd.bodyColsList.Where(x => x.ColumnName.Equals(colsListt[0].BaseOnColumnName)).ToArray();

                                            if (gp != null && gp.Count() > 0)
                                            {
                                                if (gp[0].DataType.Equals(FDataTypes.FComboBoxItem.ToString()) || gp[0].DataType.Equals(FDataTypes.FCMDMultipleValues.ToString()))
                                                {
                                                    baseColumnValue = bodyData.GetCMDTValue(colsListt[0].BaseOnColumnName).Id.ToString();
                                                }
                                                else
                                                {
                                                    baseColumnValue = bodyData.GetStringTValue(colsListt[0].BaseOnColumnName);
                                                }
                                            }
                                        }
                                        _dexph.AddLookupComboItemToComboBoxList(bfd, _itemId, colsListt[0].ColumnName, baseColumnValue, colsListt[0].MstTypeGroup.Id, bodyData);
                                    }
                                    else
                                    {
                                        bodyData.AssignKeyValue(dc.ColumnName, value);
                                    }
                                }
                                else
                                {
                                    bodyData.AssignKeyValue(dc.ColumnName, value);
                                }
                            }
                        }
                    }

                    // Builds a one-item category list: Id from Category, Name from CategoryName
                    // with its leading and trailing commas trimmed, and ParentId from
                    // BaseCategoryId.
                    if (bodyData._MyDict.ContainsKey(FCols.BaseCategoryId.ToString()))
                    {
                        List<CommonMstData> _bcList = new List<CommonMstData>();

                        CommonMstData _cmdt1 = new CommonMstData();
                        _cmdt1.Id = bodyData.GetLongTValue(FCols.Category.ToString());
                        _cmdt1.Name = bodyData.GetStringTValue(FCols.CategoryName.ToString()).Trim(new char[] { ',' });
                        _cmdt1.ParentId = bodyData.GetLongTValue(FCols.BaseCategoryId.ToString());

                        _bcList.Add(_cmdt1);

                        bodyData.AddMemberToDict(FCols.BaseCategoryIdsList.ToString(), FDataTypes.FCMDList.ToString(), _bcList);
                    }

                    if (_baseTrans != null)
                    {
                        // Trans-specific values are filled before the record is added to the grid,
                        // using the row's TransId and the caller's tab and interface type.
                        _baseTrans.BodyValuesFilling(bfd, bodyData, tid, tabId, typeofInterface, _configData);
                    }
                    new FIDevExpHelper().AddItemsToSource(bfd, bodyData);

                }
            }
        }
        #endregion

        #region byDefault
        void dg_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers are numbered from 1, e.g. index 0 shows "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
        }
        #endregion
    }
#pragma warning restore
}
