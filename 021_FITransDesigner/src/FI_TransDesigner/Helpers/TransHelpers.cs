/*
 * Builds and runs SQL batches that delete or cancel a transaction, first snapshotting every
 * affected row as JSON into an audit table, and offers voucher lookups and a parser that turns
 * insert-statement text into XML. Delete and cancel share the same flow: read rows, queue deletes,
 * add one audit insert, add a closing statement, then execute everything as one batch. The audit
 * helpers and the voucher lookups read the logged-in user and machine from static session fields,
 * so a session must exist before any of these are called. All queries are built by string
 * concatenation, and only the string-valued lookups pass their text through EscapeSqlLiteral.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace FI_TransDesigner.Helpers
{
    public struct TransHelpers
    {
        /// <summary>
        /// Returns whatever ExecuteQueryFromDB reports for the batch, or an empty string when
        /// nothing was queued. The rows are read before the batch runs, so the snapshot reflects
        /// the database before otherQueries execute, even though otherQueries sit first in the
        /// batch.
        /// </summary>
        public string DeleteProcess(string[] tableNamesList, Int64 transId, string otherQueries,FusilMenuItemData fmData, string vs, int vNo, Int64 reason, string comments,FTransFeaturesData configData)
        {
            string deleteResStatus = string.Empty;
            StringBuilder deleteQry = new StringBuilder();
            if (!string.IsNullOrEmpty(otherQueries))
            {
                deleteQry.AppendLine(otherQueries);
            }
            Dictionary<string, string> DeletedData = new Dictionary<string, string>();
            // Distinct is required because DeletedData.Add throws on a repeated table name; a null
            // or empty name survives Distinct once and is then skipped by the check below.
            tableNamesList = tableNamesList.Distinct().ToArray();
            for (int i = 0; i < tableNamesList.Count(); i++)
            {
                if (!string.IsNullOrEmpty(tableNamesList[i]))
                {
                    string sql = "Select * from dbo." + tableNamesList[i] + " Where TransId = " + transId;
                    JArray deletedRows = JArray.Parse(JsonConvert.SerializeObject(new GetDataBaseResultHelper().GetDataTableByQuery(sql), Formatting.Indented));
                    DeletedData.Add(tableNamesList[i], new PrepareQueryHelper().ReplaceSingleQuoteToDoubleQuoteInAString(deletedRows.ToString()));
                    deleteQry.AppendLine("delete from dbo." + tableNamesList[i] + " where TransId = " + transId);
                }
            }
            if (DeletedData.Count > 0)
            {
                // The resulting shape is {"rows": {"TableA": "<json array text>", ...}}. Each
                // table's rows are stored as a string value, not as a nested array, because the
                // dictionary holds already-serialized text.
                JObject obj = JObject.Parse(JsonConvert.SerializeObject(new { rows = DeletedData }));
                deleteQry.AppendLine(InsertIntoFVoucherDelete(obj.ToString(), fmData, vs, vNo, reason, comments, transId, configData));
            }

            // The builder is non-empty whenever otherQueries was given or at least one table was
            // processed; with neither, nothing is executed.
            if (!string.IsNullOrEmpty(deleteQry.ToString()))
            {
                // The delete marker row always records MenuItemId as 0; the sync insert for the
                // deleted voucher is queued after it, in the same batch.
                deleteQry.AppendLine("Insert into dbo." + FTables.TransDelete + " (MenuItemId,TransId) values( 0," + transId + ")");
                deleteQry.AppendLine(new FusilQueryHelper().InsertQuerySync_FVoucherDeleteData(transId.ToString()));
                deleteResStatus = new GetDataBaseResultHelper().ExecuteQueryFromDB(deleteQry.ToString());
                return deleteResStatus;
            }
            return deleteResStatus;
        }

        /// <summary>
        /// Builds a column-to-value map for the delete audit row and hands it to
        /// PrepareInsertQuery. String values go through GetStringValueForPosting, while numeric
        /// values are added raw. The date and the time come from two separate DateTime.Now reads.
        /// </summary>
        private string InsertIntoFVoucherDelete(string deletedData, FusilMenuItemData fmData,string vs,int vno,long reason,string comments,Int64 transId, FTransFeaturesData configData)
        {
            DateTime date = DateTime.Now;
            string currentDate = date.ToString("yyyy-MM-dd");

            var currenttime = String.Format("{0:HH:mm:ss}", DateTime.Now);

            PrepareQueryHelper helper = new PrepareQueryHelper();
            Dictionary<string, object> lstInsertQueryData = new Dictionary<string, object>();
            lstInsertQueryData.Add("MenuItemId", fmData.MenuItemId);
            lstInsertQueryData.Add("TransId", transId);
            lstInsertQueryData.Add("VS", helper.GetStringValueForPosting(vs));
            lstInsertQueryData.Add("VN", vno);
            lstInsertQueryData.Add("UserId", LoginUserSessionForDataLib._userId);
            lstInsertQueryData.Add("DeletedDate", helper.GetStringValueForPosting(currentDate));
            lstInsertQueryData.Add("DeletedTime", helper.GetStringValueForPosting(currenttime));
            lstInsertQueryData.Add("DeletedData", helper.GetStringValueForPosting(deletedData));

            // SQL Server conversion style 105 returns the creation date as dd-mm-yyyy text. How
            // DateTime.TryParse reads that text depends on the current culture's day/month order.
            string saveLogQuery = " Select UserId as CreatedUserId ," +
                "CONVERT(varchar, CreatedDate, 105) as CreatedDate, " +
                "CreatedTime as CreatedTime " +
                " from dbo.Voucher where TransId =" +transId;
            DataTable saveLogDT = new GetDataBaseResultHelper().GetDataTableByQuery(saveLogQuery);
            // The Created* columns are added only when the Voucher row still exists at this point.
            // This lookup runs before the batch executes, so the row is normally still present.
            if (saveLogDT != null && saveLogDT.Rows.Count > 0)
            {
                DateTime dateTime = DateTime.Now;
                // On a failed parse, TryParse sets dateTime to DateTime.MinValue, so the
                // DateTime.Now initializer never survives into CreatedDate.
                DateTime.TryParse(saveLogDT.Rows[0]["CreatedDate"].ToString(), out dateTime);
                string CreatedDate = dateTime.ToString("yyyy-MM-dd");

                lstInsertQueryData.Add("CreatedUserId", saveLogDT.Rows[0]["CreatedUserId"].ToString());
                lstInsertQueryData.Add("CreatedDate", helper.GetStringValueForPosting(CreatedDate));
                lstInsertQueryData.Add("CreatedTime", helper.GetStringValueForPosting(saveLogDT.Rows[0]["CreatedTime"].ToString()));
            }
            lstInsertQueryData.Add("MachineId", helper.GetStringValueForPosting(LoginUserSessionForDataLib._SysCode));
            lstInsertQueryData.Add("Reason", reason);
            lstInsertQueryData.Add("Comments", helper.GetStringValueForPosting(comments));
            // configData and its _editTransDetails must be non-null here; the authorising user is
            // taken from them and not from the session.
            lstInsertQueryData.Add("AuthUserId", configData._editTransDetails._DelAuthUserId);
            return helper.PrepareInsertQuery(FTables.FVoucherDelete.ToString(), lstInsertQueryData);
        }

        /// <summary>
        /// Follows the same snapshot-and-delete flow as DeleteProcess, but writes a cancel audit
        /// row and finishes by setting the voucher's Status to 2 instead of inserting a delete
        /// marker and sync row.
        /// </summary>
        public string CancelProcess(string[] tableNamesList, Int64 transId, string otherQueries, FusilMenuItemData fmData, string vs, int vNo, Int64 reason, string details)
        {
            string deleteResStatus = string.Empty;
            StringBuilder deleteQry = new StringBuilder();
            if (!string.IsNullOrEmpty(otherQueries))
            {
                deleteQry.AppendLine(otherQueries);
            }
            Dictionary<string, string> DeletedData = new Dictionary<string, string>();
            tableNamesList = tableNamesList.Distinct().ToArray();
            for (int i = 0; i < tableNamesList.Count(); i++)
            {
                if (!string.IsNullOrEmpty(tableNamesList[i]))
                {
                    string sql = "Select * from dbo." + tableNamesList[i] + " Where TransId = " + transId;
                    JArray deletedRows = JArray.Parse(JsonConvert.SerializeObject(new GetDataBaseResultHelper().GetDataTableByQuery(sql), Formatting.Indented));
                    DeletedData.Add(tableNamesList[i], new PrepareQueryHelper().ReplaceSingleQuoteToDoubleQuoteInAString(deletedRows.ToString()));
                    deleteQry.AppendLine("delete from dbo." + tableNamesList[i] + " where TransId = " + transId);
                }
            }
            if (DeletedData.Count > 0)
            {
                JObject obj = JObject.Parse(JsonConvert.SerializeObject(new { rows = DeletedData }));
                deleteQry.AppendLine(InsertIntoFVoucherCancel(obj.ToString(), fmData, vs, vNo, reason, details, transId));
            }

            if (!string.IsNullOrEmpty(deleteQry.ToString()))
            {
                // This update targets dbo.Voucher by TransId, so it only changes a row if the
                // table list did not already delete that voucher earlier in the batch.
                deleteQry.AppendLine("update dbo.Voucher set Status = 2 where TransId = " + transId);
                deleteResStatus = new GetDataBaseResultHelper().ExecuteQueryFromDB(deleteQry.ToString());
                return deleteResStatus;
            }
            return deleteResStatus;
        }
        
        /// <summary>
        /// Builds the cancel audit row. Compared with the delete audit row, its column set has
        /// Details instead of Comments and has no AuthUserId, and the creation fields again come
        /// from the Voucher row only when it is found.
        /// </summary>
        private string InsertIntoFVoucherCancel(string deletedData, FusilMenuItemData fmData, string vs, int vno, long reason, string details, Int64 transId)
        {
            DateTime date = DateTime.Now;
            string currentDate = date.ToString("yyyy-MM-dd");

            var currenttime = String.Format("{0:HH:mm:ss}", DateTime.Now);


            PrepareQueryHelper helper = new PrepareQueryHelper();
            Dictionary<string, object> lstInsertQueryData = new Dictionary<string, object>();
            lstInsertQueryData.Add("MenuItemId", fmData.MenuItemId);
            lstInsertQueryData.Add("TransId", transId);
            lstInsertQueryData.Add("VS", helper.GetStringValueForPosting(vs));
            lstInsertQueryData.Add("VN", vno);
            lstInsertQueryData.Add("UserId", LoginUserSessionForDataLib._userId);
            lstInsertQueryData.Add("CancelledDate", helper.GetStringValueForPosting(currentDate));
            lstInsertQueryData.Add("CancelledTime", helper.GetStringValueForPosting(currenttime));
            lstInsertQueryData.Add("CancelledData", helper.GetStringValueForPosting(deletedData));
            lstInsertQueryData.Add("Reason", reason);
            lstInsertQueryData.Add("Details", helper.GetStringValueForPosting(details));
            string saveLogQuery = " Select UserId as CreatedUserId ," +
                "CONVERT(varchar, CreatedDate, 105) as CreatedDate, " +
                "CreatedTime as CreatedTime " +
                " from dbo.Voucher where TransId =" + transId;
            DataTable saveLogDT = new GetDataBaseResultHelper().GetDataTableByQuery(saveLogQuery);
            if (saveLogDT != null && saveLogDT.Rows.Count > 0)
            {
                DateTime dateTime = DateTime.Now;
                DateTime.TryParse(saveLogDT.Rows[0]["CreatedDate"].ToString(), out dateTime);
                string CreatedDate = dateTime.ToString("yyyy-MM-dd");
                lstInsertQueryData.Add("CreatedUserId", saveLogDT.Rows[0]["CreatedUserId"].ToString());
                lstInsertQueryData.Add("CreatedDate", helper.GetStringValueForPosting(CreatedDate));
                lstInsertQueryData.Add("CreatedTime", helper.GetStringValueForPosting(saveLogDT.Rows[0]["CreatedTime"].ToString()));
            }
            lstInsertQueryData.Add("MachineId", helper.GetStringValueForPosting(LoginUserSessionForDataLib._SysCode));
            return helper.PrepareInsertQuery(FTables.FVoucherCancel.ToString(), lstInsertQueryData);
        }
        //GetVoucherSeriesNoWithCharacter
        public string GetVoucherSeriesNoWithCharacter(string voucherSeries, int voucherNo)
        {
            string voucherSeriesNo = " ";
            string fusVoucherSeriesNo = string.Empty;
            if (!string.IsNullOrEmpty(voucherSeries))
            {
                fusVoucherSeriesNo = voucherSeries + voucherSeriesNo + voucherNo;
            }
            else
            {
                fusVoucherSeriesNo = voucherNo.ToString();
            }
            return fusVoucherSeriesNo;

        }

        /// <summary>
        /// Writes into fmData the series and number of the voucher with the highest EntityId that
        /// the current session user saved under this menu item. When there is no such voucher, it
        /// falls back to fmData.VoucherSeries and 0.
        /// </summary>
        public void GetLastVoucherSeriesNo(FusilMenuItemData fmData)
        {
            string saveQry = " Select top(1) VS,VN from dbo." + FTables.Voucher + "  Where MenuItemId= " + fmData.MenuItemId
                         + " And UserId= " + LoginUserSessionForDataLib._userId.ToString() +" Order by EntityId desc ";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(saveQry);
            if (dt != null && dt.Rows.Count > 0)
            {
                // top(1) limits the result to at most one row, so the loop reads only row 0.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Columns.Contains("VS"))
                    {
                        fmData.LastVoucherSeries = dt.Rows[0]["VS"].ToString();
                    }
                    if (dt.Columns.Contains("VN"))
                    {
                        // The direct (Int32) cast unboxes the cell, so it requires VN to come back
                        // as an int; a DBNull or any other numeric type throws.
                        fmData.LastVoucherNo = (Int32)dt.Rows[0]["VN"];
                    }
                }
            }
            else
            {
                fmData.LastVoucherSeries = fmData.VoucherSeries;
                fmData.LastVoucherNo = 0;
            }
        }

        public void NewMenuCallingWhenRefreshTransaction(FusilMenuItemData _fmData)
        {

            // The flag is true only while the screen is reassigned, so code reading refreshClicked
            // during AssignScreenToContentPanel can tell a refresh apart; if that call throws, the
            // flag stays true.
            LoginUserSession.refreshClicked =  true;

            new MainWinPanelHelper().AssignScreenToContentPanel(_fmData.MenuItemId);
            LoginUserSession.refreshClicked = false;
        }

        /// <summary>
        /// Returns 1 when the user confirms and the menu screen is reloaded, otherwise 0. The
        /// refresh flag is reset in both cases.
        /// </summary>
        public Int32 NewMenuCallingWhenClearTransaction(FusilMenuItemData _fmData)
        {
            Int32 i = 0;
            MSGHelper helper = new MSGHelper();
            Boolean yesNo = helper.MessageBox(MessageType.information, "Are you sure want to clear the transaction?", true);
            if (yesNo)
            {
                new MainWinPanelHelper().AssignScreenToContentPanel(_fmData.MenuItemId);
                i = 1;
            }
            LoginUserSession.refreshClicked = false;
            return i;
        }

        /// <summary>
        /// Returns the voucher's CreatedTime text exactly as the database helper gives it, or an
        /// empty string when nothing is found.
        /// </summary>
        public string VoucherTimeGetting(long transId)
        {
            string savetime = string.Empty; 
            string sql = " select CreatedTime as SaveTime from dbo.Voucher where TransId= " + transId;
            string time = new GetDataBaseResultHelper().GetResultFromDB(sql);
            if (!string.IsNullOrEmpty(time))
            {
                savetime = time;
            }
            return savetime;
        }

        /// <summary>
        /// Searches the given menu item and every user-defined menu whose base is that item. For
        /// menuitemid 5, the IN list holds 5 plus each UserMenuItemId with BaseMenuItemId 5. The
        /// result is 0 when no voucher matches or the returned text is not a number.
        /// </summary>
        public Int64 VoucherTransIdGetting(string vs, Int32 vno,Int32 menuitemid)
        {
            Int64 transid = 0;
            string sql = " select TransId from dbo.Voucher " +
                " where MenuItemId  in " +
                " (Select " + menuitemid + Environment.NewLine +
                " Union All" + Environment.NewLine +
                "Select udm.UserMenuItemId from dbo.UserDefinedMenu udm " + Environment.NewLine +
                "Where udm.BaseMenuItemId IN(" + menuitemid + "))" +
                " and VS='" + EscapeSqlLiteral(vs) + "' and VN = " + vno;
            string transidStr = new GetDataBaseResultHelper().GetResultFromDB(sql);
            if (!string.IsNullOrEmpty(transidStr))
            {
                Int64.TryParse(transidStr, out transid);
                return transid;
            }
            return transid;
        }
        /// <summary>
        /// The match relies on the database function dbo.VoucherSeriesNo applied to each TransId.
        /// The result can be an empty table, and it is null only when the query helper returns
        /// null.
        /// </summary>
        public DataTable VoucherTransIdGettingForLB(string voucherSeriesNo)
        {
            string fusVS = "select top 1 TransId,VS,VN From dbo.Voucher where dbo.VoucherSeriesNo(TransId) = '" + EscapeSqlLiteral(voucherSeriesNo) + "' ";
            DataTable fusVSDT = new GetDataBaseResultHelper().GetDataTableByQuery(fusVS);
            if (fusVSDT != null)
            {
                return fusVSDT;
            }
            return null;
        }

        /// <summary>
        /// Returns the first UCData stored for the button name, or an empty string when no row is
        /// found.
        /// </summary>
        public string GetViewData(string viewName)
        {
            string sql = "select top(1) UCData from dbo.FusilPopupViewData where ButtonName = '" + EscapeSqlLiteral(viewName) + "'";
            string data = new GetDataBaseResultHelper().GetResultFromDB(sql);
            if (data != null && !string.IsNullOrEmpty(data))
            {
                return data;
            }
            return string.Empty;
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value stays inside one SQL string literal, for
            // example a'b becomes a''b. A null value becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits the text on the case-sensitive marker "Insert into". For each statement it takes
        /// the table name after "into dbo.", the first parenthesised list as column names, and the
        /// Values tuples split at "),(". It emits one element per table with one TableNameData
        /// child per tuple. For example, Insert into dbo.T (A,B) Values(1,'x') gives
        /// &lt;T&gt;&lt;TData A="1" B="'x'"/&gt;&lt;/T&gt;; quotes are kept, and empty columns or
        /// values are skipped.
        /// </summary>
        public XElement ConvertInsertQueryToXElement(string saveQuery)
        {
            try
            {
                string[] saveTablesList = saveQuery.Split(new string[] { "Insert into" },
                                   StringSplitOptions.RemoveEmptyEntries);
                XElement obj = new XElement("Trans");
                // Text before the first marker is processed as its own entry. If that text lacks
                // "into dbo.", its table name is empty, XElement rejects the empty name, and the
                // whole call returns null.
                foreach (string query in saveTablesList)
                {
                    string tableName;
                    string q;
                    string[] columns;

                    if (!string.IsNullOrWhiteSpace(query))
                    {
                        q = "Insert into" + query;
                        tableName = System.Text.RegularExpressions.Regex.Match(q, @"into dbo.(\w+)").Groups[1].Value;
                        columns = System.Text.RegularExpressions.Regex.Match(q, @"\(([^)]+)\)").Groups[1].Value
                            .Split(',').Select(x => x.Trim()).ToArray();


                        if (columns.Count() > 0)
                        {
                            string[] vals = System.Text.RegularExpressions.Regex.Match(q,
                                @"Values((?:\((?:N?'[^']*'|[^'\)])+\),? ?)+)").Groups[1].Value
                                .Split(new string[] { "),(" }, StringSplitOptions.None);

                            if (vals != null && vals.Count() > 0)
                            {
                                obj.Add(
                        new XElement(tableName,
                        from val in vals
                        let vals1 = val.TrimStart('(').TrimEnd(')').Split(',').Select(x => x.Trim()).ToArray()
                        select new XElement(tableName + "Data",
                                             from i in Enumerable.Range(0, columns.Length)
                                             where !string.IsNullOrEmpty(columns[i]) && !string.IsNullOrEmpty(vals1[i])
                                             select new XAttribute(columns[i], vals1[i]))
                                     )
                    );
                            }
                        }
                    }

                }
                return obj;
            }
            catch
            {

            }
            return null;
        }
    }
}
