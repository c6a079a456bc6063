/*
 * Moves barcode master rows, with their rates, series and offers, through two transfer paths built
 * on GetDataBaseResultHelper. A public run reads the saved cutoff for the BatchMstDownload task
 * from Sync_LastSyncDetails. It runs one BarcodeId query twice, once through the ForSync query
 * call and once through the plain one, and hands each result to the matching transfer method.
 * Those methods fetch rows per table through named procedures and pass them, as
 * MstTableDetailsData items, to one bulk upload call. A new cutoff is written only after the
 * transfers report success; two private helpers build column lists and update-or-insert SQL text
 * for a single table.
 */
using BelveLin.Helpers;
using CalroVio.Helpers;
using TellaDex.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace FenlaTra.Helpers
{
    public class Sync_BatchMst
    {
        /// <summary>
        /// Shared by every method for queries and bulk transfers; created once in the constructor
        /// and reused for the life of the instance.
        /// </summary>
        GetDataBaseResultHelper dbhelp;
        /// <summary>
        /// Used to record the last sync time, add progress entries to the ListBox and build the
        /// column lists in the Prepare methods.
        /// </summary>
        Sync_Helper _sh;
        DataConnHelper dch;
        public Sync_BatchMst()
        {
            dbhelp = new GetDataBaseResultHelper();
            _sh = new Sync_Helper();
            dch = new DataConnHelper();
        }
        /// <summary>
        /// Incremental run over Sync_FBarcodeMstData, using a strict &gt; against the cutoff, so a
        /// row stamped exactly at the saved moment is not picked again. Returns true when the
        /// transfers that ran succeeded, or when both queries returned empty tables. A null from
        /// one query while the other is empty leaves false, so the cutoff is not moved.
        /// </summary>
        public async Task<bool> DownloadBatchMstDetails(ListBox lb)
        {
            bool isexecuted = false;
            string updateddate = string.Empty;
            string updatedtime = string.Empty;
            // Style 23 turns CreatedDate into yyyy-MM-dd text, which is joined with CreatedTime to
            // form the cutoff literal in the BarcodeId query.
            string query = "select CONVERT(varchar, CreatedDate, 23) as CreatedDate,CreatedTime from Sync_LastSyncDetails Where TaskName ='"+LastSyncDetails.BatchMstDownload.ToString()+"'";
            DataTable dtresult = dbhelp.GetDataTableByQuery(query);
            if (dtresult != null && dtresult.Rows.Count > 0)
            {
                updateddate = dtresult.Rows[0]["CreatedDate"].ToString();
                updatedtime = dtresult.Rows[0]["CreatedTime"].ToString();
            }
            // No saved row, or an empty date, means no run has finished yet. The 1800-01-01 floor
            // then lets every row with a valid date pass; the cutoff literal becomes '1800-01-01 '
            // with an empty time part.
            if (string.IsNullOrEmpty(updateddate))
            {
                updateddate = "1800-01-01";
            }
            // Doubling single quotes keeps each value inside the quoted SQL literal it is pasted
            // into.
            updateddate = updateddate.Replace("'", "''");
            updatedtime = updatedtime.Replace("'", "''");
            // Builds one timestamp per row in a temp table, then lists the BarcodeIds later than
            // the cutoff. The second WHEN fires only when CreatedDate has no time of day, because
            // its difference in seconds from its own midnight is zero; CreatedTime is then
            // appended. For example, a midnight CreatedDate with CreatedTime 14:30:05 gives that
            // day at 14:30:05. A 1900-01-01 date yields NULL, and a NULL never compares greater,
            // so that row is never listed. Dropping the temp table at the end lets the same
            // session run the batch again without a name clash.
            string tablesquery = @"SELECT 
    m.BarcodeId,
    CASE
        -- If CreatedDate is exactly the default placeholder, treat it as NULL (or skip)
        WHEN TRY_CAST(m.CreatedDate AS DATETIME) IS NULL OR CAST(m.CreatedDate AS DATETIME) = '1900-01-01' THEN NULL
        
        -- If CreatedTime is valid, and CreatedDate is valid, combine both
        WHEN TRY_CAST(m.CreatedTime AS TIME) IS NOT NULL 
             AND DATEDIFF(SECOND, CAST(m.CreatedDate AS DATETIME), DATEADD(DAY, DATEDIFF(DAY, 0, m.CreatedDate), 0)) = 0
        THEN 
            TRY_CAST(CONVERT(VARCHAR(10), m.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, m.CreatedTime, 114) AS DATETIME)
        
        -- Else just use CreatedDate as-is
        ELSE TRY_CAST(m.CreatedDate AS DATETIME)
    END AS FullDateTime
INTO #mstTemp
FROM Sync_FBarcodeMstData m
WHERE 
TRY_CAST(m.CreatedDate AS DATETIME) IS NOT NULL

SELECT BarcodeId
FROM #mstTemp
WHERE FullDateTime > '" + updateddate + " " + updatedtime + @"'
drop table #mstTemp"; 
            // Captured before the queries and transfers start. Only on success does it become the
            // next cutoff, and it is also passed to the upload so the sync rows carry the same
            // moment.
            DateTime today = DateTime.Now;
            string dateAsString = today.ToString("yyyy-MM-dd");
            // HH:mm:ss.fff gives text such as 14:30:05.120, which is kept as the time half of the
            // cutoff.
            string time = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);
            // The rows from the ForSync call drive the download transfer, and the rows from the
            // plain call drive the upload transfer.
            DataTable downloadresult = dbhelp.GetDataTableByQueryForSync(tablesquery);
            DataTable uploaderesult = dbhelp.GetDataTableByQuery(tablesquery);
            //If anything is there... For Download Process...
            if (downloadresult != null && downloadresult.Rows.Count > 0)
            {
                isexecuted = await InsertBarcodeTablesToDownload(downloadresult, lb);
            }
            //For Upload Process
            if (uploaderesult != null && uploaderesult.Rows.Count > 0)
            {
                // When both directions run, isexecuted is true only if both transfers succeeded.
                isexecuted = await InsertBarcodeTablesToUpload(uploaderesult, lb, dateAsString, time) && (downloadresult == null || downloadresult.Rows.Count == 0 || isexecuted);
            }
            // Both queries returning empty tables still counts as success, so the cutoff moves
            // forward even when nothing was transferred.
            if(downloadresult != null && downloadresult.Rows.Count == 0 && uploaderesult != null && uploaderesult.Rows.Count == 0)
            {
                isexecuted = true;
            }
            // The last sync time is saved only when every transfer that ran succeeded; a
            // failure leaves the old cutoff, so the same entries are fetched again next run.
            if (isexecuted)
            {
                // Records dateAsString and time under the BatchMstDownload task name, so the next
                // run compares against the moment this run started.
                string id = _sh.LastSyncDetailsInsert(LastSyncDetails.BatchMstDownload.ToString(), dateAsString, time);
                dbhelp.GetResultFromDB(id);
            }
            return isexecuted;
        }
        /// <summary>
        /// First-run variant that reads FBarcodeMst and its CreatedDateTime column, and appends
        /// CreatedTime as style 108 text (hh:mm:ss, no fractions). It uses &gt;=, so a row stamped
        /// exactly at the cutoff is included. Success handling and the cutoff update follow
        /// DownloadBatchMstDetails.
        /// </summary>
        public async Task<bool> DownloadBatchMstDetailsForFirstTime(ListBox lb)
        {
            bool isexecuted = false;
            string updateddate = string.Empty;
            string updatedtime = string.Empty;
            string query = "select CONVERT(varchar, CreatedDate, 23) as CreatedDate,CreatedTime from Sync_LastSyncDetails Where TaskName ='"+LastSyncDetails.BatchMstDownload.ToString()+"'";
            DataTable dtresult = dbhelp.GetDataTableByQuery(query);
            if (dtresult != null && dtresult.Rows.Count > 0)
            {
                updateddate = dtresult.Rows[0]["CreatedDate"].ToString();
                updatedtime = dtresult.Rows[0]["CreatedTime"].ToString();
            }
            // With no saved cutoff, every FBarcodeMst row whose CreatedDateTime reads as a
            // DATETIME is selected.
            if (string.IsNullOrEmpty(updateddate))
            {
                updateddate = "1800-01-01";
            }
            updateddate = updateddate.Replace("'", "''");
            updatedtime = updatedtime.Replace("'", "''");
            string tablesquery = @"SELECT 
    m.BarcodeId,
    CASE
        -- If CreatedDate is exactly the default placeholder, treat it as NULL (or skip)
        WHEN TRY_CAST(m.CreatedDateTime AS DATETIME) IS NULL OR CAST(m.CreatedDateTime AS DATETIME) = '1900-01-01' THEN NULL
        
        -- If CreatedTime is valid, and CreatedDate is valid, combine both
        WHEN TRY_CAST(m.CreatedTime AS TIME) IS NOT NULL 
             AND DATEDIFF(SECOND, CAST(m.CreatedDateTime AS DATETIME), DATEADD(DAY, DATEDIFF(DAY, 0, m.CreatedDateTime), 0)) = 0
        THEN 
            TRY_CAST(CONVERT(VARCHAR(10), m.CreatedDateTime, 23) + ' ' + CONVERT(VARCHAR(8), m.CreatedTime, 108) AS DATETIME)
        
        -- Else just use CreatedDate as-is
        ELSE TRY_CAST(m.CreatedDateTime AS DATETIME)
    END AS FullDateTime
INTO #mstTemp
FROM FBarcodeMst m
WHERE 
TRY_CAST(m.CreatedDateTime AS DATETIME) IS NOT NULL

SELECT BarcodeId
FROM #mstTemp
WHERE FullDateTime >= '" + updateddate + " " + updatedtime + @"'
drop table #mstTemp";
            DateTime today = DateTime.Now;
            string dateAsString = today.ToString("yyyy-MM-dd");
            string time = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);
            // As in the incremental run, the ForSync result feeds the download and the plain
            // result feeds the upload.
            DataTable downloadresult = dbhelp.GetDataTableByQueryForSync(tablesquery);
            DataTable uploaderesult = dbhelp.GetDataTableByQuery(tablesquery);
            //If anything is there... For Download Process...
            if (downloadresult != null && downloadresult.Rows.Count > 0)
            {
                isexecuted = await InsertBarcodeTablesToDownload(downloadresult, lb);
            }
            //For Upload Process
            if (uploaderesult != null && uploaderesult.Rows.Count > 0)
            {
                isexecuted = await InsertBarcodeTablesToUpload(uploaderesult, lb, dateAsString, time) && (downloadresult == null || downloadresult.Rows.Count == 0 || isexecuted);
            }
            if (downloadresult!= null && downloadresult.Rows.Count == 0 && uploaderesult != null && uploaderesult.Rows.Count == 0)
            {
                isexecuted = true;
            }
            if (isexecuted)
            {
                string id = _sh.LastSyncDetailsInsert(LastSyncDetails.BatchMstDownload.ToString(), dateAsString, time);
                dbhelp.GetResultFromDB(id);
            }
            return isexecuted;
        }
        /// <summary>
        /// Fetches rows of four related tables for the given BarcodeIds through
        /// GetDataTableByTypeForSync and passes the non-empty ones to UploadDataInClientByType in
        /// one call. Returns true only when that call returns an empty string; null or any message
        /// counts as failure.
        /// </summary>
        public async Task<bool> InsertBarcodeTablesToDownload(DataTable targetTable,ListBox lb)
        {
            bool isexecuted = false;
            // Fixed table list, handled in this order; the list passed on keeps that order, minus
            // the tables that came back empty.
            DataTable dt1 = new DataTable("FS");
            dt1.Columns.Add("TableName", typeof(string));
            DataRow newmstRow = dt1.NewRow();
            newmstRow["TableName"] = "FBarcodeMst";
            dt1.Rows.Add(newmstRow);
            DataRow newratesRow = dt1.NewRow();
            newratesRow["TableName"] = "FBRates";
            dt1.Rows.Add(newratesRow);
            DataRow newseriesRow = dt1.NewRow();
            newseriesRow["TableName"] = "FBarcodeSeries";
            dt1.Rows.Add(newseriesRow);
            DataRow newofferRow = dt1.NewRow();
            newofferRow["TableName"] = "FI_Trans_FBOffers";
            dt1.Rows.Add(newofferRow);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                List<MstTableDetailsData> tablesList = new List<MstTableDetailsData>();
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    string tableName = dt1.Rows[i]["TableName"].ToString();
                    MstTableDetailsData tdData = new MstTableDetailsData()
                    {
                        tableName = tableName,
                        tableResult = await dbhelp.GetDataTableByTypeForSync(targetTable, tableName, SyncPrefix.USP_GetSyncData.ToString() + tableName)                        
                    };
                    // A table with nothing for these BarcodeIds is not added to the list and gets
                    // no insert procedure name.
                    if (tdData.tableResult != null && tdData.tableResult.Rows.Count > 0)
                    {
                        // For example, FBarcodeSeries rows are tagged with
                        // USP_TInsertSyncFBarcodeSeries.
                        tdData.spName = SyncPrefix.USP_TInsertSync.ToString() + tableName;
                        // Each table that has rows is announced in the ListBox before the single
                        // upload call below.
                        await _sh.SetListboxItem(tdData, lb, "Downloading");
                        tablesList.Add(tdData);
                    }
                }
                // Every collected table goes in one call; if no table had rows, the empty list is
                // still passed.
                string errstr = await dbhelp.UploadDataInClientByType(tablesList, lb);
                if (errstr != null && string.IsNullOrEmpty(errstr))
                {
                    isexecuted = true;
                }
            }
            return isexecuted;
        }
        /// <summary>
        /// Upload counterpart of InsertBarcodeTablesToDownload. It reads the four related tables
        /// through GetDataTableByTypeForClient and adds a fifth, Sync_FBarcodeMstData, built
        /// locally. All non-empty tables go to UploadDataInServerByType, and success follows the
        /// same empty-string rule.
        /// </summary>
        private async Task<bool> InsertBarcodeTablesToUpload(DataTable targetTable, ListBox lb, string dateAsString, string time)
        {
            bool isexecuted = false;
            DataTable dt1 = new DataTable("FS");
            dt1.Columns.Add("TableName", typeof(string));
            DataRow newmstRow = dt1.NewRow();
            newmstRow["TableName"] = "FBarcodeMst";
            dt1.Rows.Add(newmstRow);
            DataRow newratesRow = dt1.NewRow();
            newratesRow["TableName"] = "FBRates";
            dt1.Rows.Add(newratesRow);
            DataRow newseriesRow = dt1.NewRow();
            newseriesRow["TableName"] = "FBarcodeSeries";
            dt1.Rows.Add(newseriesRow);
            DataRow newofferRow = dt1.NewRow();
            newofferRow["TableName"] = "FI_Trans_FBOffers";
            dt1.Rows.Add(newofferRow);
            // The sync table sits last in the list, after the data tables it records.
            DataRow newsyncRow = dt1.NewRow();
            newsyncRow["TableName"] = "Sync_FBarcodeMstData";
            dt1.Rows.Add(newsyncRow);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                List<MstTableDetailsData> tablesList = new List<MstTableDetailsData>();
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    string tableName = dt1.Rows[i]["TableName"].ToString();
                    MstTableDetailsData tdData = new MstTableDetailsData()
                    {
                        tableName = tableName,                       
                    };
                    // Nothing is fetched for the sync table. One row is built here per BarcodeId,
                    // each stamped with this run's date and time; three BarcodeIds give three rows
                    // sharing dateAsString and time.
                    if (tableName.Equals("Sync_FBarcodeMstData"))
                    {
                        DataTable updatedt = new DataTable("FS");
                        updatedt.Columns.Add("BarcodeId", typeof(long));
                        updatedt.Columns.Add("Date", typeof(DateTime));
                        updatedt.Columns.Add("Time", typeof(String));
                        for (int j = 0; j < targetTable.Rows.Count; j++)
                        {
                            DataRow newRow = updatedt.NewRow();
                            newRow["BarcodeId"] = targetTable.Rows[j]["BarcodeId"];
                            newRow["Date"] = dateAsString;
                            newRow["Time"] = time;
                            updatedt.Rows.Add(newRow);
                        }
                        tdData.tableResult = updatedt;
                    }
                    else
                    {
                        // Uses the same USP_GetSyncData prefix as the download path, read through
                        // the client-side fetch call.
                        tdData.tableResult = await dbhelp.GetDataTableByTypeForClient(targetTable, tableName, SyncPrefix.USP_GetSyncData.ToString() + tableName);
                    }                    
                    if (tdData.tableResult != null && tdData.tableResult.Rows.Count > 0)
                    {
                        tdData.spName = SyncPrefix.USP_TInsertSync.ToString() + tableName;
                        await _sh.SetListboxItem(tdData, lb, "Downloading");
                        tablesList.Add(tdData);
                    }
                }
                // Sends every collected table in one call, including the locally built sync rows.
                string errstr = await dbhelp.UploadDataInServerByType(tablesList, lb);
                if (errstr != null && string.IsNullOrEmpty(errstr))
                {
                    isexecuted = true;
                }
            }
            return isexecuted;
        }
        private async Task<string> PrepareFBarcodeMstToUpload(string tableName,DataTable voucherdt, MstTableDetailsData tdData)
        {
            try
            {
                GetDataBaseResultHelper getresult = new GetDataBaseResultHelper();
                _sh.SetVoucherByTableName(tableName);
                // Identity columns are skipped and the rest follow column order. The result comes
                // back as one XML string: a TC root with one TCData element per column, carrying
                // COLUMN_NAME and DATA_TYPE attributes.
                string query = @"SELECT c.name AS COLUMN_NAME,t.name AS DATA_TYPE
FROM sys.columns c
JOIN sys.types t ON c.user_type_id = t.user_type_id
WHERE c.object_id = OBJECT_ID('"+ tableName + @"')
AND c.is_identity = 0
ORDER BY c.column_id
for xml raw('TCData'),root('TC')";
                string result = getresult.GetResultFromDBForSync(query);
                // Each helper below takes the current text and its return replaces it, so these
                // lists start empty on every call.
                tdData.columnsDatawithDatatype = string.Empty;
                tdData.columnsnames = string.Empty;
                tdData.columnsNameWithExtT = string.Empty;
                tdData.tableResult = new DataTable("FS");
                if (result != null && !string.IsNullOrEmpty(result))
                {
                    // Malformed XML makes Parse throw, which lands in the catch and ends in the
                    // empty-string return.
                    var ele = System.Xml.Linq.XElement.Parse(result);
                    if (ele.HasElements)
                    {
                        foreach (var uptele in ele.Elements())
                        {
                            string colvalue = uptele.Attribute("COLUMN_NAME").Value;
                            string coltype = uptele.Attribute("DATA_TYPE").Value;
                            tdData.columnsDatawithDatatype = _sh.GetColumnNameWithDataType(tdData.columnsDatawithDatatype, colvalue, coltype);
                            tdData.columnsnames = _sh.GetColumnName(tdData.columnsnames, colvalue, coltype);
                            tdData.columnsNameWithExtT = _sh.GetColumnNameWithExtT(tdData.columnsNameWithExtT, colvalue, coltype);
                            tdData.updatecolumns = _sh.GetUpdateColumnName(tdData.updatecolumns, colvalue, coltype);
                        }
                    }
                }
                // Called with the column list just built, before the rows are fetched.
                _sh.CreateMstBarcodeMstGPTQueryForClient(tableName, tdData.columnsNameWithExtT);
                tdData.tableResult = await getresult.GetDataTableByTypeForClient(voucherdt, tableName, "GetSyncData" + tableName);
                if (tdData.tableResult != null && tdData.tableResult.Rows.Count > 0)
                {
                    // Dropping EntityId keeps it out of the columns carried in tdData.tableResult.
                    if (tdData.tableResult.Columns.Contains("EntityId"))
                    {
                        tdData.tableResult.Columns.Remove("EntityId");
                    }
                    string tableQuery = string.Empty;
                    // For FBarcodeMst, the UPDATE first changes rows that match on both BarcodeId
                    // and Barcode, then the INSERT adds rows whose Barcode is absent. Running the
                    // update first means rows inserted by this batch are not rewritten by it.
                    if (tableName.Equals("FBarcodeMst"))
                    {
                        string updateQuery = @"UPDATE dbo."+tableName+@"
SET  " + tdData.updatecolumns + @"
FROM @typetable as t1
WHERE " + tableName + @".BarcodeId = t1.BarcodeId and " + tableName + @".Barcode = t1.Barcode";

                        tableQuery = @"Insert Into dbo." + tableName + @"(" + tdData.columnsnames + @")
Select " + tdData.columnsnames + @" from @typetable temp
WHERE NOT EXISTS (
    SELECT 1 FROM dbo." + tableName + @" v WHERE v.Barcode = temp.Barcode)";
                        tableQuery = updateQuery + Environment.NewLine + tableQuery;
                    }
                    else if (tableName.Equals("FBRates"))
                    {
                        string updateQuery = @"UPDATE dbo." + tableName + @"
SET  " + tdData.updatecolumns + @"
FROM @typetable as t1
WHERE " + tableName + @".BId = t1.BId";

                        tableQuery = @"Insert Into dbo." + tableName + @"(" + tdData.columnsnames + @")
Select " + tdData.columnsnames + @" from @typetable temp
WHERE NOT EXISTS (
    SELECT 1 FROM dbo." + tableName + @" v WHERE v.BId = temp.BId)";
                        tableQuery = updateQuery + Environment.NewLine + tableQuery;
                    }
                    else
                    {
                        tableQuery = @"Insert Into dbo." + tableName + @"(" + tdData.columnsnames + @")
Select " + tdData.columnsnames + @" from @typetable temp
WHERE NOT EXISTS (
    SELECT 1 FROM dbo." + tableName + @" v WHERE v.BarcodeId = temp.BarcodeId)";
                    }                    
                    return tableQuery;
                }
                else
                {
                    // With no rows, only the EntityId column is dropped and control falls through
                    // to the empty return.
                    if (tdData.tableResult != null && tdData.tableResult.Columns.Contains("EntityId"))
                    {
                        tdData.tableResult.Columns.Remove("EntityId");
                    }
                }
            }
            catch (Exception)
            {
                
            }
            return string.Empty;
        }
        /// <summary>
        /// Mirror of PrepareFBarcodeMstToUpload. It differs only in calling
        /// CreateMstBarcodeMstGPTQueryForServer and in fetching rows through
        /// GetDataTableByTypeForSync; the SQL text and the empty-string returns match.
        /// </summary>
        private async Task<string> PrepareFBarcodeMstToDownload(string tableName, DataTable voucherdt, MstTableDetailsData tdData)
        {
            try
            {
                GetDataBaseResultHelper getresult = new GetDataBaseResultHelper();
                _sh.SetVoucherByTableName(tableName);
                string query = @"SELECT c.name AS COLUMN_NAME,t.name AS DATA_TYPE
FROM sys.columns c
JOIN sys.types t ON c.user_type_id = t.user_type_id
WHERE c.object_id = OBJECT_ID('" + tableName + @"')
AND c.is_identity = 0
ORDER BY c.column_id
for xml raw('TCData'),root('TC')";
                string result = getresult.GetResultFromDBForSync(query);
                tdData.columnsDatawithDatatype = string.Empty;
                tdData.columnsnames = string.Empty;
                tdData.columnsNameWithExtT = string.Empty;
                tdData.tableResult = new DataTable("FS");
                if (result != null && !string.IsNullOrEmpty(result))
                {
                    var ele = System.Xml.Linq.XElement.Parse(result);
                    if (ele.HasElements)
                    {
                        foreach (var uptele in ele.Elements())
                        {
                            string colvalue = uptele.Attribute("COLUMN_NAME").Value;
                            string coltype = uptele.Attribute("DATA_TYPE").Value;
                            tdData.columnsDatawithDatatype = _sh.GetColumnNameWithDataType(tdData.columnsDatawithDatatype, colvalue, coltype);
                            tdData.columnsnames = _sh.GetColumnName(tdData.columnsnames, colvalue, coltype);
                            tdData.columnsNameWithExtT = _sh.GetColumnNameWithExtT(tdData.columnsNameWithExtT, colvalue, coltype);
                            tdData.updatecolumns = _sh.GetUpdateColumnName(tdData.updatecolumns, colvalue, coltype);
                        }
                    }
                }
                // These two calls are the only steps that differ from the upload version.
                _sh.CreateMstBarcodeMstGPTQueryForServer(tableName, tdData.columnsNameWithExtT);
                tdData.tableResult = await getresult.GetDataTableByTypeForSync(voucherdt, tableName, "GetSyncData" + tableName);
                if (tdData.tableResult != null && tdData.tableResult.Rows.Count > 0)
                {
                    if (tdData.tableResult.Columns.Contains("EntityId"))
                    {
                        tdData.tableResult.Columns.Remove("EntityId");
                    }
                    string tableQuery = string.Empty;
                    // Same three branches as the upload version: FBarcodeMst matched on BarcodeId
                    // and Barcode, FBRates on BId, others insert-only by BarcodeId.
                    if (tableName.Equals("FBarcodeMst"))
                    {
                        string updateQuery = @"UPDATE dbo." + tableName + @"
SET  " + tdData.updatecolumns + @"
FROM @typetable as t1
WHERE " + tableName + @".BarcodeId = t1.BarcodeId and " + tableName + @".Barcode = t1.Barcode";

                        tableQuery = @"Insert Into dbo." + tableName + @"(" + tdData.columnsnames + @")
Select " + tdData.columnsnames + @" from @typetable temp
WHERE NOT EXISTS (
    SELECT 1 FROM dbo." + tableName + @" v WHERE v.Barcode = temp.Barcode)";
                        tableQuery = updateQuery + Environment.NewLine + tableQuery;
                    }
                    else if (tableName.Equals("FBRates"))
                    {
                        string updateQuery = @"UPDATE dbo." + tableName + @"
SET  " + tdData.updatecolumns + @"
FROM @typetable as t1
WHERE " + tableName + @".BId = t1.BId";

                        tableQuery = @"Insert Into dbo." + tableName + @"(" + tdData.columnsnames + @")
Select " + tdData.columnsnames + @" from @typetable temp
WHERE NOT EXISTS (
    SELECT 1 FROM dbo." + tableName + @" v WHERE v.BId = temp.BId)";
                        tableQuery = updateQuery + Environment.NewLine + tableQuery;
                    }
                    else
                    {
                        tableQuery = @"Insert Into dbo." + tableName + @"(" + tdData.columnsnames + @")
Select " + tdData.columnsnames + @" from @typetable temp
WHERE NOT EXISTS (
    SELECT 1 FROM dbo." + tableName + @" v WHERE v.BarcodeId = temp.BarcodeId)";
                    }                    
                    return tableQuery;
                }
                else
                {
                    if (tdData.tableResult != null && tdData.tableResult.Columns.Contains("EntityId"))
                    {
                        tdData.tableResult.Columns.Remove("EntityId");
                    }
                }
            }
            catch (Exception)
            {

            }
            // Reached when no rows came back or an exception was caught, so callers see an empty
            // string in both cases.
            return string.Empty;
        }
    }
}
