/*
 * Builds and shows a grid of pending bills for one transaction row, where the user sets how much
 * of each bill is adjusted against that row's amount. Each constructor records its inputs and then
 * calls BANewDesingAndFillingProcess. That method loads the bills either from the
 * FSP_Fin_BAFilling procedure or from a stored query template whose placeholders are filled from
 * the row. GetWindowDesingByColumns then turns the result columns into a read-only body layout,
 * fills the grid (restoring an earlier entry when the row holds one) and opens the window.
 * Checkbox events set Adjusted on one row or spread the amount over all rows. On OK the grid is
 * validated and the whole configuration is stored back on the opener row under _bacolName.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CalroVio;
using CalveRel;
using WelneTor;
using FI_SessionLib.Constants;
using TellaDex;
using BelveLin;
using FI_TransDesigner.TransData;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using System.Text.RegularExpressions;
using CalroVio.Enums;
using FI_TransDesigner.Rules;
using FI_MessageLib.Helper;
using FI_TransDesigner.CustomControls;
using BelveLin.Helpers;
using TellaDex.Helpers;

namespace FI_TransDesigner.OtherWindows
{
    public class FBillsAdjustments : FusilBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer helper bound to this window; it lays out the header and handles row deletion
        /// from the context menu.
        /// </summary>
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        FTransDynamicData _rowData;
        FIDevExpHelper _dexph;
        EditTransDetails _editTransDetails;

        /// <summary>
        /// _branchId and _contraAccId are set only by the second constructor and read only on the
        /// stored-procedure path.
        /// </summary>
        string _pendingType, _branchId, _contraAccId;
        /// <summary>
        /// Key in _rowData under which OK saves this window's configuration and from which a
        /// reopened window restores it.
        /// </summary>
        string _bacolName;
        /// <summary>
        /// Chooses the data source and decides which constructor GetConfigData uses when it reopens
        /// the window.
        /// </summary>
        bool fromSP;
        /// <summary>
        /// Header path: bills come from the query template and the result is saved under the
        /// BillsAdjustment column name; branch and contra account stay null because this path does
        /// not read them.
        /// </summary>
        public FBillsAdjustments(FTransDynamicData rowData, string pendingType, EditTransDetails editTransDetails)
        {
            _bacolName = FCols.BillsAdjustment.ToString();
            _editTransDetails = editTransDetails;
            _rowData = rowData;
            _pendingType = pendingType;
            _dh = new FusilTransDesigner(this);
            this.fromSP = false;
            // Runs last because it builds and opens the window from inside the constructor, so _dh
            // and the other fields must already be set.
            BANewDesingAndFillingProcess(_pendingType, false);
        }

        /// <summary>
        /// Row path: bills come from the stored procedure for the given branch and contra account,
        /// and the result is saved under the row's BBA key.
        /// </summary>
        public FBillsAdjustments(FTransDynamicData rowData, string branchId, string contraAccId, string pendingType, EditTransDetails editTransDetails)
        {
            _bacolName = "BBA";
            _branchId = branchId;
            _contraAccId = contraAccId;
            _editTransDetails = editTransDetails;
            _rowData = rowData;
            _pendingType = pendingType;
            _dh = new FusilTransDesigner(this);
            this.fromSP = true;
            // Called after _branchId and _contraAccId are assigned, since the procedure call is
            // built from them.
            BANewDesingAndFillingProcess(_pendingType, true);
        }

        /// <summary>
        /// When the window loads, the first control gets focus. In edit mode with an edit category,
        /// the header columns and body grid are also locked according to that category.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);

            // With no edit category every column stays editable.
            if (!string.IsNullOrEmpty(_editTransDetails.EditCatogery))
            {
                for (int j = 0; j < _configData.HeaderColsList.Count(); j++)
                {
                    new FV2DesignerHelper().MakeReadOnlyInventoryAndFinancialColumns(_configData.HeaderColsList[j], _configData._headerData, _editTransDetails.EditCatogery);
                }
                _dexph.ReadOnlyDevExpBody(_configData, _editTransDetails.EditCatogery);
            }
        }

        /// <summary>
        /// A size of 0 means unset: height 0 and width 1000 become 550 by 1000. The same object is
        /// changed and returned.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 550;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 850;
            }
            return configdata;
        }

        /// <summary>
        /// Only the "Delete" context menu item is handled; any other header, or a sender that is
        /// not a CustomMenuItem, returns null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                var col = sender as CustomMenuItem;
                if (col != null)
                {
                    if (col.Header.Equals("Delete"))
                    {
                        return _dh.RowDeleteProcessForSubWindows(col, _configData, this, _editTransDetails);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// fromSP is the value captured when the OK handler was attached. On any failed check the
        /// window stays open.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e, bool fromSP)
        {
            FusilTransValidationHelper validation = new FusilTransValidationHelper();

            var bfd = _fdh.GetBFD(FTabs.BillsAdjustments.ToString(), _configData);
            var list = _dexph.GetBodyDataSource(bfd).ToList();
            // With no rows, OK accepts without validation. With rows, the checks run in order and
            // && skips the later ones once one fails.
            if (list != null && list.Count() > 0)
            {
                if (validation.HeaderValidation(_configData, _configData._headerData)
                           && validation.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList)
                           && validation.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList)
                           && BABalanceValidation(list)
                           && AdjustmentAmountValidationATEditMode(list)
                            && BodyBABtnValidation(fromSP))
                {
                    cwin.OKClicked = true;

                    // The dialog's config is stored on its opener under its button, the header's
                    // BillsAdjustment (read by the save) or the row's BBA, and restored from there.
                    _rowData.AssignKeyValue(_bacolName, _configData);

                    FusilFormulaAndFunctionProcess fp = new FusilFormulaAndFunctionProcess();
                    fp.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                    cwin.Close();
                }
            }
            else
            {
                cwin.OKClicked = true;

                _rowData.AssignKeyValue(_bacolName, _configData);

                FusilFormulaAndFunctionProcess fp = new FusilFormulaAndFunctionProcess();
                fp.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                cwin.Close();
            }
        }

        /// <summary>
        /// This check applies only to the stored-procedure path. When the row amount is 0 or
        /// missing, the check passes. Otherwise the sum of Adjusted must not exceed it; for
        /// example, 500 against adjustments of 300 and 250 (550) fails.
        /// </summary>
        private bool BodyBABtnValidation(bool fromSP)
        {
            if (fromSP)
            {
                // Amount starts at 0, so a row without an Amount key skips the check entirely.
                decimal Amount = 0;
                if (_rowData._MyDict.ContainsKey("Amount") && Amount == 0)
                    Amount = _rowData.GetDecimalTValue("Amount");

                if (Amount > 0)
                {
                    var bfd = _fdh.GetBFD(FTabs.BillsAdjustments.ToString(), _configData);
                    var list = _dexph.GetBodyDataSource(bfd);

                    // Sums Adjusted over every grid row, including rows whose BAAdjust is not
                    // ticked.
                    decimal Total = list.Sum(x => x.GetDecimalTValue(FCols.Adjusted.ToString()));
                    if (Amount >= Total)
                        return true;
                    else
                    {
                        MSGHelper _msgh = new MSGHelper();
                        _msgh.MessageBox(MessageType.Warning, "Amount should be greaterthan or equals to Amount Adjust.");
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Applies only in edit mode (_EditTransId above 0). A row linked to an earlier transaction
        /// (AgainstTransId above 0) must keep an Adjusted above 0, and the first such row at 0
        /// stops the check with a warning. Rows without a link pass. Outside edit mode the result
        /// is true. In edit mode an empty list gives false, but the caller passes only non-empty
        /// lists.
        /// </summary>
        private bool AdjustmentAmountValidationATEditMode(List<FTransDynamicData> list)
        {
            bool validation = false;
            if (_editTransDetails != null && _editTransDetails._EditTransId > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].GetIntTValue(FCols.AgainstTransId.ToString()) > 0)
                    {
                        if (list[i].GetDecimalTValue(FCols.Adjusted.ToString()) > 0)
                        {
                            validation = true;
                        }
                        else
                        {
                            MSGHelper _msgh = new MSGHelper();
                            _msgh.MessageBox(MessageType.Warning, "Amount adjusted for this row. If you want to clear it please delete the row.");
                            return false;
                        }
                    }
                    else
                    {
                        validation = true;
                    }
                }

                return validation;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Each row's Adjusted must not exceed its BABalance, and the reported row number is
        /// 1-based. An empty list returns false, but this method is only called with rows present.
        /// </summary>
        private bool BABalanceValidation(List<FTransDynamicData> list)
        {
            bool validation = false;
            for (int i = 0; i < list.Count; i++)
            {
                // Equal values pass: with a balance of 200, an Adjusted of 200 passes and 250
                // fails at this row.
                if (list[i].GetDecimalTValue("BABalance") >= list[i].GetDecimalTValue(FCols.Adjusted.ToString()))
                {
                    validation = true;
                }
                else
                {
                    int rowNo = i + 1;
                    MSGHelper _msgh = new MSGHelper();
                    _msgh.MessageBox(MessageType.Warning, "Row " + rowNo + " : BA Balance should be greaterthan or equals to Amount Adjust.");
                    return false;
                }
            }
            return validation;
        }

        /// <summary>
        /// Quotes an escaped value as a SQL string literal: a'b becomes 'a''b', and null becomes
        /// ''.
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            return "'" + EscapeSqlText(value) + "'";
        }

        private static string EscapeSqlText(string value)
        {
            // Doubling each single quote stops a quote inside the value from ending the literal.
            // Null is treated as empty text.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Loads the pending bills and then builds and opens the window. If the query returns no
        /// table, or the template query is empty, no window is built and cwin is not assigned here.
        /// </summary>
        public void BANewDesingAndFillingProcess( string pendingTypeId, bool fromSP)
        {
            FusilBAData faddress = new FusilBAData();
            if (fromSP)
            {
                // Every argument is quoted through ToSqlLiteral, ids included. Pending type P,
                // branch 3 and contra 7 give exec FSP_Fin_BAFilling 'P','3','7'; a null branch
                // becomes ''.
                string spcall = ToSqlLiteral(pendingTypeId) + "," + ToSqlLiteral(_branchId) + "," + ToSqlLiteral(_contraAccId);
                DataTable dtbig = new GetDataBaseResultHelper().GetDataTableByQuery("exec FSP_Fin_BAFilling " + spcall);
                if (dtbig != null)
                {
                    GetWindowDesingByColumns(dtbig, fromSP, pendingTypeId);
                    return;
                }
            }
            else
            {
                // Template path: only the first row of the table supplies the query text and the
                // MultiBranch flag, and any later rows are ignored.
                string address = "Select * from dbo." + FTables.LandevelBA.ToString();
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(address);
                if (dt != null && dt.Rows.Count > 0)
                {
                    faddress.Query = dt.Rows[0]["Query"].ToString();
                    faddress.MultiBranch = Convert.ToInt32(dt.Rows[0]["MultiBranch"]);
                }

                if (!string.IsNullOrEmpty(faddress.Query))
                {
                    // Splitting on the marker gives alternating SQL text and placeholder names.
                    // For "...where T=@@#PendingTypeId@@# and B in (@@#Branch@@#)" the pieces are
                    // text, PendingTypeId, text, Branch, text, and only the two names pass the
                    // wrapped-marker check.
                    string[] keys = Regex.Split(faddress.Query, "@@#");
                    if (keys != null && keys.Count() > 0)
                    {
                        foreach (var n in keys)
                        {
                            // The check runs against the query as it is rewritten. A name that
                            // appears twice in keys is skipped the second time, because the first
                            // Replace already removed every occurrence.
                            if (faddress.Query.Contains("@@#" + n + "@@#"))
                            {
                                // A name with no rule below and no value on the row is replaced
                                // with an empty string.
                                string value = string.Empty;
                                if (n.Equals("PendingTypeId"))
                                {
                                    // Escaped so that it can sit inside a quoted literal in the
                                    // template.
                                    value = EscapeSqlText(pendingTypeId);
                                }
                                else if (n.Equals("Branch"))
                                {
                                    // With MultiBranch set to 1, the value is every branch id in
                                    // the user session's required-branch list, formatted by
                                    // PrepareQueryHelper. Any other flag value uses only the
                                    // branch on the opener row.
                                    if (faddress.MultiBranch == 1)
                                    {
                                        List<string> branchList = new List<string>();
                                        for (int j = 0; j < LoginUserSession._userRequiredBranchesList.Count(); j++)
                                        {
                                            branchList.Add(LoginUserSession._userRequiredBranchesList[j].BranchId.ToString());
                                        }

                                        PrepareQueryHelper pqh = new PrepareQueryHelper();
                                        value = pqh.list<string>(branchList);
                                    }
                                    else
                                    {
                                        long branch = 0;
                                        // Reads the "Branch" key when present and otherwise the
                                        // FCols.Branch key. The numeric Id is inserted unquoted.
                                        if (_rowData._MyDict.ContainsKey("Branch"))
                                            branch = _rowData.GetCMDTValue("Branch").Id;
                                        else
                                            branch = _rowData.GetCMDTValue(FCols.Branch.ToString()).Id;

                                        value = branch.ToString();
                                    }
                                }
                                else if (n.Equals("Party"))
                                {
                                    // Party follows the same lookup as Branch: the literal key
                                    // first, then the FCols.Party name, inserting the numeric Id.
                                    long party = 0;
                                    if (_rowData._MyDict.ContainsKey("Party"))
                                        party = _rowData.GetCMDTValue("Party").Id;
                                    else
                                        party = _rowData.GetCMDTValue(FCols.Party.ToString()).Id;
                                    value = party.ToString();
                                }
                                else if (_rowData.GetValue(n) != null && _rowData.GetValue(n).TValue != null)
                                {
                                    value = EscapeSqlText(new FV2DesignerHelper().GetValueForFilling(_rowData.GetValue(n).DataType, _rowData.GetValue(n).TValue).ToString());
                                }

                                // Replace covers every occurrence of the placeholder, and Trim
                                // strips whitespace from both ends of the query.
                                faddress.Query = faddress.Query.Replace("@@#" + n + "@@#", value).Trim();
                            }
                        }
                    }

                    DataTable dtbig = new GetDataBaseResultHelper().GetDataTableByQuery(faddress.Query);
                    if (dtbig != null)
                    {
                        GetWindowDesingByColumns(dtbig, fromSP, pendingTypeId);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the column layout from the result, applies design, functionality and role
        /// configuration, lays out the header, fills the grid, then creates the window, sizes it,
        /// attaches handlers and shows it.
        /// </summary>
        private void GetWindowDesingByColumns(DataTable dt, bool fromSP, string pendingTypeId)
        {

            List<TransColumnPropertiesData> _headerColList = new List<TransColumnPropertiesData>();
            // Every result column becomes a read-only body column (address B1, width 120, position
            // in result order). Decimal columns are typed Int and all others String.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                var headerColList = new TransColumnPropertiesData();
                if (dt.Columns[i].DataType.Name.Equals("Decimal"))
                {
                    headerColList.DataType = FDataTypes.Int.ToString();
                }
                else
                {
                    headerColList.DataType = FDataTypes.String.ToString();
                }

                headerColList.Width = 120;
                headerColList.ColumnName = dt.Columns[i].ColumnName;
                headerColList.IsReadOnly = true;
                headerColList.Address = "B1";
                headerColList.Position = _headerColList.Count();
                // BAPendingId is hidden and tied to the AccBillAdjustments BAPendingId column;
                // AgainstTransId is also hidden.
                if (headerColList.ColumnName.Equals("BAPendingId"))
                {
                    headerColList.IsHidden = true;
                    headerColList.TableName = FTables.AccBillAdjustments.ToString();
                    headerColList.TableColumnName = FTableColumns.BAPendingId.ToString();
                }
                if (headerColList.ColumnName.Equals("AgainstTransId"))
                {
                    headerColList.IsHidden = true;
                }
                _headerColList.Add(headerColList);
            }

            FBADesign bDesignHelper = new FBADesign(this);
            _configData = bDesignHelper.GetBACols(_headerColList);

            // Functionality from the design is appended to any list already present, and the list
            // is created when it is null.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            _configData.screenFunctionalityList.AddRange(bDesignHelper.GetFunctionality(_configData));


            // Applies the stored screen configuration for the bill-adjustment tab and the user's
            // role to the built design, before the header is laid out from it.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BillAdjustment), LoginUserSession._userConfigRoleId, _configData);

            var dockPanel = _dh.GetHeaderDesignProcess(_configData);


            #region Editing Data Fill

            // If the opener row already holds a configuration from an earlier OK, header and grid
            // are restored from it. Otherwise each result row becomes a new grid row, copying only
            // the columns that exist in the body dictionary.
            if ((_rowData.GetTValue(_bacolName)) != null && (_rowData.GetTValue(_bacolName)) is FTransFeaturesData)
            {
                GetExistingData(((FTransFeaturesData)_rowData.GetTValue(_bacolName)), dt);
            }
            else
            {
                var bfd = _fdh.GetBFD(FTabs.BillsAdjustments.ToString(), _configData);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData _billAdjData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        if (_billAdjData._MyDict.ContainsKey(dt.Columns[j].ColumnName))
                            _billAdjData.AssignKeyValue(dt.Columns[j].ColumnName, dt.Rows[i][dt.Columns[j].ColumnName]);
                    }
                    _dexph.AddItemsToSource(bfd, _billAdjData);
                }
            }
            #endregion

            // A pendingTypeId containing either code selects the payables or receivables title;
            // payables is checked first, and any other id keeps the plain title.
            string text = "Bills Adjustments";
            if (pendingTypeId.Contains("2012012"))
            {
                text = "Bills Adjustments -- Account Payables";
            }
            else if (pendingTypeId.Contains("2012011"))
            {
                text = "Bills Adjustments -- Account Receivables";
            }
            cwin = new CustomWindow(dockPanel, "OK", "Close", text, false, this);

            // Fills in the default size before it is copied to the window, so an unset size never
            // reaches cwin.
            _configData = SetWindowHeightWidth(_configData);

            this.cwin.Height = _configData.WindowHeight;
            this.cwin.Width = _configData.WindowWidth;

            // Both handlers are attached before ShowDialog. The OK lambda captures this call's
            // fromSP.
            cwin.Loaded += new RoutedEventHandler(cwin_Loaded);
            cwin._ButtonOkClickEvent += (s, e) => btnOk_Click(s, e, fromSP);
            cwin.ShowDialog();


        }

        /// <summary>
        /// Copies an earlier entry into the freshly built config. Each key of the new header takes
        /// the stored header's value for the same key. Each stored grid that has rows is matched by
        /// address in the new config and given a new collection holding the stored row objects.
        /// </summary>
        private void GetExistingData(FTransFeaturesData existConfigData, DataTable dt)
        {
            #region ViceVersaHeaderData

            for (int k = 0; k < _configData._headerData._MyDict.Count; k++)
            {
                KeyValuePair<string, FTransValuesData> obj = _configData._headerData._MyDict.ElementAt(k);
                if (_configData._headerData._MyDict.ContainsKey(obj.Key))
                {
                    _configData._headerData.AssignKeyValue(obj.Key, existConfigData._headerData.GetTValue(obj.Key));
                }
            }

            #endregion


            #region ViceVersaBodyData
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int k = 0; k < existConfigData.BfdList.Count(); k++)
                {
                    var source = _dexph.GetBodyDataSource(existConfigData.BfdList[k]);
                    if (source.Count() > 0)
                    {
                        var bfd = _fdh.GetBFD(existConfigData.BfdList[k].address, _configData);
                        _dexph.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(source));
                    }

                }
            }

            #endregion

            // In edit mode, result rows whose BAPendingId is not already in the restored grid are
            // appended, so rows from the fresh query that the stored entry lacks appear beside the
            // restored ones. Matching compares BAPendingId as text, and a result without that
            // column adds nothing.
            if (_editTransDetails != null && _editTransDetails._EditTransId > 0)
            {
                var bfd = _fdh.GetBFD(FTabs.BillsAdjustments.ToString(), _configData);
                var source = _dexph.GetBodyDataSource(bfd);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Columns.Contains("BAPendingId"))
                    {
                        if (!(source.Where(x => x.GetStringTValue("BAPendingId").Equals(dt.Rows[i]["BAPendingId"].ToString())).FirstOrDefault() != null))
                        {
                            FTransDynamicData _billAdjData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                            for (int j = 0; j < dt.Columns.Count; j++)
                            {
                                if (_billAdjData._MyDict.ContainsKey(dt.Columns[j].ColumnName))
                                    _billAdjData.AssignKeyValue(dt.Columns[j].ColumnName, dt.Rows[i][dt.Columns[j].ColumnName]);
                            }
                            _dexph.AddItemsToSource(bfd, _billAdjData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Columns whose address starts with H are header columns and those starting with B are
        /// body columns. BAAutoAdjust in the header spreads the amount over all rows. BAAdjust on a
        /// body row sets that row alone. The base handler runs afterwards in every case, and its
        /// value is returned.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "BAAutoAdjust")
                    {
                        AutoAdjustCheckBoxProcess();
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    if (rowData != null)
                    {
                        if (columnData.ColumnName == "BAAdjust")
                        {
                            AdjustCheckboxProcess(rowData);
                        }
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Ticking auto adjust spreads the voucher amount over the bills in grid order. MCAmount is
        /// used first, and Amount only when MCAmount is 0. For example, 1000 against pending 600,
        /// 300 and 200 gives 600, 300, 100. Rows reached after the amount runs out get an
        /// Adjusted of 0.
        /// </summary>
        private void AutoAdjustCheckBoxProcess()
        {
            // The amount comes from MCAmount first. While it is still 0 and the key exists, the
            // FCols.Amount key and then the literal "Amount" key are tried.
            if (_configData._headerData.GetBooleanTValue(FCols.BAAutoAdjust.ToString()))
            {
                decimal Amount = _rowData.GetDecimalTValue(FCols.MCAmount.ToString());
                if (_rowData._MyDict.ContainsKey(FCols.Amount.ToString()) && Amount == 0)
                    Amount = _rowData.GetDecimalTValue(FCols.Amount.ToString());
                if (_rowData._MyDict.ContainsKey("Amount") && Amount == 0)
                    Amount = _rowData.GetDecimalTValue("Amount");


                // With an amount of 0 or less, ticking leaves the grid unchanged.
                if (Amount > 0)
                {
                    decimal rem = Amount;

                    var bfd = _fdh.GetBFD(FTabs.BillsAdjustments.ToString(), _configData);
                    var source = _dexph.GetBodyDataSource(bfd);
                    if (source != null && source.Count > 0)
                    {
                        for (int i = 0; i < source.Count; i++)
                        {
                            if (rem > 0)
                            {
                                decimal bal = source[i].GetDecimalTValue(FCols.BABalance.ToString());

                                // When more remains than this bill's balance, the whole balance is
                                // adjusted and the rest carries on to the next row.
                                if (rem > bal)
                                {
                                    rem -= bal;
                                    source[i].AssignKeyValue(FCols.Adjusted.ToString(), bal);
                                    source[i].AssignKeyValue(FCols.BAAdjust.ToString(), true);
                                }
                                else
                                {
                                    // When the remainder is at most the balance, the row takes the
                                    // remainder; both branches leave the same Adjusted value.
                                    if (rem == bal)
                                    {
                                        source[i].AssignKeyValue(FCols.Adjusted.ToString(), bal);
                                        source[i].AssignKeyValue(FCols.BAAdjust.ToString(), true);

                                    }
                                    else
                                    {
                                        source[i].AssignKeyValue(FCols.Adjusted.ToString(), rem);
                                        source[i].AssignKeyValue(FCols.BAAdjust.ToString(), true);
                                    }
                                    // Subtracting the value just assigned brings rem to 0, so
                                    // every later row goes to the else branch and gets 0.
                                    rem -= source[i].GetDecimalTValue(FCols.Adjusted.ToString());
                                }

                            }
                            else
                                source[i].AssignKeyValue(FCols.Adjusted.ToString(), 0m);
                        }
                    }
                }
            }
            else
            {
                // Unticking auto adjust clears Adjusted on every row.
                var bfd = _fdh.GetBFD(FTabs.BillsAdjustments.ToString(), _configData);
                var source = _dexph.GetBodyDataSource(bfd);
                for (int i = 0; i < source.Count(); i++)
                {
                    source[i].AssignKeyValue(FCols.Adjusted.ToString(), 0m);
                }
            }
        }

        /// <summary>
        /// Ticking a row's BAAdjust adjusts its full BABalance, so a balance of 450 gives an
        /// Adjusted of 450. Unticking sets 0. Either way any value entered by hand is replaced.
        /// </summary>
        private void AdjustCheckboxProcess(FTransDynamicData rowData)
        {
            var bfd = _fdh.GetBFD(FTabs.BillsAdjustments.ToString(), _configData);

            if (rowData.GetBooleanTValue(FCols.BAAdjust.ToString()))
            {
                rowData.AssignKeyValue(FCols.Adjusted.ToString(), rowData.GetDecimalTValue(FCols.BABalance.ToString()));
            }
            else
            {
                rowData.AssignKeyValue(FCols.Adjusted.ToString(), 0m);
            }


        }

        /// <summary>
        /// When the configuration helper reports that a sub-window configuration was saved, the
        /// window closes. A new instance then opens with the same arguments, through the
        /// constructor that matches fromSP, so the new layout is built. The new instance's
        /// constructor opens its own window, and it restores earlier values only if OK had stored
        /// them on the opener row.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper cHelper = new FConfigHelper();
            bool IsConfigSet = cHelper.AssignSubWindowConfiguration(FOtherTabs.BillAdjustment, _configData, this);
            if (IsConfigSet)
            {
                cwin.Close();
                if (fromSP)
                {
                    FBillsAdjustments recBills = new FBillsAdjustments(_rowData, _branchId, _contraAccId, _pendingType, _editTransDetails);
                }
                else
                { 
                    FBillsAdjustments recBills = new FBillsAdjustments(_rowData, _pendingType, _editTransDetails);
                }
            }

            
        }

        /// <summary>
        /// Builds the default column layout from FBAHelper for the configuration designer, without
        /// any query result, screen configuration or stored values.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            List<TransColumnPropertiesData> _headerColList = new FBAHelper().BANewDesingAndFillingProcess();
            FBADesign transDesignHelper = new FBADesign();
            return transDesignHelper.GetBACols(_headerColList);
        }

        /// <summary>
        /// Same default layout as the designer button, with the default window size filled in so a
        /// restored configuration gets 550 by 850 when no size is set.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            List<TransColumnPropertiesData> _headerColList = new FBAHelper().BANewDesingAndFillingProcess();
            FBADesign transDesignHelper = new FBADesign();

            FTransFeaturesData configData = transDesignHelper.GetBACols(_headerColList);

            return SetWindowHeightWidth(configData);
        }

    }
}
