/*
 * Copies tool tables, chosen by id, into the client database. For maintenance screens it then also
 * creates or extends dynamic tables from column metadata. SyncProcessForTools picks the
 * maintenance or transaction property table and builds a FOR XML query over the sanitized ids.
 * SyncForSelectedProcess reads each listed table through the ForSync helper calls and replaces its
 * rows through ExecuteQueryFromDBForClient, using one delete followed by batched inserts. The
 * schema step reads column metadata through the ForClient call. It creates missing tables and adds
 * missing columns, mapping each metadata type name to a SQL column definition.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FenlaTra.DataModel;
using FenlaTra.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace FenlaTra.Helpers
{
    public class Sync_ToolHelper
    {
        /// <summary>
        /// Any screen type other than Maintenance or Transaction leaves the query empty, and it is
        /// still passed on. The schema steps run only after the data copy, and only for
        /// Maintenance.
        /// </summary>
        public void SyncProcessForTools(string idStr, int isScreenType)
        {
            string querySelectVal = string.Empty;
            if (isScreenType == (int)Enums.ToolsScreenType.Maintenance)
                querySelectVal = GetMstTablesListQuery(idStr);
            else if (isScreenType == (int)Enums.ToolsScreenType.Transaction)
                querySelectVal = GetTransTablesListQuery(idStr);
            SyncForSelectedProcess(querySelectVal);

            if (isScreenType == (int)Enums.ToolsScreenType.Maintenance)
            {
                CreateOrAlterFusilDynamicTables();
                CreateFusilUserDynamicTables();
            }
        }

        /// <summary>
        /// The ids pass through SanitizeIdList before going into the IN list. FOR XML RAW returns
        /// each row as a FusilToolData element under a FusilTool root, which is the shape
        /// GetSyncToolsList reads.
        /// </summary>
        private string GetMstTablesListQuery(string input)
        {
            return " Select Id,RNo,TableName,NoOfRows from dbo.FusilToolMstProperties" + Environment.NewLine +
                   " Where Id in (" + SanitizeIdList(input) + ")" + Environment.NewLine +
                   " For XML RAW('FusilToolData'),ROOT('FusilTool')";
        }

        /// <summary>
        /// Same shape as the maintenance query, read from the transaction property table instead.
        /// </summary>
        private string GetTransTablesListQuery(string input)
        {
            return " Select Id,RNo,TableName,NoOfRows from dbo.FusilTransToolProperties" + Environment.NewLine +
                   " Where Id in (" + SanitizeIdList(input) + ")" + Environment.NewLine +
                   " For XML RAW('FusilToolData'),ROOT('FusilTool')";
        }

        /// <summary>
        /// Keeps, in order, only the comma-separated parts that parse as a long after trimming, so
        /// "3, x,7" becomes "3,7". Duplicates are kept. Null or empty input is returned unchanged,
        /// and input with no numeric part becomes an empty string.
        /// </summary>
        private string SanitizeIdList(string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;
            var ids = input.Split(',').Select(x => x.Trim()).Where(x => { long v; return long.TryParse(x, out v); });
            return string.Join(",", ids);
        }

        /// <summary>
        /// For each listed table, selects every row and builds a single script: delete all rows,
        /// then insert the fetched rows. The script is built only when rows come back, so an empty
        /// or unreadable source table leaves the client table as it was.
        /// </summary>
        private void SyncForSelectedProcess(string inputQuery)
        {
            List<DynamicSyncData> allSyncList = GetSyncToolsList(inputQuery);
            if (allSyncList != null && allSyncList.Count > 0)
            {
                foreach (var item in allSyncList)
                {
                    string query = PrepareGettingQuery(item);
                    DataTable dtConnection = new GetDataBaseResultHelper().GetDataTableByQueryForSync(query);
                    if (dtConnection != null && dtConnection.Rows.Count > 0)
                    {
                        string sqlQuery = string.Empty;
                        sqlQuery = "delete from dbo." + item.TableName + Environment.NewLine;
                        sqlQuery += "insert into dbo." + item.TableName + " Values" + Environment.NewLine;
                        // A first column named EntityId is dropped. CreateTableQuery makes
                        // EntityId an identity column, and an INSERT without a column list takes
                        // values for every column except the identity one.
                        if (dtConnection.Columns[0].ToString().Equals("EntityId"))
                        {
                            //removing entity id column from datatable
                            dtConnection.Columns.RemoveAt(0);
                        }
                        for (int i = 0; i < dtConnection.Rows.Count; i++)
                        {
                            sqlQuery = sqlQuery + "(";
                            for (int j = 0; j < dtConnection.Columns.Count; j++)
                            {
                                // Every value is written as a quoted string from ToString,
                                // including numbers and dates, and the server converts it to the
                                // column type. A DBNull becomes ''.
                                sqlQuery = sqlQuery + GetStringValueForPostingNew(dtConnection.Rows[i][j].ToString());
                                if (j != (dtConnection.Columns.Count - 1))
                                {
                                    sqlQuery = sqlQuery + ", ";
                                }
                            }
                            // SQL Server allows at most 1000 rows in one VALUES list, so after
                            // every 1000th row the list closes and a new INSERT begins. With 2500
                            // rows, the three inserts hold rows 1–1000, 1001–2000 and 2001–2500.
                            // The last-row test comes first, so exactly 1000 rows gives one INSERT
                            // with no empty one after it.
                            if (i == (dtConnection.Rows.Count - 1))
                            {
                                sqlQuery = sqlQuery + ")";
                            }
                            else if ((i + 1) % 1000 == 0)
                            {
                                sqlQuery = sqlQuery + ")" + Environment.NewLine + "insert into dbo." + item.TableName + " Values" + Environment.NewLine;
                            }
                            else
                            {
                                sqlQuery = sqlQuery + ")," + Environment.NewLine;
                            }
                        }
                        // The delete and all insert batches are sent in one call.
                        new GetDataBaseResultHelper().ExecuteQueryFromDBForClient(sqlQuery);
                    }
                }
            }
        }

        /// <summary>
        /// Rows with TableId 0 belong to tables not yet in sys.tables. Each such table gets one
        /// CREATE TABLE built from its rows, in query order. Rows of existing tables with ColumnId
        /// 0 are columns the table lacks, and they are added through one combined ALTER script.
        /// </summary>
        private void CreateOrAlterFusilDynamicTables()
        {
            List<TableData> fusilTableCols = GetFusilCreatedDynamicTablesList();
            if (fusilTableCols != null && fusilTableCols.Count > 0)
            {
                //created new tables

                List<TableData> newData = fusilTableCols.Where(x => x.TableId.Equals(0)).ToList();
                if (newData != null && newData.Count > 0)
                {
                    //creating new table create query
                    var tableNames = newData.Select(x => x.TableName).Distinct().ToList();
                    if (tableNames != null && tableNames.Count > 0)
                    {
                        foreach (var tableName in tableNames)
                        {
                            var tableData = newData.Where(x => x.TableName.Equals(tableName)).ToList();
                            if (tableData != null && tableData.Count > 0)
                            {
                                string query1 = CreateTableQuery(tableData);
                                //creating new table
                                new GetDataBaseResultHelper().ExecuteQueryFromDBForClient(query1);
                            }
                        }
                    }
                }

                //alter existing table data

                var updateData = fusilTableCols.Where(x => x.TableId > 0 && x.ColumnId.Equals(0)).ToList();
                if (updateData != null && updateData.Count > 0)
                {
                    //alter existing table queries
                    string query2 = AlterTableQuery(updateData);

                    //alter existing table
                    new GetDataBaseResultHelper().ExecuteQueryFromDBForClient(query2);
                }
            }
        }

        /// <summary>
        /// Runs the same create step for user tables but has no alter step. Columns later added to
        /// the metadata of an existing user table are not added here.
        /// </summary>
        private void CreateFusilUserDynamicTables()
        {
            List<TableData> userTableCols = GetFusilCreatedDynamicUserTablesList();
            if (userTableCols != null && userTableCols.Count > 0)
            {
                //created new tables
                List<TableData> newData = userTableCols.Where(x => x.TableId.Equals(0)).ToList();
                if (newData != null && newData.Count > 0)
                {
                    //creating new table create query
                    var tableNames = newData.Select(x => x.TableName).Distinct().ToList();
                    if (tableNames != null && tableNames.Count > 0)
                    {
                        foreach (var tableName in tableNames)
                        {
                            var tableData = newData.Where(x => x.TableName.Equals(tableName)).ToList();
                            if (tableData != null && tableData.Count > 0)
                            {
                                string query1 = CreateUserTableQuery(tableData);
                                //creating new table
                                new GetDataBaseResultHelper().ExecuteQueryFromDBForClient(query1);
                            }
                        }
                    }
                }
            }
        }

        private string PrepareGettingQuery(DynamicSyncData data)
        {
            // SELECT * returns columns in table order, and the positional INSERT in
            // SyncForSelectedProcess relies on that order.
            return "Select * from dbo." + data.TableName;
        }

        /// <summary>
        /// Reads each child of the XML root into a DynamicSyncData. An empty result gives an empty
        /// list. A missing attribute or a non-numeric Id, RNo or NoOfRows throws.
        /// </summary>
        private List<DynamicSyncData> GetSyncToolsList(string inputQuery)
        {
            List<DynamicSyncData> listData = new List<DynamicSyncData>();

            string outData = new GetDataBaseResultHelper().GetResultFromDBForSync(inputQuery);
            if (!string.IsNullOrEmpty(outData))
            {
                XElement xElData = XElement.Parse(outData);

                foreach (var item in xElData.Elements())
                {
                    DynamicSyncData data = new DynamicSyncData();
                    data.TaskId = Convert.ToInt32(item.Attribute("Id").Value);
                    data.RNo = Convert.ToInt32(item.Attribute("RNo").Value);
                    data.TableName = item.Attribute("TableName").Value;
                    data.NoOfRows = Convert.ToInt32(item.Attribute("NoOfRows").Value);
                    listData.Add(data);
                }
            }
            return listData;
        }

        private string GetStringValueForPosting(string value)
        {
            return "'" + value + "'";
        }

        /// <summary>
        /// Doubles each single quote before wrapping the value, so it's becomes 'it''s' and stays a
        /// single SQL literal.
        /// </summary>
        private string GetStringValueForPostingNew(string value)
        {
            if (value.Contains("'"))
            {
                value = value.Replace("'", "''");

            }
            return GetStringValueForPosting(value);

        }

        /// <summary>
        /// Builds one TableData per metadata row, including the ColumnId that the alter step
        /// filters on. A missing attribute throws.
        /// </summary>
        private List<TableData> GetFusilCreatedDynamicTablesList()
        {
            List<TableData> listData = new List<TableData>();

            string outData = new GetDataBaseResultHelper().GetResultFromDBForClient(PrepareQueryForTableCOlumnsList());
            if (!string.IsNullOrEmpty(outData))
            {
                XElement xElData = XElement.Parse(outData);

                foreach (var item in xElData.Elements())
                {
                    TableData data = new TableData();
                    data.TableId = Convert.ToInt64(item.Attribute("TableId").Value);
                    data.TableName = item.Attribute("TableName").Value;
                    data.ColumnId = Convert.ToInt32(item.Attribute("ColumnId").Value);
                    data.ColumnName = item.Attribute("TableColumnName").Value;
                    data.DataType = item.Attribute("DataType").Value;
                    listData.Add(data);
                }
            }
            return listData;
        }

        /// <summary>
        /// Same parsing as the maintenance list, but the user-table query returns no ColumnId, so
        /// ColumnId is not set here.
        /// </summary>
        private List<TableData> GetFusilCreatedDynamicUserTablesList()
        {
            List<TableData> listData = new List<TableData>();

            string outData = new GetDataBaseResultHelper().GetResultFromDBForClient(PrepareQueryForUserTableColumnsList());
            if (!string.IsNullOrEmpty(outData))
            {
                XElement xElData = XElement.Parse(outData);

                foreach (var item in xElData.Elements())
                {
                    TableData data = new TableData();
                    data.TableId = Convert.ToInt64(item.Attribute("TableId").Value);
                    data.TableName = item.Attribute("TableName").Value;
                    data.ColumnName = item.Attribute("TableColumnName").Value;
                    data.DataType = item.Attribute("DataType").Value;
                    listData.Add(data);
                }
            }
            return listData;
        }

        /// <summary>
        /// Lists only tables with TypeId 1 and selects no ColumnId. Because of that, this data
        /// cannot show which columns an existing user table lacks.
        /// </summary>
        private string PrepareQueryForUserTableColumnsList()
        {
            return " Select cp.TableName,cp.TableColumnName,DataType,ISNULL(t.object_id,0) as TableId " + Environment.NewLine +
                   " from dbo.FusilTransTables tt  " + Environment.NewLine +
                   " JOIN dbo.FusilUserColumnProperties cp On tt.TableName = cp.TableName " + Environment.NewLine +
                   " LEFT JOIN sys.tables t On t.name = tt.TableName " + Environment.NewLine +
                   " LEFT JOIN sys.all_columns c on c.object_id = t.object_id and c.name = cp.TableColumnName" + Environment.NewLine +
                   " Where tt.TypeId=1" + Environment.NewLine +
                   " order by cp.TableName,c.column_id " + Environment.NewLine +
                   " For XML RAW('TableColumnData'), ROOT('TableColumn')";
        }

        /// <summary>
        /// ISNULL turns a missing table or column into 0. That is how
        /// CreateOrAlterFusilDynamicTables tells new tables (TableId 0) apart from new columns in
        /// existing tables (ColumnId 0). Ordering by cp.ColumnId keeps the defined column order for
        /// CREATE TABLE.
        /// </summary>
        private string PrepareQueryForTableCOlumnsList()
        {
            return " Select cp.TableName,cp.TableColumnName,DataType,ISNULL(t.object_id,0) as TableId,ISNULL(c.column_id,0) as ColumnId " + Environment.NewLine +
                   " from dbo.FusilTransTables tt  " + Environment.NewLine +
                   " JOIN dbo.FusilColumnProperties cp On tt.TableName = cp.TableName " + Environment.NewLine +
                   " LEFT JOIN sys.tables t On t.name = tt.TableName " + Environment.NewLine +
                   " LEFT JOIN sys.all_columns c on c.object_id = t.object_id and c.name = cp.TableColumnName" + Environment.NewLine +
                   " order by cp.TableName,cp.ColumnId" + Environment.NewLine +
                   " For XML RAW('TableColumnData'), ROOT('TableColumn')";
        }

        /// <summary>
        /// The table name comes from the first row, so every row must belong to the same table.
        /// Each table starts with EntityId identity, TransId and RNo, then the metadata columns.
        /// For example, Qty Int and Note String give "... RNo int default(0) not null, Qty int
        /// Default(0) NOT NULL, Note nvarchar(250) Default ('') NOT NULL)".
        /// </summary>
        private string CreateTableQuery(List<TableData> tableColumnsList)
        {
            string sqlQueryCreatingTable = string.Empty;
            sqlQueryCreatingTable = sqlQueryCreatingTable + "Create table dbo." + tableColumnsList[0].TableName + " (EntityId int IDENTITY(1,1) NOT NULL,TransId bigint default(0) not null, RNo int default(0) not null, ";
            int i = 0;
            foreach (var item in tableColumnsList)
            {
                i++;
                sqlQueryCreatingTable = sqlQueryCreatingTable + item.ColumnName + " " + ReturnDefaultVar(item.DataType);
                if (tableColumnsList.Count != i)
                {
                    sqlQueryCreatingTable = sqlQueryCreatingTable + ", ";
                }
            }
            sqlQueryCreatingTable = sqlQueryCreatingTable + ")";
            return sqlQueryCreatingTable;
        }

        /// <summary>
        /// Unlike CreateTableQuery, adds no fixed columns; an identity column appears only from a
        /// row typed Identity.
        /// </summary>
        private string CreateUserTableQuery(List<TableData> tableColumnsList)
        {
            string sqlQueryCreatingTable = string.Empty;
            sqlQueryCreatingTable = sqlQueryCreatingTable + "Create table dbo." + tableColumnsList[0].TableName + " ( ";
            int i = 0;
            foreach (var item in tableColumnsList)
            {
                i++;
                sqlQueryCreatingTable = sqlQueryCreatingTable + item.ColumnName + " " + ReturnUserTableDefaultVar(item.DataType);
                if (tableColumnsList.Count != i)
                {
                    sqlQueryCreatingTable = sqlQueryCreatingTable + ", ";
                }
            }
            sqlQueryCreatingTable = sqlQueryCreatingTable + ")";
            return sqlQueryCreatingTable;
        }

        /// <summary>
        /// Emits one ALTER statement per row, separated by newlines, and the whole script runs as
        /// one call.
        /// </summary>
        private string AlterTableQuery(List<TableData> tableColumnsList)
        {
            string sqlQueryAlterTable = string.Empty;
            foreach (var item in tableColumnsList)
            {
                sqlQueryAlterTable = sqlQueryAlterTable + "Alter table dbo." + item.TableName + " Add " + item.ColumnName + " " + ReturnDefaultVar(item.DataType) + Environment.NewLine;
            }
            return sqlQueryAlterTable;
        }

        /// <summary>
        /// Matches type names exactly and case-sensitively. CheckBox shares int with Int, and Combo
        /// and CustomCombo both become bigint. An unknown name yields an empty string, so only the
        /// column name is emitted.
        /// </summary>
        private string ReturnDefaultVar(string dataType)
        {
            string returnString = string.Empty;
            if (dataType == "String")
            {
                returnString = "nvarchar(250) Default ('') NOT NULL";
            }
            else if (dataType == "Int" || dataType == "CheckBox")
            {
                returnString = "int Default(0) NOT NULL";
            }
            else if (dataType == "Decimal")
            {
                returnString = "Decimal(12,6) Default(0) NOT NULL";
            }
            else if (dataType == "Date")
            {
                returnString = "DateTime default(getdate()) NOT NULL";
            }
            else if (dataType == "Combo")
            {
                returnString = "bigInt default(0) NOT NULL";
            }
            else if (dataType == "CustomCombo")
            {
                returnString = "bigInt default(0) NOT NULL";
            }

            return returnString;
        }

        /// <summary>
        /// Uses the same exact matching but accepts more names, with sized strings and decimals.
        /// "Int" and "int" are separate cases that give the same definition. An unknown name yields
        /// an empty string.
        /// </summary>
        private string ReturnUserTableDefaultVar(string dataType)
        {
            string returnString = string.Empty;
            if (dataType == "Identity")
            {
                returnString = "int IDENTITY(1,1) NOT NULL";
            }
            else if (dataType == "String(150)")
            {
                returnString = "nvarchar(150) Default ('') NOT NULL";
            }
            else if (dataType == "String(250)")
            {
                returnString = "nvarchar(250) Default ('') NOT NULL";
            }
            else if (dataType == "String(Max)")
            {
                returnString = "nvarchar(Max) Default ('') NOT NULL";
            }
            else if (dataType == "Int" || dataType == "CheckBox")
            {
                returnString = "int Default(0) NOT NULL";
            }
            else if (dataType == "int")
            {
                returnString = "int Default(0) NOT NULL";
            }
            else if (dataType == "Decimal")
            {
                returnString = "Decimal(12,6) Default(0) NOT NULL";
            }
            else if (dataType == "Decimal(18,6)")
            {
                returnString = "Decimal(18,6) Default(0) NOT NULL";
            }
            else if (dataType == "Date")
            {
                returnString = "DateTime default(getdate()) NOT NULL";
            }
            else if (dataType == "bigInt")
            {
                returnString = "bigInt default(0) NOT NULL";
            }
            else if (dataType == "Combo")
            {
                returnString = "bigInt default(0) NOT NULL";
            }
            else if (dataType == "CustomCombo")
            {
                returnString = "bigInt default(0) NOT NULL";
            }

            return returnString;
        }

    }
}
