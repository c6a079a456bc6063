/*
 * Loads a saved master record from the database into an edit form's header and body.
 * MstEditProcess runs the header pass and then the body pass. Each pass collects table names from
 * the column configuration and reads each table filtered by the record id. Database column names
 * are mapped to form column names by matching TableColumnName. Header values come from the first
 * row of each table, go into configData._headerData and are then handed to baseMst. Body rows are
 * built per body definition and bound to its grid through the _dexph helper.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using ZenviRex.Views;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using BelveLin.Helpers;

namespace ZenviRex.Helpers
{
    public struct MstEditProcessHelper
    {
        private FIMstDevExpHelper _dexph;

        public void MstEditProcess(long mstId, FMstFeaturesData configData, FBaseMaster baseMst)
        {
            try
            {
                // Ids of zero or below load nothing, so the form is left unfilled.
                if (mstId > 0)
                {
                    // Header runs before body, so baseMst receives header values before any body
                    // row passes through BodyValuesFillingProcess.
                    HeaderFillingProcess(mstId, configData, baseMst);
                    BodyFillingProcess(mstId, configData, baseMst);
                }
            }

            catch (Exception e)
            {
                // Any failure in either pass is shown to the user and not rethrown; work done
                // before the failure stays in place.
                MessageBox.Show(e.ToString());
            }
        }

        public void BodyFillingProcess(long mstId, FMstFeaturesData configData, FBaseMaster baseMst)
        {
            int cnt = configData.BfdList.Count();
            for (int i = 0; i < cnt; i++)
            {
                // Each body definition may draw its columns from several tables. For example, with
                // columns from tables A and B, A's rows create the grid rows and B's row i is then
                // written into grid row i.
                var res = GetTablesList(configData.BfdList[i].bodyColsList);
                int iCnt = res.Count();
                for (int j = 0; j < iCnt; j++)
                {
                    var dt = GetDataTableByTableName(res[j], mstId);
                    if (j == 0)
                    {
                        BodyFilling(dt, configData.BfdList[i], mstId, baseMst);
                    }
                    else
                    {
                        AppendBodyValuesToList(dt, configData.BfdList[i], mstId);
                    }
                }
            }
        }

        public void BodyFilling(DataTable dt, MstBFD bfd, long mstId, FBaseMaster baseMst)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                int iCnt = dt.Rows.Count;
                // Takes an empty table shaped for this body definition from the helper; every
                // source row becomes a new row in it.
                var nullDataTable = _dexph.GetBodyDataSource(bfd);

                for (int i = 0; i < iCnt; i++)
                {
                    var newRow = nullDataTable.NewRow();

                    var colMstId = (dt.Columns.Contains("MstId")) ? Convert.ToInt64(dt.Rows[i]["MstId"]) : 0;

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        var dc = dt.Columns[j];
                        var colsCnt = bfd.bodyColsList.Count();
                        // With no body columns configured, rows are still added but receive no
                        // values.
                        if (colsCnt > 0)
                        {
                            // Only the first configured column with this database name is used,
                            // even if several match.
                            var cols = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToList();
                            if (cols != null && cols.Count() > 0)
                            {
                                var colValue = dt.Rows[i][dc];
                                _dexph.AssignKeyValue(newRow, cols[0].ColumnName, colValue);
                                if (cols[0].DataType.Equals("ComboWithGroup") ||
                                   FDataTypeNames.Meant(cols[0].DataType).Equals("Combo")
                                   || FDataTypeNames.Meant(cols[0].DataType).Equals("CustomCombo")
                                   || cols[0].DataType.Equals("ComboGroup")
                                    )
                                {
                                    long comboItemId = 0;
                                    // TryParse leaves comboItemId at 0 when the value is not
                                    // numeric, including a DB null, which gives an empty string.
                                    long.TryParse(colValue.ToString(), out comboItemId);
                                    _dexph.AddComboItemToComboBoxList(bfd, comboItemId, cols[0].ColumnName);
                                }
                            }
                            else
                            {
                                // Columns with no configured mapping are copied under their own
                                // database name.
                                _dexph.AssignKeyValue(newRow, dc.ColumnName, dt.Rows[i][dc]);
                            }
                        }
                    }
                    // The hook on baseMst can adjust each row before it is added to the table.
                    baseMst.BodyValuesFillingProcess(newRow);
                    nullDataTable.Rows.Add(newRow);
                    // Marks the loaded row as unchanged, so only later user edits count as
                    // changes.
                    newRow.AcceptChanges();
                }
                _dexph.AssignMstDataTableGridControl(bfd, nullDataTable);
            }
        }

        public void AppendBodyValuesToList(DataTable dt, MstBFD bfd, long mstId)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                int iCnt = dt.Rows.Count;

                for (int i = 0; i < iCnt; i++)
                {
                    // Fetches the table already bound for this body definition again for each
                    // source row, so rows filled from earlier tables are updated in place.
                    var nullDataTable = new FIMstDevExpHelper().GetBodyDataSource(bfd);

                    // Source rows beyond the existing row count are skipped, so the first table
                    // sets how many body rows there are.
                    if (nullDataTable != null && nullDataTable.Rows.Count > 0 && nullDataTable.Rows.Count > i)
                    {
                        long colMstId = 0;
                        if (dt.Columns.Contains("MstId"))
                        {
                            long.TryParse(dt.Rows[i]["MstId"].ToString(), out colMstId);
                        }

                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            var dc = dt.Columns[j];
                            var colsCnt = bfd.bodyColsList.Count();
                            if (colsCnt > 0)
                            {
                                var cols = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToList();
                                if (cols != null && cols.Count() > 0)
                                {
                                    var colValue = dt.Rows[i][dc];
                                    _dexph.AssignKeyValue(nullDataTable.Rows[i], cols[0].ColumnName, colValue);
                                    if (cols[0].DataType.Equals("ComboWithGroup") ||
                                       FDataTypeNames.Meant(cols[0].DataType).Equals("Combo")
                                       || FDataTypeNames.Meant(cols[0].DataType).Equals("CustomCombo")
                                       || cols[0].DataType.Equals("ComboGroup")
                                        )
                                    {
                                        long comboItemId = 0;
                                        long.TryParse(colValue.ToString(), out comboItemId);
                                        _dexph.AddComboItemToComboBoxList(bfd, comboItemId, cols[0].ColumnName);
                                    }
                                }
                                else
                                {
                                    _dexph.AssignKeyValue(nullDataTable.Rows[i], dc.ColumnName, dt.Rows[i][dc]);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void HeaderFillingProcess(long mstId, FMstFeaturesData configData, FBaseMaster baseMst)
        {
            // The base Mst table is always read first. Duplicates are removed, so a table also
            // named in the config is read only once.
            var tablesList = new List<string>();
            tablesList.Add(FTables.Mst.ToString());       
            var res = GetTablesList(configData.HeaderColsList);            
            tablesList.AddRange(res);
            tablesList = tablesList.Distinct().ToList();
            int cnt = tablesList.Count();
            for (int i = 0; i < cnt; i++)
            {               
                var dt = GetDataTableByTableName(tablesList[i], mstId);
                HeaderFillingProcess(dt, configData, tablesList[i]);
            }
            // Called once after all header tables have been read into _headerData.
            baseMst.HeaderValuesFillingProcess(configData._headerData);
        }

        public List<string> GetTablesList(List<FMstColumnPropertiesData> colsList)
        {
            // Columns with a null or empty TableName are left out, and each table name appears
            // once.
            return colsList
                .Where(z => !string.IsNullOrEmpty(z.TableName))
                .Select(y => y.TableName).Distinct().ToList();
        }


        internal DataTable GetDataTableByTableName(string tableName, long mstId)
        {
            string qry = string.Empty;
            // Wraps the name in square brackets and doubles any closing bracket, so the name is
            // read as one identifier; for example Ab]c becomes [Ab]]c].
            var safeTableName = "[" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
            switch (tableName)
            {
                case "MstBranchId":
                    qry = " select * from dbo." + safeTableName + " where MstId = " + mstId.ToString();
                    break;

                case "UserBranches":
                    // For this table the record id is matched against UserId instead of MstId.
                    qry = " select * from dbo." + safeTableName + " where UserId = " + mstId.ToString();
                    break;

                default:
                    qry = " select * from dbo." + safeTableName + " where MstId = " + mstId.ToString();
                    // Newest EntityId first, so a header read that uses only row 0 takes the most
                    // recent row.
                    qry = qry + " Order By EntityId Desc ";
                    break;
            }
            var get = new GetDataBaseResultHelper();
            return get.GetDataTableByQuery(qry);
        }

        public void HeaderFillingProcess(DataTable dt, FMstFeaturesData configData, string tableName)
        {
            // An empty or null result leaves the header unchanged.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    var dc = dt.Columns[j];
                    var colsCnt = configData.HeaderColsList.Count();
                    if (colsCnt > 0)
                    {
                        // Every column of the main table is stored under its own name and passed
                        // to AssignEditTValue, with no config lookup.
                        if (tableName.Equals(FMstTables.Mst.ToString()))
                        {
                            configData._headerData.AssignKeyValue(dc.ColumnName, dt.Rows[0][dc].ToString());
                            configData._headerData.AssignEditTValue(dc.ColumnName);
                        }
                        else
                        {
                            // Other tables need a config column matching both the database column
                            // name and this table name.
                            var matchingCols = configData.HeaderColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName) && x.TableName.Equals(tableName)).ToArray();
                            if (matchingCols != null && matchingCols.Count() > 0)
                            {
                                configData._headerData.AssignKeyValue(matchingCols[0].ColumnName, dt.Rows[0][dc].ToString());
                                configData._headerData.AssignEditTValue(matchingCols[0].ColumnName);
                            }
                            else
                            {
                                // Unmapped columns are still stored under their database name but
                                // are not passed to AssignEditTValue.
                                configData._headerData.AssignKeyValue(dc.ColumnName, dt.Rows[0][dc].ToString());
                            }
                        }
                    }
                }
            }
        }
    }
}
