/*
 * Restores deleted vouchers chosen in a report grid by rebuilding their rows from a stored JSON
 * snapshot and running the resulting SQL batch. When the Restore header button fires, each
 * selected row is checked by a validation stored procedure. If the voucher number is free, the
 * snapshot is restored as-is; if it is taken, EditTransactionWindow can let the user pick a new
 * series and number, which are then checked again. The snapshot is read from dbo.FVoucherDelete,
 * each table's rows become SQL literals through GetDictionaryValues and then INSERT statements,
 * and a pending-id delete and an optional module-specific exec are added around them. The voucher
 * numbers handled in one click are finally written to a save-history record.
 */
using System;
using GarbeVik.Models;
using CalroVio.Enums;
using GarbeVik;
using FI_SessionLib.Constants;
using System.Data;
using BelveLin.Helpers;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Globalization;
using System.Text;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaZa.ControlFactory;
using FI_MessageLib.Default;

namespace SymeVex.ToolReports
{
    /// <summary>
    /// Report control whose Restore header button restores the selected grid rows; clicks on other
    /// header buttons are simply passed on to the base report.
    /// </summary>
    public class RestoreTheDeletedVoucherUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;
        public RestoreTheDeletedVoucherUC(int fmmenuItemId, LandevelUserReportData reportData) : base(fmmenuItemId, reportData)
        {
            _menuItemId = fmmenuItemId;
            _reportData = reportData;
        }
        /// <summary>
        /// Runs the restore first and then always hands the click to the base implementation, so
        /// the base behaviour for the Restore column still happens after the restore has finished.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "Restore")
                {
                    RestoreDataProcess();
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }
        /// <summary>
        /// Walks the grid's data table and restores every row whose Selected cell is boolean true.
        /// A TransId column is required, while VoucherNo, MenuItemId and EntityId are read only if
        /// present and otherwise stay empty strings.
        /// </summary>
        private void RestoreDataProcess()
        {
            DataTable dt = _design.GetBodyDataSource();
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Columns.Contains(ToolReportCols.TransId.ToString()))
                {
                    var transId = string.Empty;
                    XElement restoreElement = new XElement("RestoreVouchers");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Equals(true) matches only a boxed boolean true, so DBNull or the string
                        // "True" in the Selected cell counts as not selected.
                        if (dt.Rows[i][ToolReportCols.Selected.ToString()].Equals(true))
                        {
                            string menuItemId = string.Empty;
                            string voucherNo = string.Empty;
                            string entityId = string.Empty;
                            if (dt.Columns.Contains(ToolReportCols.VoucherNo.ToString()))
                            {
                                voucherNo = dt.Rows[i][ToolReportCols.VoucherNo.ToString()].ToString();
                            }
                            if (dt.Columns.Contains(ToolReportCols.MenuItemId.ToString()))
                            {
                                menuItemId = dt.Rows[i][ToolReportCols.MenuItemId.ToString()].ToString();
                            }
                            transId = dt.Rows[i][ToolReportCols.TransId.ToString()].ToString();
                            if (dt.Columns.Contains(ToolReportCols.EntityId.ToString()))
                            {
                                entityId = dt.Rows[i][ToolReportCols.EntityId.ToString()].ToString();
                            }
                            // A row without a TransId or MenuItemId is not restored, but it is
                            // still added to the history element below.
                            if (!String.IsNullOrEmpty(transId) && !String.IsNullOrEmpty(menuItemId))
                            {
                                RestoringVouchers(voucherNo, transId, menuItemId, entityId);
                            }
                            // Every selected row is written to the history XML as a
                            // RestoreVouchersData element with MenuItemId and VNo attributes,
                            // whatever the outcome of the restore attempt.
                            restoreElement.Add(new XElement("RestoreVouchersData", new XAttribute("MenuItemId", menuItemId), new XAttribute("VNo", voucherNo)));
                        }
                    }
                    
                    // History is saved once per click, and only when at least one row was
                    // selected.
                    if (restoreElement.HasElements)
                    {
                        MstListHelper mstListHelper = new MstListHelper();
                        mstListHelper.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.RestoredVouchers), restoreElement, string.Empty);
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Message, "TransId column not found.");
            }
        }
        /// <summary>
        /// Checks one voucher with the validation procedure and acts on the status string it
        /// returns. "2" offers to restore under a different number, "0" restores the snapshot with
        /// its original voucher row, "1" and "3" report that it was already restored, and any other
        /// value does nothing.
        /// </summary>
        private void RestoringVouchers(string  voucherNo, string transId, string menuItemId, string entityId)
        {
            // The Options element carries the menu item, the voucher number as VS, the TransId and
            // the EntityId as attributes for the validation call.
            XElement result = new XElement("ReportData", new XElement("Options", new XAttribute("MenuItemId", menuItemId), new XAttribute("VS", voucherNo), new XAttribute("TransId", transId), new XAttribute("EntityId", entityId)));
            var validationStatus = new DataConnHelper().GetResultFromDataBase(SPName.FunGetVoucherValidations.ToString(), result, TransType.FunGetVoucherValidations.ToString());
            if (validationStatus == "2")
            {
                // The Yes/No MessageBox is used as a bool; only a true return opens the
                // renumbering dialog.
                if (_msgh.MessageBox(MessageType.Message, "The same " + voucherNo + " already exists.Do you Want to save the transaction with other VN.","Yes","No"))
                {
                    Validationwhenresult2(transId, voucherNo, menuItemId);
                 }
            }
            else if (validationStatus == "0")
            {
                long transIdValue;
                long entityIdValue;
                // Both ids must parse as long before they are put into the SQL text. If either
                // fails, for example an empty EntityId, the method returns without any message.
                if (!long.TryParse(transId, out transIdValue) || !long.TryParse(entityId, out entityIdValue))
                {
                    return;
                }
                // Looks up the snapshot for this TransId and EntityId pair; an empty result means
                // nothing is restored and no message is shown.
                string restoreQuery = " select DeletedData from dbo.FVoucherDelete   where TransId = " + transIdValue + " and EntityId = " + entityIdValue;
                var result1= new GetDataBaseResultHelper().GetResultFromDB(restoreQuery);
                if (!String.IsNullOrEmpty(result1))
                {
                    List<string> pendingIdsList = new List<string>();
                    string voucherQuery = string.Empty;
                    // The Voucher table comes back separately in voucherQuery, so it can be placed
                    // after the pending delete and before the other tables' inserts.
                    string queries = RestoreTransactionProcess(result1, out pendingIdsList, out voucherQuery);
                    string pending = string.Empty;
                    if (pendingIdsList.Count > 0)
                    {
                        // The delete is placed ahead of the inserts, so Pending rows with the
                        // snapshot's PendingId values are removed before the Pending inserts run.
                        pending = "Delete from dbo.PendingId where PendingId in ("+ new PrepareQueryHelper().list(pendingIdsList) +")";
                    }
                    // The batch order is pending delete, voucher insert, then the other tables;
                    // either of the first two parts may be an empty line.
                    var finalQuery = pending + Environment.NewLine + voucherQuery + Environment.NewLine + queries;
                    if (!string.IsNullOrEmpty(finalQuery))
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.AppendLine(finalQuery);
                        string proc = string.Empty;
                        // Convert.ToInt32 throws FormatException if menuItemId is not numeric; a
                        // value of zero or less skips the module step.
                        if (Convert.ToInt32(menuItemId)>0)
                        {
                            // The menu item's Module in the session list chooses which temp-table
                            // procedure is run with the TransId as its argument. For a module
                            // outside the three names, proc stays empty and only a blank line is
                            // appended; if no menu item matches, nothing is appended.
                            var data = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(menuItemId))).ToList();
                            if(data!=null && data.Count>0)
                            {
                                if (data[0].Module == "CYRAREL")
                                {
                                    proc = "exec " + SPName.FunGetExecTempTableGetClause.ToString() + " " + transId.ToString();
                                }
                                if (data[0].Module == "ERP")
                                {
                                    proc = "exec " + SPName.FunGetExecTempTableGetClauseForErp.ToString() + " " + transId.ToString();
                                }
                                if (data[0].Module == "FMCG")
                                {
                                    proc = "exec " + SPName.FunGetExecTempTableGetClauseForFmcg.ToString() + " " + transId.ToString();
                                }
                                builder.AppendLine(proc);
                            }                         
                        }
                        // The whole batch runs in one call, and an empty return string is taken as
                        // success.
                        var res = new GetDataBaseResultHelper().ExecuteQueryFromDB(builder.ToString());
                        if (string.IsNullOrEmpty(res))
                        {
                            // History stores finalQuery, which does not include the exec line
                            // appended to the builder.
                            new GetDataBaseResultHelper().RestoreDeletedVouchersSaveHistory(finalQuery, Convert.ToInt64(transId), Convert.ToInt32(menuItemId), Convert.ToInt32(VoucherMethod.DeletedRestore));
                           _msgh.ToastMessage(MessageType.Message, voucherNo + " Voucher Restored Successfully");
                        }
                        else
                        {
                            _msgh.ToastMessage(MessageType.Message, voucherNo + " Voucher Restore Failed");
                        }
                    }
                }
            }
            else if (validationStatus == "1")
            {
                _msgh.MessageBox(MessageType.Message, "The transaction " + voucherNo + " with same TransId already restored.");
            }
            else if (validationStatus == "3")
            {
                _msgh.MessageBox(MessageType.Message, "This transaction " + voucherNo + " with same TransId already restored.");
            }
        }

        /// <summary>
        /// Lets the user choose a new voucher series and number when a deleted voucher's number is
        /// taken, validates the new pair, and on success restores the snapshot with a newly built
        /// dbo.Voucher row in place of the stored one. A status of "2" asks again and calls this
        /// method recursively with the new pair as deletedVoucher, so each further Yes adds one
        /// nested dialog.
        /// </summary>
        private void Validationwhenresult2(string transId, string deletedVoucher, string menuItemid)
        {
            EditTransactionWindow editTransaction = new EditTransactionWindow("Restore Voucher", deletedVoucher);
            // The series is prefilled from deletedVoucher by the constructor and locked, so only
            // the number can change.
            editTransaction.txtVoucherSeries.IsEnabled = false;
            editTransaction.txtVoucherNo.Focus();
            editTransaction.cwin.ShowDialog();
            // OKClicked is read after ShowDialog returns; a cancelled dialog ends the method with
            // no message.
            if (editTransaction.cwin.OKClicked)
            {
               // VS is the series and number joined by one space, e.g. series "INV" and number 57
               // give "INV 57". Unlike RestoringVouchers, no EntityId attribute is sent.
               XElement result = new XElement("ReportData", new XElement("Options", new XAttribute("MenuItemId", menuItemid), new XAttribute("VS", editTransaction.VoucherSeries + " " + editTransaction.VoucherNo), new XAttribute("TransId", transId)));
               var validationStatus= new DataConnHelper().GetResultFromDataBase(SPName.FunGetVoucherValidations.ToString(), result, TransType.FunGetVoucherValidations.ToString());
                if (validationStatus == "2")
                {
                    if (  _msgh.MessageBox(MessageType.Message, "Given " + editTransaction.VoucherSeries + " "+editTransaction.VoucherNo+ " already exists.Do you Want to save the transaction with other VN.", "Yes", "No"))
                    {
                        Validationwhenresult2(transId, editTransaction.VoucherSeries + " " + editTransaction.VoucherNo, menuItemid);
                    }          
                }
                else if (validationStatus == "0")
                {
                    long transIdValue;
                    // TransId must parse as long; otherwise the method returns silently.
                    if (!long.TryParse(transId, out transIdValue))
                    {
                        return;
                    }
                    // Date and time come from two separate DateTime.Now reads and are stored as
                    // "yyyy-MM-dd" and "HH:mm:ss" text.
                    var lastupdateDates = DateTime.Now;
                    string lastupdateDate = lastupdateDates.ToString("yyyy-MM-dd");
                    string lastupdateTime = string.Format("{0:HH:mm:ss}",
                    DateTime.Now);
                    // Builds the replacement Voucher row by position: TransId, menu item id,
                    // series with apostrophes doubled, number, current user id, a literal 0, date,
                    // time and system code. The column order of dbo.Voucher must match this order.
                    string insertVoucherFromFVoucherDelete = "Insert into dbo.Voucher Values(" + transIdValue + "," + menuItemid + ",'" + (editTransaction.VoucherSeries ?? string.Empty).Replace("'", "''") + "'," + editTransaction.VoucherNo+ "," + LoginUserSessionForDataLib._userId.ToString() + "," + 0.ToString() + ",'" + lastupdateDate + "','" + lastupdateTime + "','" + LoginUserSessionForDataLib._SysCode + "')";
                    // Unlike RestoringVouchers, the snapshot is looked up by TransId alone.
                    string restoreQuery = " select DeletedData from dbo.FVoucherDelete   where TransId = " + transIdValue;
                    var result1 = new GetDataBaseResultHelper().GetResultFromDB(restoreQuery);
                    if (!String.IsNullOrEmpty(result1))
                    {
                        List<string> pendingIdsList = new List<string>();
                        // The snapshot's own Voucher table is skipped here because the insert
                        // built above takes its place.
                        string queries = RestoreTransactionProcessWithoutVoucher(result1, out pendingIdsList);
                        string pending = string.Empty;
                        if (pendingIdsList.Count > 0)
                        {
                            pending = "Delete from dbo.PendingId where PendingId in (" + new PrepareQueryHelper().list(pendingIdsList) + ")";
                        }
                        var finalQuery = pending + Environment.NewLine + insertVoucherFromFVoucherDelete + Environment.NewLine + queries;
                        if (!string.IsNullOrEmpty(finalQuery))
                        {
                            StringBuilder builder = new StringBuilder();
                            builder.AppendLine(finalQuery);
                            string proc = string.Empty;
                            if (Convert.ToInt32(menuItemid) > 0)
                            {
                                var data = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(menuItemid))).ToList();
                                if (data != null && data.Count > 0)
                                {
                                    if (data[0].Module == "CYRAREL")
                                    {
                                        proc = "exec " + SPName.FunGetExecTempTableGetClause.ToString() + " " + transId.ToString();
                                    }
                                    if (data[0].Module == "ERP")
                                    {
                                        proc = "exec " + SPName.FunGetExecTempTableGetClauseForErp.ToString() + " " + transId.ToString();
                                    }
                                    if (data[0].Module == "FMCG")
                                    {
                                        proc = "exec " + SPName.FunGetExecTempTableGetClauseForFmcg.ToString() + " " + transId.ToString();
                                    }
                                    builder.AppendLine(proc);
                                }
                            }
                            // Uses the same single-batch execution and the same empty-result
                            // success rule as RestoringVouchers.
                            var res = new GetDataBaseResultHelper().ExecuteQueryFromDB(builder.ToString());
                            if (string.IsNullOrEmpty(res))
                            {
                                new GetDataBaseResultHelper().RestoreDeletedVouchersSaveHistory(finalQuery, Convert.ToInt64(transId), Convert.ToInt32(menuItemid), Convert.ToInt32(VoucherMethod.DeletedRestore));
                                _msgh.ToastMessage(MessageType.Message,editTransaction.VoucherSeries+" "+ editTransaction.VoucherNo  + " Voucher Restored Successfully");
                            }
                            else
                            {
                                _msgh.ToastMessage(MessageType.Message, editTransaction.VoucherSeries + " " + editTransaction.VoucherNo + " Voucher Restore Failed");
                            }

                        }
                    }
                }
                else if (validationStatus == "1")
                {
                    // These messages name the number first passed in, not the one just typed.
                    _msgh.MessageBox(MessageType.Message, "The transaction " + deletedVoucher + " with same TransId already restored.");
                }
                else if (validationStatus == "3")
                {
                    _msgh.MessageBox(MessageType.Message, "This transaction " + deletedVoucher + " with same TransId already restored.");
                }
            }
        }
        /// <summary>
        /// Turns a snapshot from FVoucherDelete into INSERT statements for every table except
        /// Voucher, one line per table. The input must be a JSON object whose DeletedData property
        /// holds an object that maps table names to arrays of row objects; JObject.Parse throws on
        /// invalid JSON.
        /// </summary>
        private string RestoreTransactionProcessWithoutVoucher(string result, out List<string> pendingIdsList)
        {
            pendingIdsList = new List<string>();
            StringBuilder jsonBuilder = new StringBuilder();
            PrepareQueryHelper prepareQueryHelper=new PrepareQueryHelper();
            JObject jObj = JObject.Parse(result);
            if (jObj != null)
            {
                foreach (var item in jObj.Properties())
                {
                    JProperty jToken = (JProperty)item;
                    if (jToken.Name.Equals("DeletedData"))
                    {
                        // The DeletedData value is turned into text and parsed as its own object,
                        // whose property names are the table names.
                        var jData = new JSONHelper().GetJObjectByString(jToken.Value.ToString());
                        foreach (var itemToken in jData.Properties())
                        {
                            var menuItemName = ((JProperty)itemToken).Name;
                            if (!menuItemName.Equals("Voucher"))
                            {
                                // Each table's value is read again as an array. The foreach below
                                // casts every element to JObject, so a non-object element throws
                                // InvalidCastException.
                                JArray jarry = JsonConvert.DeserializeObject<JArray>(jData.SelectToken(menuItemName).ToString());
                                if (jarry.Type == JTokenType.Array)
                                {
                                    List<Dictionary<string, object>> dictionaries = new List<Dictionary<string, object>>();
                                    foreach (JObject jtrans in jarry)
                                    {
                                        Dictionary<string, object> values = GetDictionaryValues(jtrans.ToString());
                                        // EntityId is dropped from every row, so the inserted rows
                                        // leave out that column.
                                        if (values.ContainsKey("EntityId"))
                                        {
                                            values.Remove("EntityId");
                                        }
                                        // PendingId values from the Pending table are collected
                                        // for the caller's delete statement.
                                        if (menuItemName.Equals("Pending")&& values.ContainsKey("PendingId"))
                                        {
                                            pendingIdsList.Add(values["PendingId"].ToString());
                                        }
                                        dictionaries.Add(values);
                                    }
                                    // A single row uses the single-row insert helper; any other
                                    // count, including an empty array, goes to the collection
                                    // helper.
                                    if (dictionaries.Count == 1)
                                    {
                                        jsonBuilder.AppendLine(prepareQueryHelper.PrepareInsertQuery(menuItemName, dictionaries[0]));
                                    }
                                    else
                                    {
                                        jsonBuilder.AppendLine(prepareQueryHelper.PrepareInsertQueryForCollection(menuItemName, dictionaries));
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return jsonBuilder.ToString();
        }
        /// <summary>
        /// Performs the same conversion as RestoreTransactionProcessWithoutVoucher, but keeps the
        /// Voucher table and returns it through voucherQuery rather than in the main string, so the
        /// caller can set its order. For a Voucher array with several rows only the first is used,
        /// and an empty Voucher array makes dictionaries[0] throw ArgumentOutOfRangeException.
        /// </summary>
        private string RestoreTransactionProcess(string result, out List<string> pendingIdsList,out string voucherQuery)
        {
            voucherQuery = string.Empty;
            pendingIdsList = new List<string>();
            StringBuilder jsonBuilder = new StringBuilder();
            PrepareQueryHelper prepareQueryHelper = new PrepareQueryHelper();
            JObject jObj = JObject.Parse(result);
            if (jObj != null)
            {
                foreach (var item in jObj.Properties())
                {
                    JProperty jToken = (JProperty)item;
                    if (jToken.Name.Equals("DeletedData"))
                    {
                        var jData = new JSONHelper().GetJObjectByString(jToken.Value.ToString());                      
                        foreach (var itemToken in jData.Properties())
                        {
                            var menuItemName = ((JProperty)itemToken).Name;
                            JArray jarry = JsonConvert.DeserializeObject<JArray>(jData.SelectToken(menuItemName).ToString());
                            if (jarry.Type == JTokenType.Array)
                            {
                                List<Dictionary<string, object>> dictionaries = new List<Dictionary<string, object>>();
                                foreach (JObject jtrans in jarry)
                                {
                                    Dictionary<string, object> values = GetDictionaryValues(jtrans.ToString());
                                    if(values.ContainsKey("EntityId"))
                                    {
                                        values.Remove("EntityId");
                                    }
                                    if (menuItemName.Equals("Pending") && values.ContainsKey("PendingId") )
                                    {
                                        pendingIdsList.Add(values["PendingId"].ToString());
                                    }
                                    dictionaries.Add(values);
                                }
                                if (dictionaries.Count == 1)
                                {
                                    if (menuItemName.Equals("Voucher"))
                                    {
                                        voucherQuery = prepareQueryHelper.PrepareInsertQuery(menuItemName, dictionaries[0]);
                                    }
                                    else
                                    {
                                        jsonBuilder.AppendLine(prepareQueryHelper.PrepareInsertQuery(menuItemName, dictionaries[0]));
                                    }
                                }
                                else
                                {
                                    if (menuItemName.Equals("Voucher"))
                                    {
                                        voucherQuery = prepareQueryHelper.PrepareInsertQuery(menuItemName, dictionaries[0]);
                                    }
                                    else
                                    {
                                        jsonBuilder.AppendLine(prepareQueryHelper.PrepareInsertQueryForCollection(menuItemName, dictionaries));
                                    }                                   
                                }
                            }
                        }
                    }
                }
            }
            return jsonBuilder.ToString();
        }
        /// <summary>
        /// Converts one row object into a map from column name to SQL literal text for the insert
        /// helpers. Numbers stay raw, dates become quoted yyyy-MM-dd with any time dropped, strings
        /// are quoted with apostrophes doubled (it's becomes 'it''s'), and every other token type
        /// is written as its ToString text. If GetJObjectByString returns null, an empty dictionary
        /// comes back.
        /// </summary>
        public Dictionary<string, object> GetDictionaryValues(string transData)
        {
            Dictionary<string, object> resultDictionary = new Dictionary<string, object>();
            JObject jObj = new JSONHelper().GetJObjectByString(transData);
            if (jObj != null)
            {
                foreach (var item in jObj.Properties())
                {
                    JProperty jToken = (JProperty)item;
                    string val = jToken.Value.ToString();
                    // JTokenType names are compared as text: "Integer" and "Float" are the two
                    // numeric token types.
                    if (jToken.Value.Type.ToString().Equals("Integer") || jToken.Value.Type.ToString().Equals("Float"))
                    {
                        if(!string.IsNullOrEmpty(val))
                        {
                            resultDictionary.Add(jToken.Name, val);
                        }
                        else
                        {
                            resultDictionary.Add(jToken.Name, 0);
                        }
                    }
                    else if (jToken.Value.Type.ToString().Equals("Date"))
                    {
                        // Dates are parsed day-first with dashes. A value ending in "hh:mm:PM"
                        // loses the ":PM" below and then matches "dd-MM-yyyy HH:mm"; only the date
                        // part is written, so dropping the designator does not change the output.
                        string[] formats = { "dd-MM-yyyy hh:mm:tt", "dd-MM-yyyy HH:mm:ss", "dd-MM-yyyy","dd-MM-yyyy HH:mm:ss", "dd-MM-yyyy HH:mm", "dd-MM-yyyy hh:mm tt" };
                        string trimDate = string.Empty;
                        if(val.Contains(":AM"))
                        {
                            trimDate = val.Replace(":AM", "").Trim();
                        }
                        else if (val.Contains(":PM"))
                        {
                            trimDate = val.Replace(":PM", "").Trim();
                        }
                        else
                        {
                            trimDate = val;
                        }
                        DateTime tempDate;
                        if (DateTime.TryParseExact(trimDate, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out tempDate))
                        {
                            resultDictionary.Add(jToken.Name, "'" + tempDate.ToString("yyyy-MM-dd") + "'");
                        }
                        else
                        {
                            // The fallback parse uses the current culture. If it fails too,
                            // tempDate is DateTime.MinValue and '0001-01-01' is written.
                            DateTime.TryParse(val, out tempDate);
                            resultDictionary.Add(jToken.Name, "'" + tempDate.ToString("yyyy-MM-dd") + "'");
                        }

                    }
                    else if (jToken.Value.Type.ToString().Equals(Convert.ToString(TypeCode.String)))
                    {
                        resultDictionary.Add(jToken.Name, "'" + val.Replace("'", "''") + "'");
                    }
                    else
                    {
                        resultDictionary.Add(jToken.Name, val);
                    }
                }
            }
            return resultDictionary;
        }
        /// <summary>
        /// Rebuilds the default layout from RestoreTheDeletedVoucherDesign for this report's menu
        /// item.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            RestoreTheDeletedVoucherDesign design = new RestoreTheDeletedVoucherDesign();
            return design.ReportDesign(_menuItemId);
        }
    }
    /// <summary>
    /// Builds a two-field form for voucher series and number, hosted in CustomWindow cwin, which
    /// the caller shows as a dialog. VoucherSeries and VoucherNo hold the accepted values once OK
    /// succeeds.
    /// </summary>
    public class EditTransactionWindow : Window
    {
        public CustomTextBox txtVoucherNo;
        int voucherNo;
        public CustomTextBox txtVoucherSeries;
        string voucherSeries;
        public CustomWindow cwin;
        private MSGHelper _msgh = new MSGHelper();
        public int VoucherNo
        {
            get
            {
                return voucherNo;
            }
            set
            {
                voucherNo = value;
            }
        }
        public string VoucherSeries
        {
            get
            {
                return voucherSeries;
            }
            set
            {
                voucherSeries = value;
            }
        }

        /// <summary>
        /// The first space-separated token of voucherNo becomes the series, e.g. "INV 42" prefills
        /// "INV". The grid must be built first because it creates txtVoucherSeries. Split always
        /// returns at least one element, so the series is always set, to the whole string when it
        /// has no space.
        /// </summary>
        public EditTransactionWindow(string title, string voucherNo)
        {
            var status = voucherNo.Split(' ');
            var voucherSeries = string.Empty;
            Grid gd = MainGridForSuperMarket(voucherSeries);

            if (status != null && status.Count() > 0)
            {
                voucherSeries = status[0];
                txtVoucherSeries.Text = voucherSeries;
            }
            // cwin hosts the grid with Ok and Cancel buttons, and the Ok click is sent to
            // OKButtonClickProcess.
            cwin = new CustomWindow(gd, "Ok", "Cancel", title);
            cwin.Height = 200;
            cwin.Width = 300;
            cwin.btnOk.Click += btnOk_Click;
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            OKButtonClickProcess();
        }
        /// <summary>
        /// Accepts the input only when both boxes are non-empty, copying the series text and the
        /// parsed number into the backing fields; the return value says whether it accepted.
        /// </summary>
        public bool OKButtonClickProcess()
        {
            bool result = false;
            if (!string.IsNullOrEmpty(txtVoucherNo.Text)&&!string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                result = true;
                voucherSeries = txtVoucherSeries.Text;
                // Text that cannot be parsed, such as a number beyond int range, leaves voucherNo
                // at 0.
                int.TryParse(txtVoucherNo.Text, out voucherNo);
                Close();
            }
            else
            {
                _msgh.MessageBox(MessageType.Message, "Please enter the Voucher Series and Voucher No.");
            }
            return result;
        }
        /// <summary>
        /// Lays out two horizontal label-and-textbox rows stacked vertically and wires up the key
        /// handlers. It also assigns the public txtVoucherSeries and txtVoucherNo fields that the
        /// constructor and the caller use.
        /// </summary>
        public System.Windows.Controls.Grid MainGridForSuperMarket(string voucherSeries)
        {
            System.Windows.Controls.StackPanel sp = new System.Windows.Controls.StackPanel();
            sp.Margin = new Thickness(20, 25, 10, 10);
            sp.Orientation = Orientation.Horizontal;
            CustomLabel lblTableNumber = new CustomLabel();
            lblTableNumber.Height = 25;
            lblTableNumber.Width = 100;
            lblTableNumber.Text = "Voucher Series";

            txtVoucherSeries = new CustomTextBox();
            txtVoucherSeries.Height = 25;
            txtVoucherSeries.Width = 80;
            txtVoucherSeries.Text = voucherSeries;
            txtVoucherSeries.PreviewKeyDown += TxtVoucherSeries_PreviewKeyDown;

            sp.Children.Add(lblTableNumber);
            sp.Children.Add(txtVoucherSeries);

            System.Windows.Controls.StackPanel sp1 = new System.Windows.Controls.StackPanel();
            sp1.Margin = new Thickness(20, 10, 10, 10);
            sp1.Orientation = Orientation.Horizontal;
            CustomLabel lblCounter = new CustomLabel();
            lblCounter.Height = 25;
            lblCounter.Width = 100;
            lblCounter.Text = "Voucher No";

            txtVoucherNo = new CustomTextBox();
            txtVoucherNo.Height = 25;
            txtVoucherNo.Width = 80;
            txtVoucherNo.PreviewTextInput += TxtVoucherNo_PreviewTextInput;
            txtVoucherNo.PreviewKeyDown += TxtVoucherNo_PreviewKeyDown;


            sp1.Children.Add(lblCounter);
            sp1.Children.Add(txtVoucherNo);

            System.Windows.Controls.StackPanel maintakeorder = new System.Windows.Controls.StackPanel();
            maintakeorder.Children.Add(sp);
            maintakeorder.Children.Add(sp1);

            return new Grid() { Children = { maintakeorder } };
        }
        /// <summary>
        /// Enter moves to the number box only when a series has been entered.
        /// </summary>
        private void TxtVoucherSeries_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (!string.IsNullOrEmpty(txtVoucherSeries.Text))
                {
                    txtVoucherNo.Focus();
                  
                }

            }
        }
        /// <summary>
        /// Space is swallowed so the number stays free of spaces. Enter runs the same check as the
        /// Ok button and, if it passes, marks cwin as OK and closes it.
        /// </summary>
        private void TxtVoucherNo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Return)
            {
                var status =OKButtonClickProcess();
              
                if (status)
                {
                    cwin.OKClicked = true;
                    cwin.Close();
                }
            }
        }
        /// <summary>
        /// Rejects any typed text that contains a non-numeric character.
        /// </summary>
        private void TxtVoucherNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        /// <summary>
        /// Char.IsNumber accepts any Unicode numeric character, not only 0-9, and an empty string
        /// returns true.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }
    }
}
