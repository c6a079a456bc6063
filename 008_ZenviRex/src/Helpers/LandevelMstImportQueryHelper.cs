/*
 * Imports master records typed into the grid tabs of a master window by building SQL text and
 * running it against the database. ImportSaveProcess writes the "A" tab rows to Mst, then adds
 * per-name body and header statements for "B" and "H" tabs, and runs the result in size-bounded
 * batches in order. AdvanceImportSaveProcess validates first, sends the "A" tab through a
 * stored-procedure import, then turns visible "B" and "H" tabs into one XML document read with
 * OPENXML in a single batch. MstImportGroupsSaveProcess runs only the "A" tab import. The body and
 * header statements find each master by a Name and TypeId subquery, so the "A" rows must reach Mst
 * before those statements run. Validation helpers mark offending rows in an IsDuplicateRow column
 * and push the table back to its grid before showing a message.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using BranoVo;
using BranoVo.Helpers;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Panels;
using ZenviRex.Views;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// Carries no per-import state beyond the four helper fields. Each public method works only
    /// from its arguments and the session values. So ImportSaveProcess can build body and header
    /// text on a second, freshly created instance.
    /// </summary>
    public struct LandevelMstImportQueryHelper
    {
        /// <summary>
        /// Reads the grids: row counts, rows by index, the DataTable behind a tab, a column's data
        /// type. It also writes a marked table back to its grid so flagged rows show.
        /// </summary>
        FIMstDevExpHelper _dexph;
        /// <summary>
        /// Gives the distinct database table names that a tab's column list maps to. Every query
        /// builder loops over this list.
        /// </summary>
        LandevelMstQueryHelper _fqh;
        /// <summary>
        /// Turns a column-to-value dictionary into INSERT or UPDATE text. It also joins lists for
        /// IN clauses and duplicate messages.
        /// </summary>
        PrepareQueryHelper _pqh;
        /// <summary>
        /// Used only for the success toast of the groups import. Every other message creates its
        /// own MSGHelper.
        /// </summary>
        MSGHelper _msgh;
        
        /// <summary>
        /// For each table the tab's columns map to, emits "if not exists(...) insert, else begin
        /// update end" keyed on mstIdQuery. mstIdQuery is SQL text, usually a Name/TypeId subquery,
        /// and is pasted verbatim into every statement. typeId fills TypeId and RoleId only for
        /// UniqueMstCode. The result is an empty string when no table yields values.
        /// </summary>
        public string PrepareHeaderQuery(string mstIdQuery, DataRow dr, MstBFD bfd, int typeId, bool isAdvImport)
        {
            StringBuilder queryMst = new StringBuilder();

            // A null or empty table list makes the method return an empty string, adding nothing
            // to the caller's batch.
            string[] tablesList = _fqh.GetTablesList(null, bfd.bodyColsList);

            // One timestamp is taken per call and shared by every FMstEdit row this call writes.
            // Date text is yyyy-MM-dd and time text is HH:mm:ss.
            DateTime now = DateTime.Now;
            string dates = now.ToString("yyyy-MM-dd");
            string times = string.Format("{0:HH:mm:ss}", now);

            if (tablesList != null && tablesList.Count() > 0)
            {
                for (int j = 0; j < tablesList.Count(); j++)
                {
                    var columnValues = HeaderQueryPreparation(mstIdQuery, bfd.bodyColsList, dr, tablesList[j], typeId);

                    // An empty map means no columns target this table, or this is UniqueMstCode
                    // with a blank Code. Either way the table gets no statement at all.
                    if (columnValues.Count > 0)
                    {
                        // The existence test looks only at this table, so a master can exist in
                        // Mst and still be inserted here on first import.
                        string ifExistsQuery = " if not exists(Select MstId from dbo." + tablesList[j] + " where MstId = (" + mstIdQuery + "))";
                        string qi = _pqh.PrepareInsertQuery(tablesList[j], columnValues);
                        // Only the INSERT and the Begin/End update belong to the if/else. The
                        // FMstEdit insert and the EditedMst delete and re-insert come after End,
                        // so they run in both branches. They run once per table: with two tables,
                        // one master gets two FMstEdit rows and its EditedMst snapshot is rebuilt
                        // twice from dbo.Mst.
                        string updateQuery = " Else " + Environment.NewLine + " Begin" + Environment.NewLine + _pqh.PrepareUpdateQuery(tablesList[j], columnValues, " Where MstId =" + mstIdQuery) + Environment.NewLine + " End" + Environment.NewLine + 
                            " Insert into dbo.FMstEdit(MstId, UserId, EditedDate,EditedTime,EditedData,MachineId) Values(" + mstIdQuery + ", '" + LoginUserSessionForDataLib._userId.ToString() + "','" + dates + "','" + times + "','','" + LoginUserSessionForDataLib._SysCode + "')" +
                            Environment.NewLine + " Delete from dbo.EditedMst where MstId =" + mstIdQuery +
                                 Environment.NewLine + " Insert into dbo.EditedMst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId) " +
                                 Environment.NewLine + " select MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId from dbo.Mst where MstId = " + mstIdQuery;

                        // Order matters: the if line must come right before the INSERT, and the
                        // Else block must follow it, or the T-SQL if/else pairing breaks.
                        queryMst.AppendLine(ifExistsQuery + Environment.NewLine + qi + Environment.NewLine + updateQuery);
                    }
                }
            }
            return queryMst.ToString();
        }

        /// <summary>
        /// Builds the column-to-value map for one table from one grid row. MstId comes first and
        /// holds the subquery text, not a number. The first value for a TableColumnName wins: later
        /// columns mapping to the same name are skipped. An empty map tells PrepareHeaderQuery to
        /// skip the table.
        /// </summary>
        private Dictionary<string, object> HeaderQueryPreparation(string mstIdQuery, List<FMstColumnPropertiesData> colsList, DataRow dr, string tableName, int typeId)
        {
            var columnValues = new Dictionary<string, object>();

            // Keeps only the column definitions that target this table. If none do, an empty map
            // is returned.
            var gvtables = colsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (gvtables.Count > 0)
            {
                columnValues.Add("MstId", mstIdQuery);

                // UniqueMstCode rows are written only when they carry a code, and they get TypeId
                // and RoleId from typeId, not from the grid.
                if (tableName.Equals(FMstTables.UniqueMstCode.ToString()))
                {
                    // Only the first column mapped to Code is checked, even if several columns map
                    // to it.
                    var codeColumn = gvtables.Where(x => x.TableColumnName.Equals("Code") && x.TableName.Equals(FMstTables.UniqueMstCode.ToString())).ToList();
                    if (codeColumn != null && codeColumn.Count > 0)
                    {
                        var codeValue = dr[codeColumn[0].ColumnName];
                        // A DBNull cell turns into an empty string through ToString, so a null
                        // code and a blank code both skip the table.
                        if (codeValue == null || string.IsNullOrEmpty(codeValue.ToString()))
                        {
                            return new Dictionary<string, object>();
                        }
                    }
                    // TypeId and RoleId go in before the grid loop. Because the first key wins,
                    // any grid column mapped to either name is ignored for UniqueMstCode.
                    if (!columnValues.ContainsKey("TypeId"))
                    {
                        columnValues.Add("TypeId", typeId);
                    }
                    if (!columnValues.ContainsKey("RoleId"))
                    {
                        columnValues.Add("RoleId", typeId);
                    }
                }

                for (int ij = 0; ij < gvtables.Count; ij++)
                {
                    if (!string.IsNullOrEmpty(gvtables[ij].TableName) && !string.IsNullOrEmpty(gvtables[ij].TableColumnName))
                    {
                        // The row must contain ColumnName; the DataRow indexer throws for an
                        // unknown column name.
                        var dic1 = dr[gvtables[ij].ColumnName];
                        string dataType = _dexph.GetDataTypeOfColumn(gvtables[ij].ColumnName, colsList);
                        // A DataRow returns DBNull.Value for an empty cell rather than null, so
                        // empty cells still pass here and reach GetValueForPosting with the
                        // column's data type.
                        if (dic1 != null)
                        {
                            GetMstValuesOfDict getvls;
                            getvls = new GetMstValuesOfDict();
                            // The value is converted per the column's data type before going into
                            // the dictionary that PrepareInsertQuery or PrepareUpdateQuery will
                            // render.
                            object value = getvls.GetValueForPosting(dataType, dic1);
                            if (!columnValues.ContainsKey(gvtables[ij].TableColumnName))
                            {
                                columnValues.Add(gvtables[ij].TableColumnName, value);
                            }
                        }
                    }
                }
            }

            return columnValues;
        }

        /// <summary>
        /// Emits one INSERT per table per row for the rows of a single master. It then adds one
        /// FMstEdit row and rebuilds that master's EditedMst snapshot. mstIdQuery is SQL text
        /// pasted into every statement. No rows or no tables give an empty string, which callers
        /// treat as nothing to run.
        /// </summary>
        public string BodyQueryPreparation(string mstIdQuery, MstBFD bfd, List<DataRow> drList, bool isAdvImport)
        {
            StringBuilder queryMst = new StringBuilder();
            string[] tablesList = _fqh.GetTablesList(null, bfd.bodyColsList);
            
            // The timestamp is taken once, so every row of this master shares the same FMstEdit
            // date and time.
            if (tablesList != null)
            {
                DateTime now = DateTime.Now;
                string dates = now.ToString("yyyy-MM-dd");
                string times = string.Format("{0:HH:mm:ss}", now);

                // The outer loop is over tables and the inner loop over rows. So all rows of the
                // first table are inserted before any row of the second table.
                for (int j = 0; j < tablesList.Count(); j++)
                {
                    for (int h = 0; h < drList.Count; h++)
                    {
                        // Each row gets its own map, including an RNo subquery. That subquery is
                        // evaluated only when the INSERT runs, so row numbers depend on inserts
                        // earlier in the same batch.
                        var columnValues = RowWisePrepareQuery(mstIdQuery, bfd.bodyColsList, drList[h], tablesList[j]);
                                          
                        queryMst.AppendLine(_pqh.PrepareInsertQuery(tablesList[j], columnValues));
                    }
                }
                
                // The audit statements are added only when some insert text exists. A master with
                // no body rows therefore gets no FMstEdit entry from this method.
                if (!string.IsNullOrEmpty(queryMst.ToString().Trim()))
                {
                    // Unlike the header version, the user id is written without quotes here. The
                    // Delete/Insert pair replaces the master's EditedMst row with a fresh copy of
                    // its current dbo.Mst row.
                    queryMst.AppendLine(" Insert into dbo.FMstEdit(MstId, UserId, EditedDate,EditedTime,EditedData,MachineId) Values(" + mstIdQuery + ", " + LoginUserSessionForDataLib._userId.ToString() + ",'" + dates + "','" + times + "','','" + LoginUserSessionForDataLib._SysCode + "')" +
                        Environment.NewLine + " Delete from dbo.EditedMst where MstId =" + mstIdQuery +
                                         Environment.NewLine + " Insert into dbo.EditedMst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId) " +
                                         Environment.NewLine + " select MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId from dbo.Mst where MstId = " + mstIdQuery);
                }
            }
            return queryMst.ToString();
        }

        /// <summary>
        /// Same mapping as HeaderQueryPreparation but for body rows: no UniqueMstCode special case,
        /// and an RNo entry is added. MstId and RNo are inserted first, so grid columns mapped to
        /// either name are skipped because the first key wins.
        /// </summary>
        private Dictionary<string, object> RowWisePrepareQuery(string mstIdQuery, List<FMstColumnPropertiesData> colsList, DataRow dr, string tableName)
        {
            var columnValues = new Dictionary<string, object>();

            var gvtables = colsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (gvtables.Count > 0)
            {
                columnValues.Add("MstId", mstIdQuery);
                // RNo is SQL text. It takes the highest RNo already stored for this master in this
                // table and adds 1, or uses 1 when there is none. With stored RNo 1..4, three rows
                // inserted one after another get 5, 6 and 7.
                columnValues.Add("RNo", "(select ISNULL(Max(RNo)+1,1) from dbo." + tableName + " where MstId = " + mstIdQuery + ")");

                for (int ij = 0; ij < gvtables.Count; ij++)
                {
                    if (!string.IsNullOrEmpty(gvtables[ij].TableName) && !string.IsNullOrEmpty(gvtables[ij].TableColumnName))
                    {
                        var dic1 = dr[gvtables[ij].ColumnName];
                        string dataType = _dexph.GetDataTypeOfColumn(gvtables[ij].ColumnName, colsList);
                        if (dic1 != null)
                        {
                            GetMstValuesOfDict getvls;
                            getvls = new GetMstValuesOfDict();
                            object value = getvls.GetValueForPosting(dataType, dic1);
                            if (!columnValues.ContainsKey(gvtables[ij].TableColumnName))
                            {
                                columnValues.Add(gvtables[ij].TableColumnName, value);
                            }
                        }
                    }
                }
            }

            return columnValues;
        }

        /// <summary>
        /// Shows or hides the loading splash on the master window. The master window must be the
        /// first child of the main panel's LayoutRoot. Nothing happens when the main window is
        /// missing, has no children, or its first child is another type.
        /// </summary>
        public void MstWindowVisibilityProcessInImport(bool showloading)
        {
            MainPanel mainWindow;
            WindowClosingHelper window;
            window = new WindowClosingHelper();
            mainWindow = window.GetMainWindow();

            if (mainWindow != null && mainWindow.LayoutRoot.Children.Count > 0)
            {
                // The "as" cast yields null for any other first child, and the null check below
                // then skips the change.
                FIMasterWindow f = mainWindow.LayoutRoot.Children[0] as FIMasterWindow;

                if (f != null)
                {
                    f.dxLD.IsSplashScreenShown = showloading;
                }
            }
        }


        /// <summary>
        /// Asks FBaseMaster.ImportValidations about each tab in list order and stops at the first
        /// tab for which it returns true. An empty list, or no tab returning true, gives false.
        /// What true means is decided by ImportValidations. groupId and mstTypeId are not read
        /// here.
        /// </summary>
        private bool ImportValidation(FBaseMaster baseMst, int groupId, FMstFeaturesData configData, int mstTypeId)
        {
            if (configData.BfdList.Count > 0)
            {
                for (int i = 0; i < configData.BfdList.Count; i++)
                {
                    if (baseMst.ImportValidations(configData.BfdList[i].address, configData.BfdList[i]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Imports groups from the first "A" tab only. Names must pass GroupBodyValidation first.
        /// The tab is then reshaped by GetMstTableTypeDataTable and handed to MastersImportProcess
        /// with 1 as its third argument; the advanced import passes 0. Returns true only when that
        /// call returns an empty string.
        /// </summary>
        public bool MstImportGroupsSaveProcess(FBaseMaster baseMst, int groupId, FMstFeaturesData configData, int mstTypeId)
        {
            bool done = false;
            if (GroupBodyValidation(configData))
            {
                if (configData.BfdList.Count > 0)
                {
                    // If several tabs have address "A", only the first is imported. The check just
                    // after the filter always holds for that tab.
                    List<MstBFD> bfdListt = configData.BfdList.Where(x => x.address.Equals(FTabs.A.ToString())).ToList();
                    if (bfdListt != null && bfdListt.Count > 0)
                    {
                        if (bfdListt[0].address.Equals(FTabs.A.ToString()))
                        {
                            var dt = _dexph.GetBodyDataSource(bfdListt[0]);
                            // A mstTypeId below 1100 is replaced by the AllAccounts role value.
                            // For example, 1050 becomes AllAccounts, while 1200 is passed
                            // unchanged.
                            int roleId = mstTypeId;
                            if (roleId < 1100)
                            {
                                roleId = (int)MstRoleId.AllAccounts;
                            }
                            // Builds the fixed-shape table the import procedure expects. An empty
                            // source gives zero rows, and then no database call is made and false
                            // is returned.
                            DataTable dt1 = GetMstTableTypeDataTable(dt, mstTypeId);
                            if (dt1.Rows.Count > 0)
                            {
                                string importmst = new GetImportDataBaseResultHelper().MastersImportProcess(LoginUserSessionForDataLib._userId, (long)roleId, 1, mstTypeId, dt1, LoginUserSessionForDataLib._SysCode);
                                // An empty string means the import succeeded. Any returned text is
                                // shown to the user as the result and done stays false.
                                if (string.IsNullOrEmpty(importmst))
                                {
                                    done = true;
                                    _msgh.ToastMessage(MessageType.Success, "Groups Imported Successfully.");
                                }
                                else
                                {
                                    new MSGHelper().MessageBox(MessageType.Success, importmst);
                                }

                            }
                        }
                    }
                }
            }
            return done;
        }

        /// <summary>
        /// Requires every row that has a Name column to carry a non-blank Name, across all tabs. It
        /// stops at the first blank name with a message. Rows with no Name column, or no row at the
        /// index, count as valid. A tab list with no rows at all leaves valid false, so the groups
        /// import then does nothing and shows no message.
        /// </summary>
        private bool GroupBodyValidation(FMstFeaturesData configData)
        {
            bool valid = false;
            // An empty tab list is treated as valid, so the caller continues and then finds no "A"
            // tab to import.
            if (configData.BfdList.Count == 0)
            {
                valid = true;
            }
            if (!valid)
            {
                foreach (var bfd in configData.BfdList)
                {
                    int rows = _dexph.GetRowsCountOfBody(bfd);
                    if (rows > 0)
                    {
                        for (int i = 0; i < rows; i++)
                        {
                            DataRow drd = new FIMstDevExpHelper().GetRowDataByIndex(bfd, i);
                            if (drd != null && drd.Table.Columns.Contains("Name"))
                            {
                                // A DBNull Name turns into an empty string here and so counts as
                                // blank.
                                if (!string.IsNullOrEmpty(drd["Name"].ToString()))
                                {
                                    valid = true;
                                }
                                else
                                {
                                    new MSGHelper().MessageBox(MessageType.Success, "Name should not be empty.");
                                    return false;
                                }
                            }
                            else
                            {
                                valid = true;
                            }
                        }
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Same blank-name check as GroupBodyValidation, but the message gives a 1-based row
        /// number. For the "A" tab it also checks group names against the database through
        /// CheckParentId. valid carries over from tab to tab. If every tab is empty the result is
        /// false and AdvanceImportSaveProcess does nothing.
        /// </summary>
        private bool ImportMastersGroupAndNameValidation(FMstFeaturesData configData)
        {
            bool valid = false;
            if (configData.BfdList.Count == 0)
            {
                valid = true;
            }
            if (!valid)
            {
                foreach (var bfd in configData.BfdList)
                {
                    if (bfd.address.Equals(FTabs.A.ToString()))
                    {
                        int rows = _dexph.GetRowsCountOfBody(bfd);
                        if (rows > 0)
                        {
                            for (int i = 0; i < rows; i++)
                            {
                                // Row numbers in messages are 1-based, so grid row index 0 is
                                // reported as "Row No: 1".
                                int rnoIndex = i + 1;
                                DataRow drd = new FIMstDevExpHelper().GetRowDataByIndex(bfd, i);
                                if (drd != null && drd.Table.Columns.Contains("Name"))
                                {
                                    if (!string.IsNullOrEmpty(drd["Name"].ToString()))
                                    {
                                        valid = true;
                                    }
                                    else
                                    {
                                        new MSGHelper().MessageBox(MessageType.Success, "Row No: " + rnoIndex.ToString()  + " Name should not be empty.");
                                        return false;
                                    }
                                }
                                else
                                {
                                    valid = true;
                                }
                            }
                            // The group check runs only after the names in this tab pass. It reads
                            // the tab's whole data source, not the rows one by one.
                            if (valid)
                            {
                                DataTable h0dt = _dexph.GetBodyDataSource(bfd);
                                valid = CheckParentId(h0dt);
                                if (!valid)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-"A" tabs get only the name check. Their group membership comes from
                        // the "A" tab masters they refer to by name.
                        var rows = _dexph.GetRowsCountOfBody(bfd);
                        if (rows > 0)
                        {
                            for (int i = 0; i < rows; i++)
                            {
                                int rnoIndex = i + 1;
                                DataRow drd = new FIMstDevExpHelper().GetRowDataByIndex(bfd, i);
                                if (drd != null && drd.Table.Columns.Contains("Name"))
                                {
                                    if (!string.IsNullOrEmpty(drd["Name"].ToString()))
                                    {
                                        valid = true;
                                    }
                                    else
                                    {
                                        new MSGHelper().MessageBox(MessageType.Success, "Row No: " + rnoIndex.ToString() + " Name should not be empty.");
                                        return false;
                                    }
                                }
                                else
                                {
                                    valid = true;
                                }
                            }
                        }
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Confirms groups exist in one of two ways. With a ParentId column, the cell holds a group
        /// name, and each distinct name must match some Mst Name of any TypeId. Without that
        /// column, each row's own Name must already be in Mst with a positive ParentId. The first
        /// failure shows a message and returns false. An empty table without ParentId returns true.
        /// </summary>
        private bool CheckParentId(DataTable h0dt)
        {
            bool done = false;
            if (h0dt.Columns.Contains("ParentId"))
            {
                // Distinct means each group name is queried once, however many rows use it. A
                // blank ParentId is looked up as Name = '' and fails unless such a master exists.
                List<string> groupsList = h0dt.AsEnumerable().Select(x => x["ParentId"].ToString()).Distinct().ToList();
                if (groupsList != null && groupsList.Count > 0)
                {
                    for (int i = 0; i < groupsList.Count; i++)
                    {
                        // Single quotes are doubled so a name such as A'B stays one SQL string
                        // literal.
                        string query = "select MstId from dbo.Mst where Name ='" + groupsList[i].Replace("'", "''") + "'";
                        string resultGroupId = new GetDataBaseResultHelper().GetResultFromDB(query);
                        if (!string.IsNullOrEmpty(resultGroupId))
                        {
                            done = true;
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.Success, "Group Name '" + groupsList[i] + "' not exists.");
                            return false;
                        }
                    }
                }
            }
            else
            {
                if (h0dt.Rows.Count > 0)
                {
                    for (int i = 0; i < h0dt.Rows.Count; i++)
                    {
                        // This query gets the stored ParentId of the master named in the row. Text
                        // that doesn't parse, or a value of 0, fails the same way as no match. For
                        // example, a result of "0" parses to 0 and gives "Group Required.".
                        string query = "select ParentId from dbo.Mst where Name ='" + h0dt.Rows[i]["Name"]?.ToString().Replace("'", "''") + "'";
                        string resultGroupId = new GetDataBaseResultHelper().GetResultFromDB(query);
                        if (!string.IsNullOrEmpty(resultGroupId))
                        {
                            long resultGroupId1 = 0;
                            long.TryParse(resultGroupId, out resultGroupId1);
                            if (resultGroupId1 > 0)
                            {
                                done = true;
                            }
                            else
                            {
                                new MSGHelper().MessageBox(MessageType.Success, "Group Required.");
                                return false;
                            }
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.Success, "Group Required.");
                            return false;
                        }
                    }
                }
                else
                {
                    done = true;
                }
            }
            return done;
        }

        /// <summary>
        /// Runs the advanced import in a fixed order. Name and group checks come first, then
        /// AdvImportValidation, then the "A" tab through MastersImportProcess. Last comes one XML
        /// batch for the visible "B" and "H" tabs. done starts from the "A" outcome and is then
        /// replaced by the batch outcome when a batch runs. With a successful "A" tab and no B or H
        /// data, it returns true and shows the success message.
        /// </summary>
        public bool AdvanceImportSaveProcess(FMstFeaturesData configData, int mstTypeId)
        {
            bool done = false;
            if(ImportMastersGroupAndNameValidation(configData))
            {
                if (AdvImportValidation(configData, mstTypeId))
                {
                    // An empty tab list skips everything and returns false with no message, even
                    // though both validations passed.
                    if (configData.BfdList.Count > 0)
                    {
                        List<MstBFD> bfdListt = configData.BfdList.Where(x => x.address.Equals(FTabs.A.ToString())).ToList();
                        if (bfdListt != null && bfdListt.Count > 0)
                        {
                            if (bfdListt[0].address.Equals(FTabs.A.ToString()))
                            {
                                var dt = _dexph.GetBodyDataSource(bfdListt[0]);
                                int roleId = mstTypeId;
                                if (roleId < 1100)
                                {
                                    roleId = (int)MstRoleId.AllAccounts;
                                }
                                DataTable dt1 = GetMstTableTypeDataTable(dt, mstTypeId);
                                if (dt1.Rows.Count > 0)
                                {
                                    // The "A" tab's outcome sets done. A failure here is shown
                                    // and stops the import before the XML batch below.
                                    string importmst = new GetImportDataBaseResultHelper().MastersImportProcess(LoginUserSessionForDataLib._userId, (long)roleId, 0, mstTypeId, dt1, LoginUserSessionForDataLib._SysCode);
                                    if (string.IsNullOrEmpty(importmst))
                                    {
                                        done = true;
                                    }
                                    else
                                    {
                                        new MSGHelper().MessageBox(MessageType.Success, importmst);
                                        return false;
                                    }

                                }
                            }
                        }
                        // The root must stay named "Mst": every OPENXML path and @input.nodes path
                        // built below starts with /Mst/.
                        XElement Mst = new XElement("Mst");
                        string Finalquery = string.Empty;

                        for (int i = 0; i < configData.BfdList.Count; i++)
                        {
                            // Only visible tabs contribute here. The plain ImportSaveProcess
                            // doesn't look at tab visibility.
                            if (configData.BfdList[i].tabItem.Visibility == System.Windows.Visibility.Visible)
                            {
                                // "B" tabs append numbered child rows through
                                // MastersImportingByXMLForBody. "H" tabs insert or update one row
                                // per master through MastersImportingByXML.
                                if (configData.BfdList[i].address.StartsWith("B"))
                                {
                                    DataTable dt = _dexph.GetBodyDataSource(configData.BfdList[i]);
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        string[] tablesList = _fqh.GetTablesList(null, configData.BfdList[i].bodyColsList);
                                        if (tablesList != null && tablesList.Count() > 0)
                                        {
                                            List<string> tableNamesList = tablesList.ToList();
                                            if (tableNamesList != null && tableNamesList.Count > 0)
                                            {
                                                string query1 = string.Empty;
                                                // The element and its query travel together. The
                                                // query text reads exactly the element path built
                                                // alongside it, so neither is useful without the
                                                // other.
                                                XElement xElements = MastersImportingByXMLForBody(configData.BfdList[i], tableNamesList, configData.BfdList[i].bodyColsList, dt, mstTypeId, out query1);
                                                Mst.Add(xElements);
                                                Finalquery = Finalquery + Environment.NewLine + query1;
                                            }
                                        }
                                    }
                                }
                                else if (configData.BfdList[i].address.StartsWith("H"))
                                {
                                    var tablesList = _fqh.GetTablesList(null, configData.BfdList[i].bodyColsList);

                                    if (tablesList != null && tablesList.Count() > 0)
                                    {
                                        List<string> tableNamesList = tablesList.ToList();

                                        if (tableNamesList != null && tableNamesList.Count > 0)
                                        {
                                            DataTable dt = _dexph.GetBodyDataSource(configData.BfdList[i]);
                                            if(dt.Rows.Count > 0)
                                            {
                                                string query1 = string.Empty;
                                                XElement xElements = MastersImportingByXML(configData.BfdList[i], tableNamesList, configData.BfdList[i].bodyColsList, dt, mstTypeId, out query1);
                                                Mst.Add(xElements);
                                                Finalquery = Finalquery + Environment.NewLine + query1;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The batch runs only when some tab added XML and query text. Otherwise
                        // done keeps the value set by the "A" tab import.
                        if (Mst.HasElements && !string.IsNullOrEmpty(Finalquery))
                        {
                            // The whole XML is embedded as an N'' literal with quotes doubled.
                            // sp_xml_preparedocument parses it into the handle
                            // @xmlCountImportingAccountWithProperties, which every OPENXML in
                            // Finalquery reads. The generated FMstEdit insert also reads @input
                            // directly. Both variable names must match the text produced by the
                            // two XML builders.
                            string finalQuery = " Begin " + Environment.NewLine + " Declare @input as xml set @input =N'" + Mst.ToString().Replace("'", "''") + "'" + Environment.NewLine + 
                                " Declare @xmlCountImportingAccountWithProperties int " + Environment.NewLine + 
                                " exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input " + Environment.NewLine + Finalquery + Environment.NewLine + " End";

                            // An empty string means the batch ran without error. Any text is shown
                            // to the user and done becomes false.
                            string finalresult = new GetDataBaseResultHelper().ExecuteQueryFromDB(finalQuery);
                            if (string.IsNullOrEmpty(finalresult))
                            {
                                done = true;
                            }
                            else
                            {
                                done = false;
                                new MSGHelper().MessageBox(MessageType.Success, finalresult);
                            }
                        }
                        if (done)
                        {
                            new MSGHelper().MessageBox(MessageType.Success, "Masters Imported Successfully.");
                        }
                    }
                }
            }
            return done;
        }

        /// <summary>
        /// Builds the XML element and SQL for one body tab. Body rows are appended, never updated.
        /// For each table, rows are loaded from the XML into a table variable and matched to
        /// masters by Name and mstTypeId. Each row gets the next row number for its master. Rows
        /// whose name matches no master are left out.
        /// </summary>
        private XElement MastersImportingByXMLForBody(MstBFD bfd, List<string> tableNamesList, List<FMstColumnPropertiesData> bodyColsList, DataTable dt, int mstTypeId, out string importQuery)
        {
            string importQuery1 = string.Empty;
            // The element name carries the tab address, so two body tabs get separate XML
            // branches, for example ImportMstB1 and ImportMstB2 for addresses B1 and B2.
            string xmlMstName = "ImportMst" + bfd.address;
            XElement Mst = new XElement(xmlMstName);
            for (int j = 0; j < tableNamesList.Count(); j++)
            {
                // Columns without a TableColumnName are dropped. They have nowhere to go in the
                // table and would break the column lists built below.
                List<FMstColumnPropertiesData> dict = bodyColsList.Where(x => x.TableName.Equals(tableNamesList[j])
                && !string.IsNullOrEmpty(x.TableColumnName)).ToList();
                string columns = string.Empty;
                string ColumnsWithSqlType = string.Empty;
                // Returns null when the grid is empty or no columns target the table. The table is
                // then skipped with no XML and no SQL.
                XElement xElements = PrepareXMLForTableWise(dict, dt, tableNamesList[j]);
                if (xElements != null && xElements.HasElements)
                {
                    Mst.Add(xElements);
                    for (int k = 0; k < dict.Count; k++)
                    {
                        string sqlType = string.Empty;
                        // This SQL type is used twice: to declare the table variable and in the
                        // OPENXML WITH clause. Each XML attribute value must therefore convert to
                        // it. Any data type not listed becomes nvarchar(MAX); "Rate", for example,
                        // becomes decimal(18, 6).
                        switch (FDataTypeNames.Meant(dict[k].DataType))
                        {
                            case "Combo":
                            case "ComboString":
                            case "CustomCombo":
                                sqlType = "bigint";
                                break;
                            case "Decimal":
                            case "Qty":
                            case "Rate":
                            case "Amount":
                                sqlType = "decimal(18, 6)";
                                break;
                            case "Int":
                                sqlType = "int";
                                break;
                            default:
                                sqlType = "nvarchar(MAX)";
                                break;
                        }

                        // Builds two parallel lists in column order. For columns A of type Int and
                        // B of type Qty the results are "A,B" and "A int,B decimal(18, 6)".
                        if (k == 0)
                        {
                            columns = dict[k].TableColumnName;
                            ColumnsWithSqlType = dict[k].TableColumnName + " " + sqlType;
                        }
                        else
                        {
                            columns = columns + "," + dict[k].TableColumnName;
                            ColumnsWithSqlType = ColumnsWithSqlType + "," + dict[k].TableColumnName + " " + sqlType;
                        }
                    }
                    if (dict.Count > 0)
                    {
                        string newRDataField = "MstId";
                        // The UserBranches table keys its rows by UserId, so the resolved master
                        // id goes into UserId there instead of MstId.
                        if (tableNamesList[j].Equals("UserBranches"))
                        {
                            newRDataField = "UserId";
                        }

                        // FIMstId comes from a scalar subquery on Name and TypeId. It is NULL when
                        // no master matches, so "FIMstId > 0" drops those rows, and the query
                        // fails if two masters share the name. NewRNo is the master's highest
                        // stored RNo, or 0, plus ROW_NUMBER within that master. With stored RNo up
                        // to 2, three imported rows get 3, 4 and 5. OPENXML's default mapping
                        // reads attributes, which is what PrepareXMLForTableWise writes.
                        string ImportQuery = " Begin " + Environment.NewLine +
                            " DECLARE @" + tableNamesList[j] + "Temp TABLE(MstId bigint, FIMstName nvarchar(max)," + ColumnsWithSqlType + " )" + Environment.NewLine +
                            " INSERT INTO @" + tableNamesList[j] + "Temp(FIMstName," + columns + ") " + Environment.NewLine +
                            " Select Name," + columns + Environment.NewLine +
                            " From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/" + xmlMstName + "/Import" + tableNamesList[j] + "/Import" + tableNamesList[j] + "Data') " + Environment.NewLine +
                            " With( Name nvarchar(250)," + ColumnsWithSqlType + ")" + Environment.NewLine +
                            " Select *, (select ISNULl(MstId,0) From dbo.Mst where Name = (FIMstName) and TypeId = " + mstTypeId.ToString() + ") as FIMstId into #" + tableNamesList[j] + "MstTemp from @" + tableNamesList[j] + "Temp "  + Environment.NewLine + 

                            Environment.NewLine + " Select *, ISNULL((Select Max(RNo) from dbo." + tableNamesList[j] + " Where MstId = a.FIMstId),0) +ROW_NUMBER() Over(partition by FIMstId Order by FIMstId) as NewRNo  into #" + tableNamesList[j] + "MstTempt from #" + tableNamesList[j] + "MstTemp a  " +
                            Environment.NewLine + Environment.NewLine +

                            " Insert Into dbo." + tableNamesList[j] + "(" + newRDataField + ",RNo, " + columns + ")" + Environment.NewLine +
                            " SElect FIMstId,NewRNo," + columns + " from #" + tableNamesList[j] + "MstTempt " + Environment.NewLine +
                            "  Where FIMstId > 0" + Environment.NewLine +

                            " Insert into dbo.EditedMst (MstId,TypeId) " + Environment.NewLine +
                            " select Distinct FIMstId," + mstTypeId.ToString() + " from #" + tableNamesList[j] + "MstTempt " + Environment.NewLine +

                            " End" + Environment.NewLine;
                        // Each table's block is wrapped in its own Begin/End and appended. The
                        // caller joins the blocks of all tabs into one batch.
                        importQuery1 = importQuery1 + Environment.NewLine + ImportQuery;
                    }
                }
            }
            importQuery = importQuery1;
            return Mst;
        }

        /// <summary>
        /// Builds the XML and SQL for one header tab, with one row per master per table. The SQL
        /// inserts rows only for masters not yet present in the table, then updates the columns
        /// from the import. It writes FMstEdit and EditedMst audit rows, and for MstBaseUnit adds
        /// barcode and batch rows. Names that match no master are ignored.
        /// </summary>
        private XElement MastersImportingByXML(MstBFD bfd, List<string> tableNamesList, List<FMstColumnPropertiesData> bodyColsList, DataTable dt, int mstTypeId, out string importQuery)
        {
            string importQuery1 = string.Empty;
            string xmlMstName = "ImportMst" + bfd.address;
            // The UserId attribute on this element is read back inside SQL through @input.nodes to
            // fill FMstEdit.UserId.
            XElement Mst = new XElement(xmlMstName, new XAttribute("UserId", LoginUserSessionForDataLib._userId));
            for (int j = 0; j < tableNamesList.Count(); j++)
            {
                List<FMstColumnPropertiesData> dict = bodyColsList.Where(x => x.TableName.Equals(tableNamesList[j])
                && !string.IsNullOrEmpty(x.TableColumnName)).ToList();
                string columns = string.Empty;
                string ColumnsWithSqlType = string.Empty;
                // columnsList keeps the column names separately because the three update builders
                // need each name, not the joined string.
                List<string> columnsList = new List<string>();
                XElement xElements = PrepareXMLForTableWise(dict, dt, tableNamesList[j]);
                // Tables with no grid rows or no mapped columns produce neither XML nor SQL.
                if (xElements != null && xElements.HasElements)
                {
                    Mst.Add(xElements);
                    for (int k = 0; k < dict.Count; k++)
                    {
                        string sqlType = string.Empty;
                        switch (FDataTypeNames.Meant(dict[k].DataType))
                        {
                            case "Combo":
                            case "ComboString":
                            case "CustomCombo":
                                sqlType = "bigint";
                                break;
                            case "Decimal":
                            case "Qty":
                            case "Rate":
                            case "Amount":
                                sqlType = "decimal(18, 6)";
                                break;
                            case "Int":
                                sqlType = "int";
                                break;
                            default:
                                sqlType = "nvarchar(MAX)";
                                break;
                        }

                        if (k == 0)
                        {
                            columnsList.Add(dict[k].TableColumnName);
                            columns = dict[k].TableColumnName;
                            ColumnsWithSqlType = dict[k].TableColumnName + " " + sqlType;
                        }
                        else
                        {
                            columnsList.Add(dict[k].TableColumnName);
                            columns = columns + "," + dict[k].TableColumnName;
                            ColumnsWithSqlType = ColumnsWithSqlType + "," + dict[k].TableColumnName + " " + sqlType;
                        }
                    }
                    if (dict.Count > 0)
                    {
                        string IsUniqueOffline = string.Empty;
                        string IsUniqueOfflineValue = string.Empty;
                        // For UniqueMstCode the insert also writes TypeId, using the fixed value
                        // written in the code rather than mstTypeId.
                        if (tableNamesList[j].Equals("UniqueMstCode"))
                        {
                            IsUniqueOffline = ",TypeId";
                            IsUniqueOfflineValue = ",1119";
                        }

                        // These client-side values go only to the barcode sync rows. The FMstEdit
                        // rows in the same batch use the server's GETDATE instead.
                        string dates = DateTime.Now.ToString("yyyy-MM-dd");
                        string times = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);

                        // Existing masters are excluded from the insert by the "not in" test, but
                        // every matched master is then updated. So a re-import overwrites the
                        // columns with the imported values. One FMstEdit row is written per temp
                        // row. The EditedMst copy takes Inactive as 0 and TypeId as mstTypeId, and
                        // the rest from dbo.Mst.
                        string ImportQuery = " Begin " + Environment.NewLine +
                            " DECLARE @" + tableNamesList[j] + "Temp TABLE(MstId bigint, FIMstName nvarchar(max)," + ColumnsWithSqlType + " )" + Environment.NewLine +
                            " INSERT INTO @" + tableNamesList[j] + "Temp(FIMstName," + columns + ") " + Environment.NewLine +
                            " Select Name," + columns + Environment.NewLine +
                            " From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/" + xmlMstName + "/Import" + tableNamesList[j] + "/Import" + tableNamesList[j] + "Data') " + Environment.NewLine +
                            " With( Name nvarchar(250)," + ColumnsWithSqlType + ")" + Environment.NewLine +
                            " Select *, (select ISNULl(MstId,0) From dbo.Mst where Name = (FIMstName) and TypeId = " + mstTypeId.ToString() + ") as FIMstId into #" + tableNamesList[j] + "MstTemp from @" + tableNamesList[j] + "Temp "  + Environment.NewLine + 
                            " Insert Into dbo." + tableNamesList[j] + "(MstId" + IsUniqueOffline + ", " + columns + ")" + Environment.NewLine +
                            " SElect FIMstId" + IsUniqueOfflineValue + "," + columns + " from #" + tableNamesList[j] + "MstTemp " + Environment.NewLine +
                            "  Where FIMstId > 0 and FIMstId not in(select MstId from dbo." + tableNamesList[j] + ")" + Environment.NewLine + 
                            PrepareUpdateQueryForGivenColumns(columnsList, tableNamesList[j])  + Environment.NewLine +
                            PrepareUpdateQueryForBaseUnit(columnsList, tableNamesList[j]) + Environment.NewLine + 
                            PrepareUpdateQueryForOnlyBaseUnits(columnsList, tableNamesList[j]) + Environment.NewLine +

                            " Insert Into dbo.FMstEdit(MstId, UserId, EditedDate, EditedTime,EditedData) " + Environment.NewLine +
                            " select FIMstId,(Select C.value('@UserId', 'bigint') From @input.nodes('/Mst/" + xmlMstName + "') T(C)), " + Environment.NewLine +
                            " (SELECT CAST(GETDATE() AS Date)),(Select Convert(Time, GetDate())),'' from #" + tableNamesList[j] + "MstTemp " + Environment.NewLine +
                            " Where FIMstId > 0 " + Environment.NewLine + 

                            " Insert into dbo.EditedMst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId) " + Environment.NewLine +
                            " Select FIMstId,( Select Name from dbo.Mst where MstId = FIMstId), " + mstTypeId.ToString() + ",( Select ParentId from dbo.Mst where MstId = FIMstId)," +
                            Environment.NewLine + " ( Select Code from dbo.Mst where MstId = FIMstId),( Select Description from dbo.Mst where MstId = FIMstId),0,(Select GroupId from dbo.Mst where MstId = FIMstId) from #" + tableNamesList[j] + "MstTemp " +
                            Environment.NewLine + " Where FIMstId > 0 " + Environment.NewLine +

                            GetCYRARELBatchbarcodeMstQuery(tableNamesList[j], "#" + tableNamesList[j] + "MstTemp ", columnsList, dates, times) + Environment.NewLine +

                            " End" + Environment.NewLine;
                        importQuery1 = importQuery1 + Environment.NewLine + ImportQuery;
                    }
                }
            }
            importQuery = importQuery1;
            return Mst;
        }

        /// <summary>
        /// Used only for MstBaseUnit. Builds an UPDATE that sets just BaseUnitId, m_UnitQty and
        /// m_AltUnitQty. It skips masters whose id already appears as a ProductId in FProducts.
        /// With columns [BaseUnitId, HSN] the SET part is " Set BaseUnitId = t1.BaseUnitId". With
        /// none of the three columns it returns an empty string.
        /// </summary>
        private string PrepareUpdateQueryForOnlyBaseUnits(List<string> colsList, string tableName)
        {
            if (tableName.Equals("MstBaseUnit"))
            {
                string colupdate = " Set ";
                int i = 0;
                for (int k = 0; k < colsList.Count; k++)
                {
                    // The empty branches mark the three unit columns to keep. Every other column
                    // hits continue and is left to PrepareUpdateQueryForBaseUnit.
                    if (colsList[k].Equals("BaseUnitId"))
                    { }
                    else if (colsList[k].Equals(FCols.m_UnitQty.ToString()))
                    { }
                    else if (colsList[k].Equals(FCols.m_AltUnitQty.ToString()))
                    { }
                    else
                    {
                        continue;
                    }

                    // i counts kept columns, not loop positions, so the first kept column gets no
                    // leading comma even if skipped columns came before it.
                    if (i == 0)
                    {
                        colupdate = colupdate + colsList[k] + " = t1." + colsList[k];
                    }
                    else
                    {
                        colupdate = colupdate + "," + colsList[k] + " = t1." + colsList[k];
                    }
                    i = i + 1;
                }
                if (i > 0)
                {
                    return " UPDATE dbo." + tableName + colupdate + Environment.NewLine +
                        " FROM #" + tableName + "MstTemp as t1 WHERE " + tableName + ".MstId = t1.FIMstId and FIMstId > 0  And FIMstId not in(select ProductId from dbo.FProducts)";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The counterpart for MstBaseUnit. It sets every column except BaseUnitId, m_UnitQty and
        /// m_AltUnitQty, for all matched masters. With columns [BaseUnitId, HSN, Weight] the SET
        /// part is " Set HSN = t1.HSN,Weight = t1.Weight". Together the two builders update the
        /// unit fields only for masters not in FProducts.
        /// </summary>
        private string PrepareUpdateQueryForBaseUnit(List<string> colsList, string tableName)
        {
            if (tableName.Equals("MstBaseUnit"))
            {
                string colupdate = " Set ";//BaseUnitId, m_UnitQty, m_AltUnitQty
                int i = 0;
                for (int k = 0; k < colsList.Count; k++)
                {
                    if (colsList[k].Equals("BaseUnitId"))
                    {
                        continue;
                    }
                    else if (colsList[k].Equals(FCols.m_UnitQty.ToString()))
                    {
                        continue;
                    }
                    else if (colsList[k].Equals(FCols.m_AltUnitQty.ToString()))
                    {
                        continue;
                    }
                    else
                    {
                        // i counts written columns so the comma rule holds when skipped unit
                        // columns come first in the list.
                        if (i == 0)
                        {
                            colupdate = colupdate + colsList[k] + " = t1." + colsList[k];
                        }
                        else
                        {
                            colupdate = colupdate + "," + colsList[k] + " = t1." + colsList[k];
                        }
                        i = i + 1;
                    }
                }
                if (i > 0)
                {
                    return " UPDATE dbo." + tableName + colupdate + Environment.NewLine +
                        " FROM #" + tableName + "MstTemp as t1 WHERE " + tableName + ".MstId = t1.FIMstId and FIMstId > 0 ";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Produces SQL only for MstBaseUnit. For each resolved master, existing or new, it inserts
        /// a FBarcodeMst row whose barcode is the master's name, with the master id as both barcode
        /// id and product id. It also writes an FBRates row and a sync row stamped with the given
        /// client date and time. The IsSerialNoProduct column, when imported, filters rows. The
        /// FMCG module adds batch rows.
        /// </summary>
        private string GetCYRARELBatchbarcodeMstQuery(string orgtablename, string temptablename, List<string> colsstrList, string dateAsString, string time)
        {
            string val = string.Empty;
            if (orgtablename.Equals("MstBaseUnit"))
            {
                // Builds a comma list of six enum values for a NOT IN filter. Masters whose
                // IsSerialNoProduct value is in this list get no barcode or batch rows.
                string serialProductsStr = Convert.ToInt64(MstIdsEnum.Mst_NonInventory).ToString() + "," + Convert.ToInt64(MstIdsEnum.Mst_DealBased).ToString() + "," + Convert.ToInt64(MstIdsEnum.Mst_SetProductsBill).ToString() + "," +
                    Convert.ToInt64(MstIdsEnum.Mst_MultiPriceAtBilling).ToString() + "," + Convert.ToInt64(MstIdsEnum.Mst_FreeProducts).ToString() + "," + Convert.ToInt64(MstIdsEnum.Mst_GiftProducts).ToString();
                if (colsstrList.Contains("IsSerialNoProduct"))
                {
                    val = " Insert Into dbo.FBarcodeMst(BarcodeId, Barcode, ProductId,CreatedDateTime,CreatedUserId) " +
                    Environment.NewLine + " Select FIMstId,(Select Name from dbo.Mst where MstId = FIMstId), FIMstId,(SELECT CAST(GETDATE() AS DATE)),( Select UserId from dbo.Mst where MstId = FIMstId) " + 
                        Environment.NewLine + " from " + temptablename + " " +
                    Environment.NewLine + " Where FIMstId > 0 and IsSerialNoProduct not in(" + serialProductsStr + ")" +
                    Environment.NewLine + " Insert Into dbo.FBRates(BarcodeId,BId) " +
                    Environment.NewLine + " Select FIMstId,FIMstId" +
                    Environment.NewLine + " from  " + temptablename + " " +
                    Environment.NewLine + " Where FIMstId > 0 and IsSerialNoProduct not in(" + serialProductsStr + ")" +
                    Environment.NewLine + " Insert Into dbo.Sync_FBarcodeMstData(BarcodeId,CreatedDate,CreatedTime) " +
                    Environment.NewLine + " Select FIMstId,'" + dateAsString + "','" + time + "'" +
                    Environment.NewLine + " from  " + temptablename + " " +
                    Environment.NewLine + " Where FIMstId > 0 and IsSerialNoProduct not in(" + serialProductsStr + ")" + Environment.NewLine;

                    // Batch rows are added only when the session's module list contains the FMCG
                    // module name.
                    if (LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.FMCG.ToString()))
                    {
                        // path1 is SQL text: the literal 1, or the imported Weight column when
                        // present. So CF takes the row's weight or 1.
                        string path1 = "1";
                        if (colsstrList.Contains("Weight"))
                        {
                            path1 = "Weight";
                        }
                        string batchQuery = "Insert Into dbo.Mst_FMCG_BatchesMst(BatchId,BatchNo) " +
                            Environment.NewLine + " Select FIMstId,(Select Name from dbo.Mst where MstId = FIMstId)" +
                            Environment.NewLine + " from " + temptablename + " " +
                            Environment.NewLine + " Where FIMstId > 0 and IsSerialNoProduct not in(" + serialProductsStr + ")" +
                            Environment.NewLine + " Insert Into dbo.Mst_FMCG_BatchesMstRates(BatchId,ProductId,CF) " +
                            Environment.NewLine + " Select FIMstId,FIMstId," + path1 +
                            Environment.NewLine + " from  " + temptablename +
                            Environment.NewLine + " Where FIMstId > 0 and IsSerialNoProduct not in(" + serialProductsStr + ")";
                        val = val + Environment.NewLine + batchQuery;
                    }
                }
                else
                {
                    // Without an IsSerialNoProduct column there is no NOT IN filter, so every
                    // matched master gets barcode, rate and sync rows.
                    val = " Insert Into dbo.FBarcodeMst(BarcodeId, Barcode, ProductId,CreatedDateTime,CreatedUserId) " +
                    Environment.NewLine + " Select FIMstId,(Select Name from dbo.Mst where MstId = FIMstId), FIMstId,(SELECT CAST(GETDATE() AS DATE)),( Select UserId from dbo.Mst where MstId = FIMstId) " + 
                        Environment.NewLine + " from  " + temptablename + " " +
                    Environment.NewLine + " Where FIMstId > 0" +
                    Environment.NewLine + " Insert Into dbo.FBRates(BarcodeId,BId) " +
                    Environment.NewLine + " Select FIMstId,FIMstId" +
                    Environment.NewLine + " from  " + temptablename + " " +
                    Environment.NewLine + " Where FIMstId > 0 " +
                    Environment.NewLine + " Insert Into dbo.Sync_FBarcodeMstData(BarcodeId,CreatedDate,CreatedTime) " +
                    Environment.NewLine + " Select FIMstId,'" + dateAsString + "','" + time + "'" +
                    Environment.NewLine + " from  " + temptablename + " " +
                    Environment.NewLine + " Where FIMstId > 0  ";
                    if (LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.FMCG.ToString()))
                    {
                        string path1 = "1";
                        if (colsstrList.Contains("Weight"))
                        {
                            path1 = "Weight";
                        }
                        string batchQuery = "Insert Into dbo.Mst_FMCG_BatchesMst(BatchId,BatchNo) " +
                            Environment.NewLine + " Select FIMstId,(Select Name from dbo.Mst where MstId = FIMstId)" +
                            Environment.NewLine + " from " + temptablename + " " +
                            Environment.NewLine + " Where FIMstId > 0 " +
                            Environment.NewLine + " Insert Into dbo.Mst_FMCG_BatchesMstRates(BatchId,ProductId,CF) " +
                            Environment.NewLine + " Select FIMstId,FIMstId," + path1 +
                            Environment.NewLine + " from  " + temptablename +
                            Environment.NewLine + " Where FIMstId > 0";
                        val = val + Environment.NewLine + batchQuery;
                    }
                }

            }
            return val;
        }

        /// <summary>
        /// For every table except MstBaseUnit, builds an UPDATE that copies each imported column
        /// from the temp table onto rows whose MstId matches. For [Code, Description] the SET part
        /// is " Set Code = t1.Code,Description = t1.Description". The only caller invokes it with
        /// at least one column, so the SET list is never empty there.
        /// </summary>
        private string PrepareUpdateQueryForGivenColumns(List<string> colsList, string tableName)
        {
            if (!tableName.Equals("MstBaseUnit"))
            {
                string colupdate = " Set ";
                for (int k = 0; k < colsList.Count; k++)
                {
                    if (k == 0)
                    {
                        colupdate = colupdate + colsList[k] + " = t1." + colsList[k];
                    }
                    else
                    {
                        colupdate = colupdate + "," + colsList[k] + " = t1." + colsList[k];
                    }
                }
                return " UPDATE dbo." + tableName + colupdate + Environment.NewLine +
                    " FROM #" + tableName + "MstTemp as t1 WHERE " + tableName + ".MstId = t1.FIMstId and FIMstId > 0 ";
            }
            return string.Empty;
        }

        /// <summary>
        /// Turns the grid rows into XML for one table: an Import&lt;table&gt; element holding one
        /// Import&lt;table&gt;Data element per row. Each mapped column present in the grid becomes
        /// an attribute named after its table column, converted by GetValueForPostingInImport.
        /// Returns null when the grid is empty or no columns were given.
        /// </summary>
        private XElement PrepareXMLForTableWise(List<FMstColumnPropertiesData> tableColsList, DataTable dt, string tableName)
        {
            if (dt.Rows.Count > 0 && tableColsList.Count > 0)
            {
                XElement xeleTableName = new XElement("Import" + tableName);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    XElement xeleTableNameData = new XElement("Import" + tableName + "Data");

                    for (int j = 0; j < tableColsList.Count; j++)
                    {
                        // Columns the grid lacks are skipped. A row with none of the mapped
                        // columns gets no attributes and is left out.
                        if (dt.Columns.Contains(tableColsList[j].ColumnName))
                        {
                            var dic1 = dt.Rows[i][tableColsList[j].ColumnName];

                            GetMstValuesOfDict getvls;
                            getvls = new GetMstValuesOfDict();
                            object value = getvls.GetValueForPostingInImport(tableColsList[j].DataType, dic1);

                            // Two definitions with the same TableColumnName would add the same
                            // attribute twice, which XElement refuses with an
                            // InvalidOperationException.
                            xeleTableNameData.Add(new XAttribute(tableColsList[j].TableColumnName, value));
                        }
                    }
                    if (xeleTableNameData.HasAttributes)
                    {
                        // Name is read from the grid's Name column, which must exist. Characters
                        // U+0000 to U+001F and U+007F are removed and the text trimmed. Most of
                        // these characters can't be written into XML, and the trimmed name is what
                        // SQL matches against dbo.Mst.
                        var cleanedName = Regex.Replace(dt.Rows[i]["Name"].ToString(), "[\\u0000-\\u001F\\u007F]", "").Trim();

                        // Name goes in last and only when the row has data attributes. The OPENXML
                        // readers always take Name as the key for resolving FIMstId.
                        xeleTableNameData.Add(new XAttribute("Name", cleanedName));
                        xeleTableName.Add(xeleTableNameData);
                    }
                }
                return xeleTableName;
            }
            return null;
        }

        /// <summary>
        /// Sends a body table to its stored-procedure insertion. Only MstRates and MstTaxes are
        /// handled, and any other table name returns false.
        /// </summary>
        private bool BodyTablesInsertionByType(string tableName, DataTable dt, int mstTypeId)
        {
            switch (tableName)
            {
                case "MstRates":
                    return MstRatesInsertion(dt, mstTypeId);
                case "MstTaxes":
                    return MstTaxesInsertion(dt, mstTypeId);
            }
            return false;
        }

        /// <summary>
        /// Sends a header table to its stored-procedure insertion. Only MstBaseUnit and
        /// UniqueMstCode are handled, and any other name returns false.
        /// </summary>
        private bool HeaderTablesInsertionByType(string tableName, DataTable dt, int mstTypeId)
        {
            switch (tableName)
            {
                case "MstBaseUnit":
                    return MstBaseUnitInsertion(dt, mstTypeId);
                case "UniqueMstCode":
                    return AliasUniqueMstCodeInsertion(dt, mstTypeId);
            }
            return false;
        }

        /// <summary>
        /// Picks the database duplicate check for a body table. Unlike the insertion dispatchers,
        /// unknown tables return true because they have nothing to check.
        /// </summary>
        private bool AdvBodyTablesValidationByType(string tableName, DataTable dt, int mstTypeId, MstBFD bfd)
        {
            switch (tableName)
            {
                case "MstRates":
                    return AdvMstRatesValidation(dt, mstTypeId, bfd);
                case "MstTaxes":
                    return MstTaxesInsertionValidation(dt, mstTypeId, bfd);
            }
            return true;
        }

        /// <summary>
        /// Runs only for Products and Branches; every other type passes at once. For products it
        /// checks the "A" tab for missing base units and duplicate aliases. For branches it rejects
        /// offline branches. Then each visible "B" tab is checked for repeated rows in the grid and
        /// for rates or taxes already stored. A failed check marks rows, refreshes the grid, shows
        /// a message and returns false.
        /// </summary>
        private bool AdvImportValidation(FMstFeaturesData configData, int mstTypeId)
        {
            if (mstTypeId != (int)MstTypeId.Products && mstTypeId != (int)MstTypeId.Branches)
            {
                return true;
            }

            bool valid = true;
            if (configData.BfdList.Count > 0)
            {
                List<string> uniqueAlias = new List<string>();
                StringBuilder uniqueAliasStrings = new StringBuilder();
                List<MstBFD> bfdListt = configData.BfdList.Where(x => x.address.Equals(FTabs.A.ToString())).ToList();
                if (bfdListt != null && bfdListt.Count > 0)
                {
                    if (bfdListt[0].address.Equals(FTabs.A.ToString()))
                    {
                        // Inside the product branch the checks also need mstTypeId to equal
                        // ProductsType. Otherwise only the branch test or nothing runs for the "A"
                        // tab.
                        if (mstTypeId.Equals(Convert.ToInt32(MstTypeId.ProductsType)))
                        {
                            var dt = _dexph.GetBodyDataSource(bfdListt[0]);
                            // The flag column is added on the grid's own DataTable.
                            // AssignMstDataTableGridControl can then show marked rows.
                            if (!dt.Columns.Contains("IsDuplicateRow"))
                            {
                                dt.Columns.Add("IsDuplicateRow", typeof(bool));
                            }

                            // Select is lazy, so ToList forces the reset of every flag to false.
                            // Without it no row would be cleared.
                            var clearedRows = dt.AsEnumerable().Select(x =>
                            {
                                x["IsDuplicateRow"] = false;
                                return x;
                            }).ToList();

                            if (dt.Columns.Contains("BaseUnitId"))
                            {
                                // A BaseUnitId whose text is "0" counts as missing. Every such row
                                // is flagged, and a single message covers them all.
                                List<DataRow> emptyBaseUnitList = dt.AsEnumerable().Where(x => x["BaseUnitId"].ToString().Equals("0")).ToList();
                                if (emptyBaseUnitList != null && emptyBaseUnitList.Count > 0)
                                {
                                    for (int i = 0; i < emptyBaseUnitList.Count; i++)
                                    {
                                        emptyBaseUnitList[i]["IsDuplicateRow"] = true;
                                    }

                                    _dexph.AssignMstDataTableGridControl(bfdListt[0], dt);
                                    valid = false;
                                    new MSGHelper().MessageBox(MessageType.Success, "BaseUnit Required.");
                                }
                            }
                            else
                            {
                                // Without a BaseUnitId column, each named row must match a dbo.Mst
                                // Name with TypeId 1119 through LIKE. Rows with no match are
                                // flagged, and one message follows the loop.
                                List<DataRow> namedRows = dt.AsEnumerable().Where(x => x["Name"].ToString()!= "").ToList();
                                if (!dt.Columns.Contains("IsDuplicateRow"))
                                {
                                    dt.Columns.Add("IsDuplicateRow", typeof(bool));
                                }
                                if (namedRows != null && namedRows.Count > 0)
                                {
                                    for (int i = 0; i < namedRows.Count; i++)
                                    {
                                        string qry = "select MstId from dbo.Mst where Name like ('" + namedRows[i]["Name"].ToString().Replace("'", "''") + "') And TypeId = 1119";
                                        DataTable dt1 = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
                                        if (dt1 == null || dt1.Rows.Count <= 0)
                                        {
                                            namedRows[i]["IsDuplicateRow"] = true;
                                            _dexph.AssignMstDataTableGridControl(bfdListt[0], dt);
                                            valid = false;
                                        }
                                    }
                                    if (!valid)
                                    {
                                        new MSGHelper().MessageBox(MessageType.Success, "BaseUnit Required.");
                                    }
                                }
                            }
                            // DataColumnCollection matches column names without regard to case, so
                            // a column named Alias also passes this test and the indexer below.
                            if (dt.Columns.Contains("ALias"))
                            {
                                var aliasList1 = dt.AsEnumerable().Select(x => x["ALias"].ToString()).Distinct().ToList();
                                // Equal counts mean no alias repeats inside the grid, so the
                                // aliases are checked against codes stored in UniqueMstCode. The
                                // first grid row for each stored code is flagged.
                                if (aliasList1.Count == dt.Rows.Count)
                                {
                                    List<string> aliasList = new List<string>();
                                    aliasList = dt.AsEnumerable().Select(x => "'" + x["ALias"].ToString().Replace("'", "''") + "'").ToList();
                                    if (aliasList.Count > 0)
                                    {
                                        string statement = "select dbo.MstName(MstId) as Name,Code as ALias from UniqueMstCode where Code IN(" + _pqh.list(aliasList) + ")";
                                        DataTable aliasDT = new GetDataBaseResultHelper().GetDataTableByQuery(statement);
                                        if (aliasDT != null && aliasDT.Rows.Count > 0)
                                        {
                                            for (int i = 0; i < aliasDT.Rows.Count; i++)
                                            {
                                                var aliasRows = dt.AsEnumerable().Where(x => x["ALias"].ToString().Equals(aliasDT.Rows[i]["ALias"].ToString())).ToList();
                                                if (aliasRows != null && aliasRows.Count > 0)
                                                {
                                                    aliasRows[0]["IsDuplicateRow"] = true;
                                                }
                                            }
                                            valid = false;
                                            _dexph.AssignMstDataTableGridControl(bfdListt[0], dt);
                                            new MSGHelper().MessageBox(MessageType.Success, "Duplicate Alias.");
                                        }
                                    }
                                }
                                else
                                {
                                    // Otherwise the grid repeats some alias. The loop marks the
                                    // rows of every distinct alias value and the import stops with
                                    // "Duplicate Alias.".
                                    for (int i = 0; i < aliasList1.Count; i++)
                                    {
                                        var aliasRows = dt.AsEnumerable().Where(x => x["ALias"].ToString().Equals(aliasList1[i])).ToList();
                                        if(aliasRows != null && aliasRows.Count > 0)
                                        {
                                            for (int j = 0; j < aliasRows.Count; j++)
                                            {
                                                aliasRows[j]["IsDuplicateRow"] = true;
                                            }
                                        }
                                    }
                                    valid = false;
                                    _dexph.AssignMstDataTableGridControl(bfdListt[0], dt);
                                    new MSGHelper().MessageBox(MessageType.Success, "Duplicate Alias.");
                                }
                            }
                        }
                        else if (mstTypeId.Equals(Convert.ToInt32(MstTypeId.Branches)))
                        {
                            DataTable dt = _dexph.GetBodyDataSource(bfdListt[0]);
                            List<string> aliasList = new List<string>();
                            aliasList = dt.AsEnumerable().Select(x => "'" + x["Name"].ToString().Replace("'", "''") + "'").ToList();
                            if (aliasList.Count > 0)
                            {
                                // The batch returns the text "1" when any grid name belongs to a
                                // master listed in OfflineBranchesInfo, else "0". Only "1" blocks
                                // the import.
                                string statement = "if exists (select BranchId From dbo.OfflineBranchesInfo where BranchId in (" + Environment.NewLine +
                                    "select MstId From dbo.Mst where Name in ( " + _pqh.list(aliasList) + ")))" + Environment.NewLine +
                                    "Begin" + Environment.NewLine + "select 1" + Environment.NewLine + "end" + Environment.NewLine + "else" + Environment.NewLine + "select 0";
                                string resultAlias = new GetDataBaseResultHelper().GetResultFromDB(statement);
                                if (!string.IsNullOrEmpty(resultAlias) && resultAlias.Equals("1"))
                                {
                                    valid = false;
                                    _dexph.AssignMstDataTableGridControl(bfdListt[0], dt);
                                    new MSGHelper().MessageBox(MessageType.Success, "Offline branch not allowed for import.");
                                }
                            }
                        }
                    }
                }

                // A failed "A" tab check ends here, so body tabs are not checked and their grids
                // keep the flags from earlier runs.
                if (!valid)
                {
                    return false;
                }

                for (int i = 0; i < configData.BfdList.Count; i++)
                {
                    if (configData.BfdList[i].tabItem.Visibility == System.Windows.Visibility.Visible)
                    {
                        if (configData.BfdList[i].address.StartsWith("B"))
                        {
                            DataTable dt = _dexph.GetBodyDataSource(configData.BfdList[i]);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                string msg = string.Empty;
                                // The in-grid duplicate check comes first. Only when it passes are
                                // the rates and taxes compared with stored data.
                                valid = BodyRowsDuplicateValidation(configData.BfdList[i], out msg);
                                if (valid)
                                {
                                    string[] tablesList = _fqh.GetTablesList(null, configData.BfdList[i].bodyColsList);
                                    if (tablesList != null && tablesList.Count() > 0)
                                    {
                                        List<string> tableNamesList = tablesList.ToList();
                                        if (tableNamesList != null && tableNamesList.Count > 0)
                                        {
                                            for (int j = 0; j < tableNamesList.Count; j++)
                                            {
                                                if (tableNamesList[j].Equals("MstRates"))
                                                {
                                                    valid = MstRatesValidation(dt, configData.BfdList[i], tableNamesList[j]);
                                                    if (!valid)
                                                    {
                                                        return false;
                                                    }
                                                }
                                                else if (tableNamesList[j].Equals("MstTaxes"))
                                                {
                                                    valid = MstTaxesValidation(dt, configData.BfdList[i], tableNamesList[j]);
                                                    if (!valid)
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    new MSGHelper().MessageBox(MessageType.Success, msg);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Checks imported tax rows against MstTaxes. Each of Name, TaxClassId and EffectiveFrom is
        /// tested with its own IN list, so a stored row matches when each value appears somewhere
        /// in the import. Grid rows are then flagged only when all three equal a returned row as
        /// text. Returns true when the columns are absent or nothing matches.
        /// </summary>
        private bool MstTaxesValidation(DataTable dt, MstBFD bfd, string tableName)
        {
            if (tableName.Equals("MstTaxes"))
            {
                if (dt.Columns.Contains("TaxClass") && dt.Columns.Contains("EffectiveFrom"))
                {
                    XElement Mst = new XElement("Mst");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DateTime effectivefrom = DateTime.Now;
                        // DateTime.TryParse overwrites the out value, so text that doesn't parse
                        // becomes DateTime.MinValue. The value sent is then 0001-01-01, not today.
                        DateTime.TryParse(dt.Rows[i]["EffectiveFrom"].ToString(), out effectivefrom);

                        XElement xElements = new XElement("TaxesData",
                            new XAttribute("Name", dt.Rows[i]["Name"].ToString()),
                            new XAttribute("TaxClassId", dt.Rows[i]["TaxClass"].ToString()),
                            new XAttribute("EffectiveFrom", effectivefrom.ToString("yyyy-MM-dd")));
                        Mst.Add(xElements);
                    }
                    string query = "declare @input as xml" +
                        Environment.NewLine + "set @input=N'" + Mst.ToString().Replace("'", "''") + "'" +
                        Environment.NewLine + "select m.Name as Name,a.TaxClassId as TaxClassId, a.EffectiveFrom as EffectiveFrom" +
                        Environment.NewLine + "from dbo.MstTaxes a" +
                        Environment.NewLine + "join dbo.Mst m on a.MstId = m.MstId" +
                        Environment.NewLine + "Where  m.Name IN(Select C.value('@Name','nvarchar(250)') From @input.nodes('/Mst/TaxesData') T(C))" +
                        Environment.NewLine + "and TaxClassId IN(Select C.value('@TaxClassId','bigint') From @input.nodes('/Mst/TaxesData') T(C))" +
                        Environment.NewLine + "and EffectiveFrom IN(Select C.value('@EffectiveFrom','nvarchar(250)') From @input.nodes('/Mst/TaxesData') T(C))";
                    DataTable duplicatedt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (duplicatedt != null && duplicatedt.Rows.Count > 0)
                    {
                        for (int i = 0; i < duplicatedt.Rows.Count; i++)
                        {
                            // The comparison is by the text of each cell. EffectiveFrom must
                            // therefore print the same in the grid and in the query result for a
                            // row to be flagged.
                            var dtdataRows = dt.AsEnumerable().Where(x => x["Name"].ToString().Equals(duplicatedt.Rows[i]["Name"].ToString())
                            && x["TaxClass"].ToString().Equals(duplicatedt.Rows[i]["TaxClassId"].ToString())
                            && x["EffectiveFrom"].ToString().Equals(duplicatedt.Rows[i]["EffectiveFrom"].ToString())).ToList();
                            if (dtdataRows != null && dtdataRows.Count > 0)
                            {
                                for (int j = 0; j < dtdataRows.Count; j++)
                                {
                                    dtdataRows[j]["IsDuplicateRow"] = true;
                                }
                            }
                        }
                        _dexph.AssignMstDataTableGridControl(bfd, dt);
                        new MSGHelper().MessageBox(MessageType.Success, "Duplicate Taxes.");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same check as MstTaxesValidation for MstRates, keyed on Name, PriceListId and
        /// EffectiveFrom. Here EffectiveFrom is read from the XML as datetime. Grid rows equal to a
        /// returned row in all three texts are flagged, and the import stops with "Duplicate
        /// Rates.".
        /// </summary>
        private bool MstRatesValidation(DataTable dt, MstBFD bfd, string tableName)
        {
            DataTable duplicatedt = null;
            if (tableName.Equals("MstRates"))
            {
                if (dt.Columns.Contains("PriceListId") && dt.Columns.Contains("EffectiveFrom"))
                {
                    XElement Mst = new XElement("Mst");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DateTime effectivefrom = DateTime.Now;
                        DateTime.TryParse(dt.Rows[i]["EffectiveFrom"].ToString(), out effectivefrom);

                        XElement xElements = new XElement("RatesData",
                            new XAttribute("Name", dt.Rows[i]["Name"].ToString()),
                            new XAttribute("PriceListId", dt.Rows[i]["PriceListId"].ToString()),
                            new XAttribute("EffectiveFrom", effectivefrom.ToString("yyyy-MM-dd")));
                        Mst.Add(xElements);
                    }
                    string query = "declare @input as xml" + Environment.NewLine + 
                        "set @input=N'" + Mst.ToString().Replace("'", "''") + "'" + Environment.NewLine +
                        "select m.Name as Name,a.PriceListId as PriceListId, a.EffectiveFrom as EffectiveFrom" + Environment.NewLine + 
                        "from dbo.MstRates a" + Environment.NewLine + 
                        "join dbo.Mst m on a.MstId = m.MstId" + Environment.NewLine + 
                        "Where  m.Name IN(Select C.value('@Name','nvarchar(250)') From @input.nodes('/Mst/RatesData') T(C))" + Environment.NewLine + 
                        "and PriceListId IN(Select C.value('@PriceListId','bigint') From @input.nodes('/Mst/RatesData') T(C))" + Environment.NewLine + 
                        "and EffectiveFrom IN(Select C.value('@EffectiveFrom','datetime') From @input.nodes('/Mst/RatesData') T(C))";
                    duplicatedt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (duplicatedt != null && duplicatedt.Rows.Count > 0)
                    {
                        for (int i = 0; i < duplicatedt.Rows.Count; i++)
                        {
                            var dtdataRows = dt.AsEnumerable().Where(x => x["Name"].ToString().Equals(duplicatedt.Rows[i]["Name"].ToString()) 
                            && x["PriceListId"].ToString().Equals(duplicatedt.Rows[i]["PriceListId"].ToString())
                            && x["EffectiveFrom"].ToString().Equals(duplicatedt.Rows[i]["EffectiveFrom"].ToString())).ToList();
                            if (dtdataRows != null && dtdataRows.Count > 0)
                            {
                                for (int j = 0; j < dtdataRows.Count; j++)
                                {
                                    dtdataRows[j]["IsDuplicateRow"] = true;
                                }
                            }
                        }
                        _dexph.AssignMstDataTableGridControl(bfd, dt);
                        new MSGHelper().MessageBox(MessageType.Success, "Duplicate Rates.");
                        return false;
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Reshapes the grid into the six columns the master import procedure expects. MstId is
        /// always 0, the grid's ParentId text becomes ParentName, and TypeId is mstTypeId. Missing
        /// grid columns leave DBNull. A null or empty source gives a table with no columns and no
        /// rows.
        /// </summary>
        private DataTable GetMstTableTypeDataTable(DataTable dt, int mstTypeId)
        {
            DataTable dt1 = new DataTable();
            if (dt != null && dt.Rows.Count > 0)
            {
                dt1.Columns.Add("MstId", typeof(long));
                dt1.Columns.Add("Name", typeof(string));
                dt1.Columns.Add("Code", typeof(string));
                dt1.Columns.Add("Description", typeof(string));
                dt1.Columns.Add("ParentName", typeof(string));
                dt1.Columns.Add("TypeId", typeof(int));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dataRow = dt1.NewRow();

                    if (dt1.Columns.Contains("MstId"))
                    {
                        dataRow["MstId"] = 0;
                    }
                    if (dt.Columns.Contains("Name"))
                    {
                        dataRow["Name"] = dt.Rows[i]["Name"].ToString();
                    }
                    if (dt.Columns.Contains("Code"))
                    {
                        dataRow["Code"] = dt.Rows[i]["Code"].ToString();
                    }
                    if (dt.Columns.Contains("Description"))
                    {
                        dataRow["Description"] = dt.Rows[i]["Description"].ToString();
                    }
                    if (dt.Columns.Contains("ParentId"))
                    {
                        dataRow["ParentName"] = dt.Rows[i]["ParentId"].ToString();
                    }
                    dataRow["TypeId"] = mstTypeId;
                    dt1.Rows.Add(dataRow);
                }
            }

            return dt1;
        }

        /// <summary>
        /// Sends the grid through USP_MstBaseUnitAndAliasProcedure72 with the
        /// MstBaseUnitAndAliasType table type. Returns true only when the procedure reports
        /// nothing. An empty grid returns false without a call.
        /// </summary>
        private bool MstBaseUnitInsertion(DataTable dt, int mstTypeId)
        {
            if (dt.Rows.Count > 0)
            {
                DataTable dt1 = GetMstBaseUnitAndAliasTableTypeDataTable(dt, mstTypeId);
                if (dt1.Rows.Count > 0)
                {
                    string importmst = new GetImportDataBaseResultHelper().MstRatesImportProcess(LoginUserSessionForDataLib._userId, mstTypeId, 0, mstTypeId, dt1, SPName.USP_MstBaseUnitAndAliasProcedure72.ToString(), "dbo.MstBaseUnitAndAliasType");
                    if (string.IsNullOrEmpty(importmst))
                    {
                        return true;
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Same flow as MstBaseUnitInsertion, but through USP_MstBaseUnitAndAliasProcedure73. Both
        /// share the reshaping helper and the table type.
        /// </summary>
        private bool AliasUniqueMstCodeInsertion(DataTable dt, int mstTypeId)
        {
            if (dt.Rows.Count > 0)
            {
                DataTable dt1 = GetMstBaseUnitAndAliasTableTypeDataTable(dt, mstTypeId);
                if (dt1.Rows.Count > 0)
                {
                    string importmst = new GetImportDataBaseResultHelper().MstRatesImportProcess(LoginUserSessionForDataLib._userId, mstTypeId, 0, mstTypeId, dt1, SPName.USP_MstBaseUnitAndAliasProcedure73.ToString(), "dbo.MstBaseUnitAndAliasType");
                    if (string.IsNullOrEmpty(importmst))
                    {
                        return true;
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Reshapes grid rows for the base-unit and alias procedures. EntityId numbers the rows 1,
        /// 2, 3 and so on. Grid ids such as BaseUnitId and ProductClassId are passed as their text
        /// under *Name columns. As a side effect it clears IsDuplicateRow on the grid rows it
        /// reads.
        /// </summary>
        private DataTable GetMstBaseUnitAndAliasTableTypeDataTable(DataTable dt, int mstTypeId)
        {
            DataTable dt1 = new DataTable();
            if (dt != null && dt.Rows.Count > 0)
            {
                DataColumn cnEntity = new DataColumn("EntityId", typeof(int));
                cnEntity.AutoIncrement = true;
                cnEntity.AutoIncrementSeed = 1;
                cnEntity.AutoIncrementStep = 1;
                dt1.Columns.Add(cnEntity);
                dt1.Columns.Add("Name", typeof(string));
                dt1.Columns.Add("Code", typeof(string));
                dt1.Columns.Add("MstId", typeof(long));
                dt1.Columns.Add("BaseUnitName", typeof(string));
                dt1.Columns.Add("IsNonInventory", typeof(int));
                dt1.Columns.Add("Weight", typeof(decimal));
                dt1.Columns.Add("IsSerialNoProduct", typeof(long));
                dt1.Columns.Add("EDMRate", typeof(decimal));
                dt1.Columns.Add("HSN", typeof(string));
                dt1.Columns.Add("Alias", typeof(string));
                dt1.Columns.Add("ProductClassName", typeof(string));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Columns.Contains("IsDuplicateRow"))
                    {
                        dt.Rows[i]["IsDuplicateRow"] = false;
                    }

                    DataRow dataRow = dt1.NewRow();

                    if (dt1.Columns.Contains("MstId"))
                    {
                        dataRow["MstId"] = 0;
                    }
                    if (dt.Columns.Contains("Name"))
                    {
                        dataRow["Name"] = dt.Rows[i]["Name"].ToString();
                    }
                    if (dt.Columns.Contains("Code"))
                    {
                        dataRow["Code"] = dt.Rows[i]["Code"].ToString();
                    }
                    if (dt.Columns.Contains("BaseUnitId"))
                    {
                        dataRow["BaseUnitName"] = dt.Rows[i]["BaseUnitId"].ToString();
                    }
                    if (dt.Columns.Contains("IsNonInventory"))
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[i]["IsNonInventory"].ToString()))
                        {
                            // Convert.ToBoolean only accepts "True" or "False", in any case, so
                            // text such as "1" throws a FormatException. Blank cells are skipped
                            // and stay DBNull.
                            dataRow["IsNonInventory"] = Convert.ToInt32(Convert.ToBoolean(dt.Rows[i]["IsNonInventory"].ToString()));
                        }
                    }
                    if (dt.Columns.Contains("Weight"))
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[i]["Weight"].ToString()))
                        {
                            dataRow["Weight"] = dt.Rows[i]["Weight"].ToString();
                        }
                    }
                    if (dt.Columns.Contains("BarCodeType"))
                    {
                        long barcodetype = 0;
                        // A BarCodeType that doesn't parse becomes 0 in IsSerialNoProduct, not
                        // DBNull.
                        long.TryParse(dt.Rows[i]["BarCodeType"].ToString(), out barcodetype);
                        dataRow["IsSerialNoProduct"] = barcodetype;
                    }
                    if (dt.Columns.Contains("ProductClassId"))
                    {
                        dataRow["ProductClassName"] = dt.Rows[i]["ProductClassId"].ToString();
                    }
                    if (dt.Columns.Contains("EDMRate"))
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[i]["EDMRate"].ToString()))
                        {
                            dataRow["EDMRate"] = dt.Rows[i]["EDMRate"].ToString();
                        }
                    }
                    if (dt.Columns.Contains("HSN"))
                    {
                        dataRow["HSN"] = dt.Rows[i]["HSN"].ToString();
                    }
                    if (dt.Columns.Contains("Alias"))
                    {
                        dataRow["Alias"] = dt.Rows[i]["Alias"].ToString();
                    }
                    dt1.Rows.Add(dataRow);
                }
            }

            return dt1;
        }

        /// <summary>
        /// Reshapes rate rows for the MstRatesType table type. PriceListId and BaseUnitId text go
        /// into PriceListName and UnitName, EntityId numbers the rows from 1, and RNo and MstId
        /// stay DBNull. Blank amount cells are skipped. Filled ones must convert with
        /// Convert.ToDecimal.
        /// </summary>
        private DataTable GetMstRatesTypeDataTable(DataTable dt)
        {
            DataTable dt1 = new DataTable();
            if (dt != null && dt.Rows.Count > 0)
            {
                DataColumn cnEntity = new DataColumn("EntityId", typeof(int));
                cnEntity.AutoIncrement = true;
                cnEntity.AutoIncrementSeed = 1;
                cnEntity.AutoIncrementStep = 1;
                dt1.Columns.Add(cnEntity);
                dt1.Columns.Add("Name", typeof(string));
                dt1.Columns.Add("RNo", typeof(int));
                dt1.Columns.Add("MstId", typeof(long));
                dt1.Columns.Add("PriceListName", typeof(string));
                dt1.Columns.Add("EffectiveFrom", typeof(DateTime));
                dt1.Columns.Add("Rate", typeof(decimal));
                dt1.Columns.Add("MRP", typeof(decimal));
                dt1.Columns.Add("DiscRate", typeof(decimal));
                dt1.Columns.Add("Disc", typeof(decimal));
                dt1.Columns.Add("UnitName", typeof(string));
                dt1.Columns.Add("MinRate", typeof(decimal));
                dt1.Columns.Add("MaxRate", typeof(decimal));
                dt1.Columns.Add("NLC", typeof(decimal));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dataRow = dt1.NewRow();

                    if (dt.Columns.Contains("Name"))
                    {
                        dataRow["Name"] = dt.Rows[i]["Name"].ToString();
                    }
                    if (dt.Columns.Contains("PriceListId"))
                    {
                        dataRow["PriceListName"] = dt.Rows[i]["PriceListId"].ToString();
                    }
                    if (dt.Columns.Contains("EffectiveFrom"))
                    {
                        dataRow["EffectiveFrom"] = dt.Rows[i]["EffectiveFrom"].ToString();
                    }
                    if (dt.Columns.Contains("Rate"))
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[i]["Rate"].ToString()))
                        {
                            dataRow["Rate"] = Convert.ToDecimal(dt.Rows[i]["Rate"]);
                        }
                    }
                    if (dt.Columns.Contains("MRP"))
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[i]["MRP"].ToString()))
                        {
                            dataRow["MRP"] = Convert.ToDecimal(dt.Rows[i]["MRP"]);
                        }
                    }
                    if (dt.Columns.Contains("DiscRate"))
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[i]["DiscRate"].ToString()))
                        {
                            dataRow["DiscRate"] = Convert.ToDecimal(dt.Rows[i]["DiscRate"]);
                        }
                    }
                    if (dt.Columns.Contains("Disc"))
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[i]["Disc"].ToString()))
                        {
                            dataRow["Disc"] = Convert.ToDecimal(dt.Rows[i]["Disc"]);
                        }
                    }
                    if (dt.Columns.Contains("BaseUnitId"))
                    {
                        dataRow["UnitName"] = dt.Rows[i]["BaseUnitId"];
                    }
                    if (dt.Columns.Contains("MinRate"))
                    {
                        dataRow["MinRate"] = dt.Rows[i]["MinRate"];
                    }
                    if (dt.Columns.Contains("MaxRate"))
                    {
                        dataRow["MaxRate"] = dt.Rows[i]["MaxRate"];
                    }
                    if (dt.Columns.Contains("NLC"))
                    {
                        dataRow["NLC"] = dt.Rows[i]["NLC"];
                    }
                    dt1.Rows.Add(dataRow);
                }
            }

            return dt1;
        }

        /// <summary>
        /// Reshapes tax rows for the MstTaxesType table type. TaxClass and TaxRate go into
        /// TaxClassName and TaxRateName, and EntityId numbers the rows from 1. RNo and MstId stay
        /// DBNull.
        /// </summary>
        private DataTable GetMstTaxesTypeDataTable(DataTable dt)
        {
            DataTable dt1 = new DataTable();
            if (dt != null && dt.Rows.Count > 0)
            {
                DataColumn cnEntity = new DataColumn("EntityId", typeof(int));
                cnEntity.AutoIncrement = true;
                cnEntity.AutoIncrementSeed = 1;
                cnEntity.AutoIncrementStep = 1;
                dt1.Columns.Add(cnEntity);
                dt1.Columns.Add("Name", typeof(string));
                dt1.Columns.Add("RNo", typeof(int));
                dt1.Columns.Add("MstId", typeof(long));
                dt1.Columns.Add("TaxClassName", typeof(string));
                dt1.Columns.Add("EffectiveFrom", typeof(DateTime));
                dt1.Columns.Add("TaxRateName", typeof(string));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dataRow = dt1.NewRow();

                    if (dt.Columns.Contains("Name"))
                    {
                        dataRow["Name"] = dt.Rows[i]["Name"].ToString();
                    }
                    if (dt.Columns.Contains("TaxClass"))
                    {
                        dataRow["TaxClassName"] = dt.Rows[i]["TaxClass"].ToString();
                    }
                    if (dt.Columns.Contains("EffectiveFrom"))
                    {
                        dataRow["EffectiveFrom"] = dt.Rows[i]["EffectiveFrom"].ToString();
                    }
                    if (dt.Columns.Contains("TaxRate"))
                    {
                        dataRow["TaxRateName"] = dt.Rows[i]["TaxRate"];
                    }
                    dt1.Rows.Add(dataRow);
                }
            }

            return dt1;
        }

        /// <summary>
        /// Finds grid rows that repeat the same values in the columns marked DuplicateValidation
        /// plus Name. When no column is marked it returns true at once. On repeats it flags every
        /// row of each repeated group, refreshes the grid, and returns false with msg naming the
        /// compared columns.
        /// </summary>
        private bool BodyRowsDuplicateValidation(MstBFD bfd, out string msg)
        {
            msg = string.Empty;
            bool valid = false;
            List<string> cols = bfd.bodyColsList.Where(x => x.DuplicateValidation == true).Select(x => x.ColumnName).ToList();
            if (cols != null && cols.Count() > 0)
            {
                cols.Add("Name");
                DataTable h0dt = _dexph.GetBodyDataSource(bfd);

                if (!h0dt.Columns.Contains("IsDuplicateRow"))
                {
                    h0dt.Columns.Add("IsDuplicateRow", typeof(bool));
                }

                // ToList forces the lazy Select so every flag is reset before the new ones are
                // set.
                h0dt.AsEnumerable().Select(x => { x["IsDuplicateRow"] = false; return x; }).ToList();

                DataTable dt1 = h0dt.DefaultView.ToTable();
                // A distinct projection over the compared columns. Fewer distinct rows than grid
                // rows means some combination repeats.
                DataTable dt2 = dt1.DefaultView.ToTable(true, cols.ToArray());
                if (dt1.Rows.Count == dt2.Rows.Count)
                {
                    valid = true;
                }
                else
                {
                    // Each distinct combination is matched back as text, narrowing column by
                    // column. With rows (N1,P1), (N1,P1), (N1,P2), the (N1,P1) group has two rows,
                    // so both are flagged and (N1,P2) is not.
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        List<DataRow> dataRows = h0dt.AsEnumerable().ToList();
                        for (int j = 0; j < dt2.Columns.Count; j++)
                        {
                            dataRows = dataRows.Where(x => x[dt2.Columns[j].ToString()].ToString().Equals(dt2.Rows[i][dt2.Columns[j]].ToString())).ToList();
                        }

                        if (dataRows.Count > 1)
                        {
                            for (int k = 0; k < dataRows.Count; k++)
                            {
                                var dic1 = h0dt.Rows.IndexOf(dataRows[k]);
                                h0dt.Rows[dic1]["IsDuplicateRow"] = true;
                            }
                        }
                    }

                    if (!valid)
                    {
                        _dexph.AssignMstDataTableGridControl(bfd, h0dt);
                        valid = false;
                        msg = "There are duplicate values of " + _pqh.list(cols);
                        return false;
                    }
                }
            }
            else
            { return true; }
            return valid;
        }

        /// <summary>
        /// Sends rate rows to USP_MstRatesImportProcedure with the MstRatesType table type. Returns
        /// true only when the call reports nothing. An empty grid returns false without a call.
        /// </summary>
        private bool MstRatesInsertion(DataTable dt, int mstTypeId)
        {
            if (dt.Rows.Count > 0)
            {
                DataTable dt1 = GetMstRatesTypeDataTable(dt);
                if (dt1.Rows.Count > 0)
                {
                    string importmst = new GetImportDataBaseResultHelper().MstRatesImportProcess(LoginUserSessionForDataLib._userId, (long)mstTypeId, 0, mstTypeId, dt1, 
                        "dbo.USP_MstRatesImportProcedure", "dbo.MstRatesType");
                    if (string.IsNullOrEmpty(importmst))
                    {
                        return true;
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Asks USP_MstRatesImportValidationProcedure which rate rows conflict with stored data.
        /// Grid rows equal to a returned row in Name, EffectiveFrom, PriceListId and BaseUnitId
        /// text are flagged and the rest cleared. The grid is refreshed and false returned. When
        /// nothing comes back, all flags are cleared and true is returned.
        /// </summary>
        private bool AdvMstRatesValidation(DataTable dt, int mstTypeId, MstBFD bfd)
        {
            if (dt.Rows.Count > 0)
            {
                DataTable dt1 = GetMstRatesTypeDataTable(dt);
                if (dt1.Rows.Count > 0)
                {
                    DataTable result = new GetImportDataBaseResultHelper().MstRatesImportValidationProcess(LoginUserSessionForDataLib._userId, (long)mstTypeId, 0, mstTypeId, dt1,
                        "dbo.USP_MstRatesImportValidationProcedure", "dbo.MstRatesType");
                    if (result != null && result.Rows.Count > 0)
                    {
                        if (!dt.Columns.Contains("IsDuplicateRow"))
                        {
                            dt.Columns.Add("IsDuplicateRow", typeof(bool));
                        }

                        // The result must hold Name, EffectiveFrom, PriceListId and BaseUnitId,
                        // and the grid must hold them too, or the indexer throws.
                        EnumerableRowCollection<DataRow> dupRows = dt.AsEnumerable().Where(drData =>
                            result.AsEnumerable().Where(x => x["Name"].ToString().Equals(drData["Name"].ToString()) &&
                                x["EffectiveFrom"].ToString().Equals(drData["EffectiveFrom"].ToString()) &&
                                x["PriceListId"].ToString().Equals(drData["PriceListId"].ToString()) &&
                                x["BaseUnitId"].ToString().Equals(drData["BaseUnitId"].ToString())).ToList().Count > 0);
                        if (dupRows != null)
                        {
                            var dupRowList = dupRows.ToList();
                            if (dupRowList != null && dupRowList.Count > 0)
                            {
                                for (int i = 0; i < dupRowList.Count; i++)
                                {
                                    dupRowList[i]["IsDuplicateRow"] = true;
                                }
                            }
                        }

                        // Rows not in the conflict set get their flag cleared. Earlier marks from
                        // this tab then disappear when the grid is reassigned.
                        EnumerableRowCollection<DataRow> uniqueRows = dt.AsEnumerable().Where(drData => !dupRows.Contains(drData));
                        if (uniqueRows != null)
                        {
                            var uniqueRowList = uniqueRows.ToList();
                            if (uniqueRowList != null && uniqueRowList.Count > 0)
                            {
                                for (int i = 0; i < uniqueRowList.Count; i++)
                                {
                                    uniqueRowList[i]["IsDuplicateRow"] = false;
                                }
                            }
                        }

                        _dexph.AssignMstDataTableGridControl(bfd, dt);
                        new MSGHelper().MessageBox(MessageType.Success, "Please check duplicate rows in Rates Tab.");
                        return false;
                    }
                    else
                    {
                        if (dt.Columns.Contains("IsDuplicateRow"))
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                dt.Rows[i]["IsDuplicateRow"] = false;
                            }
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Sends tax rows to MstTaxesImportProcess. Returns true only when the call reports
        /// nothing. An empty or null source reshapes to zero rows and returns false.
        /// </summary>
        private bool MstTaxesInsertion(DataTable dt, int mstTypeId)
        {
            DataTable dt1 = GetMstTaxesTypeDataTable(dt);
            if (dt1.Rows.Count > 0)
            {
                string importmst = new GetImportDataBaseResultHelper().MstTaxesImportProcess(LoginUserSessionForDataLib._userId, mstTypeId, 0, mstTypeId, dt1);
                if (string.IsNullOrEmpty(importmst))
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Asks USP_MstTaxesImportValidationProcedure, through the same validation call the rates
        /// use, which tax rows conflict with stored data. Matching grid rows on Name,
        /// EffectiveFrom, TaxClass and TaxRate are flagged and the rest cleared. It then shows a
        /// message and returns false.
        /// </summary>
        private bool MstTaxesInsertionValidation(DataTable dt, int mstTypeId, MstBFD bfd)
        {
            if (dt.Rows.Count > 0)
            {
                DataTable dt1 = GetMstTaxesTypeDataTable(dt);
                if (dt1.Rows.Count > 0)
                {
                    DataTable result = new GetImportDataBaseResultHelper().MstRatesImportValidationProcess(LoginUserSessionForDataLib._userId, (long)mstTypeId, 0, mstTypeId, dt1,
                        "dbo.USP_MstTaxesImportValidationProcedure", "dbo.MstTaxesType");
                    if (result != null && result.Rows.Count > 0)
                    {
                        if (!dt.Columns.Contains("IsDuplicateRow"))
                        {
                            dt.Columns.Add("IsDuplicateRow", typeof(bool));
                        }

                        EnumerableRowCollection<DataRow> dupRows = dt.AsEnumerable().Where(drData =>
                            result.AsEnumerable().Where(x => x["Name"].ToString().Equals(drData["Name"].ToString()) &&
                                x["EffectiveFrom"].ToString().Equals(drData["EffectiveFrom"].ToString())
                                && x["TaxClass"].ToString().Equals(drData["TaxClass"].ToString())
                                && x["TaxRate"].ToString().Equals(drData["TaxRate"].ToString())).ToList().Count > 0);
                        if (dupRows != null)
                        {
                            var dupRowList = dupRows.ToList();
                            if (dupRowList != null && dupRowList.Count > 0)
                            {
                                for (int i = 0; i < dupRowList.Count; i++)
                                {
                                    dupRowList[i]["IsDuplicateRow"] = true;
                                }
                            }
                        }

                        EnumerableRowCollection<DataRow> uniqueRows = dt.AsEnumerable().Where(drData => !dupRows.Contains(drData));
                        if (uniqueRows != null)
                        {
                            var uniqueRowList = uniqueRows.ToList();
                            if (uniqueRowList != null && uniqueRowList.Count > 0)
                            {
                                for (int i = 0; i < uniqueRowList.Count; i++)
                                {
                                    uniqueRowList[i]["IsDuplicateRow"] = false;
                                }
                            }
                        }
                        new MSGHelper().MessageBox(MessageType.Success, "Please check duplicate rows in Taxes Tab.");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The plain import. Each "A" row inserts into Mst when its Name and TypeId are new, or
        /// otherwise updates ParentId, Code and Description. Then each "B" and "H" tab adds
        /// statements per distinct name. The text is cut into batches and run in order. Returns
        /// true only when every batch returns an empty result. With no rows at all nothing runs and
        /// false is returned without a message.
        /// </summary>
        public bool ImportSaveProcess(FBaseMaster baseMst, int groupId, FMstFeaturesData configData, int mstTypeId)
        {
            PrepareQueryHelper _pqh2;
            _pqh2 = new PrepareQueryHelper();
            if (configData.BfdList.Count > 0)
            {
                List<string> queryMstList = new List<string>();
                StringBuilder queryMst = new StringBuilder();

                //HeaderQuery
                List<MstBFD> bfdListt = configData.BfdList.Where(x => x.address.Equals(FTabs.A.ToString())).ToList();
                if (bfdListt != null && bfdListt.Count > 0)
                {
                    if (bfdListt[0].address.Equals(FTabs.A.ToString()))
                    {
                        DataTable h0dt = _dexph.GetBodyDataSource(bfdListt[0]);
                        if (h0dt != null && h0dt.Rows.Count > 0)
                        {
                            // New masters take consecutive ids from one starting value. If
                            // GetMasterId gives 500, rows 0, 1 and 2 use 500, 501 and 502, but
                            // only when they reach the insert branch.
                            long mstid = new MstListHelper().GetMasterId();
                            DateTime now = DateTime.Now;
                            string dates = now.ToString("yyyy-MM-dd");
                            string times = string.Format("{0:HH:mm:ss}", now);
                            int roleId = mstTypeId;
                            if (roleId < 1100)
                            {
                                roleId = (int)MstRoleId.AllAccounts;
                            }

                            for (int i = 0; i < h0dt.Rows.Count; i++)
                            {
                                // A batch is closed before adding the next row once twice its
                                // length exceeds 300000, that is beyond 150000 characters. So a
                                // single row can push a batch over the limit.
                                if (queryMst.ToString().Length * 2 > 300000)
                                {
                                    queryMstList.Add(queryMst.ToString());
                                    queryMst = new StringBuilder();
                                }

                                long parentTd = 0;
                                // The ParentId column must exist. Text that isn't a whole number
                                // becomes 0.
                                long.TryParse(h0dt.Rows[i][FMstCols.ParentId.ToString()].ToString(), out parentTd);

                                var dict = new Dictionary<string, object>();
                                long mstidInt = mstid + i;
                                string mstName = h0dt.Rows[i][FMstCols.Name.ToString()].ToString();
                                string mstCode = h0dt.Rows[i][FMstCols.Code.ToString()].ToString();
                                string mstDesc = h0dt.Rows[i][FMstCols.Description.ToString()].ToString();
                                string mstNameSql = mstName.Replace("'", "''");
                                dict.Add("MstId", mstidInt);
                                dict.Add("TypeId", mstTypeId);
                                dict.Add("ParentId", parentTd);
                                dict.Add("GroupId", groupId);
                                dict.Add("Name", _pqh2.GetStringValueForPostingNew(mstName));
                                dict.Add("Code", _pqh2.GetStringValueForPostingNew(mstCode));
                                dict.Add("Description", _pqh2.GetStringValueForPostingNew(mstDesc));
                                dict.Add("UserId", LoginUserSessionForDataLib._userId);
                                dict.Add("RoleId", roleId);
                                dict.Add("CreatedDate", _pqh2.GetStringValueForPostingNew(dates));
                                dict.Add("CreatedTime", _pqh2.GetStringValueForPostingNew(times));

                                // Existence is tested by Name and TypeId, the same key the later
                                // body and header statements use to find the master.
                                string ifExistsQuery = " if not exists(Select MstId from dbo.Mst where Name = '" + mstNameSql + "' and TypeId = " + mstTypeId.ToString() + ") ";
                                string qi = _pqh2.PrepareInsertQuery(FMstTables.Mst.ToString(), dict);

                                string elseExistsQuery = " else ";
                                var dictForUpdateMst = new Dictionary<string, object>();
                                dictForUpdateMst.Add("ParentId", parentTd);
                                dictForUpdateMst.Add("Code", _pqh2.GetStringValueForPostingNew(h0dt.Rows[i][FMstCols.Code.ToString()].ToString()));
                                dictForUpdateMst.Add("Description", _pqh2.GetStringValueForPostingNew(h0dt.Rows[i][FMstCols.Description.ToString()].ToString()));
                                string updateQuery = _pqh2.PrepareUpdateQuery(FMstTables.Mst.ToString(), dictForUpdateMst, " Where " +
                                    " MstId = (Select MstId from dbo.Mst where Name = '" + mstNameSql + "' and TypeId = " + mstTypeId.ToString() + ")");

                                // UpdatedMst is refreshed only in the else branch, so only masters
                                // that already existed get an UpdatedMst row.
                                string UpdateEditedMstQuery = " delete from dbo." + FMstTables.UpdatedMst.ToString() + " where MstId = " +
                                     "(Select MstId from dbo.Mst where Name = '" + mstNameSql + "' and TypeId = " + mstTypeId.ToString() + ") Insert into dbo." + FMstTables.UpdatedMst.ToString() + " Values((Select MstId from dbo.Mst where Name = '" + mstNameSql + "' and TypeId = " + mstTypeId.ToString() + ")) ";
                                queryMst.AppendLine(ifExistsQuery +
                                    Environment.NewLine + qi +
                                    Environment.NewLine + elseExistsQuery +
                                    Environment.NewLine + " Begin " +
                                    updateQuery + Environment.NewLine
                                    + UpdateEditedMstQuery + " End "
                                    );
                            }
                        }
                    }
                }

                // The "A" text is closed into its own batch before any body text. It runs first,
                // so the Name lookups in later batches can find the new masters.
                if (!string.IsNullOrEmpty(queryMst.ToString().Trim()))
                {
                    queryMstList.Add(queryMst.ToString().Trim());
                    queryMst = new StringBuilder();
                }

                LandevelMstImportQueryHelper impHelper;
                impHelper = new LandevelMstImportQueryHelper();
                //BodyQuery
                for (int i = 0; i < configData.BfdList.Count; i++)
                {
                    if (configData.BfdList[i].address.StartsWith("B"))
                    {
                        DataTable bodydt = _dexph.GetBodyDataSource(configData.BfdList[i]);
                        if (bodydt != null && bodydt.Rows.Count > 0)
                        {
                            // Rows are grouped by distinct Name, so each master's body rows share
                            // one MstId subquery and one set of audit rows.
                            List<string> mstNamesList = bodydt.AsEnumerable().Select(x => x["Name"].ToString()).Distinct().ToList();
                            if (mstNamesList != null && mstNamesList.Count > 0)
                            {
                                for (int h = 0; h < mstNamesList.Count; h++)
                                {
                                    if (queryMst.ToString().Length * 2 > 300000)
                                    {
                                        queryMstList.Add(queryMst.ToString().Trim());
                                        queryMst = new StringBuilder();
                                    }

                                    List<DataRow> bodydt2 = bodydt.AsEnumerable().Where(x => x["Name"].ToString().Equals(mstNamesList[h])).ToList();
                                    if (bodydt2 != null && bodydt2.Count > 0)
                                    {
                                        string mstId = "(Select MstId from dbo.Mst where Name = '" + mstNamesList[h].Replace("'", "''") + "' and TypeId = " + mstTypeId.ToString() + ")";

                                        queryMst.AppendLine(impHelper.BodyQueryPreparation(mstId, configData.BfdList[i], bodydt2, false));
                                    }
                                }
                            }
                        }
                        // Each tab's text ends its own batch, so no batch mixes two tabs.
                        if (!string.IsNullOrEmpty(queryMst.ToString().Trim()))
                        {
                            queryMstList.Add(queryMst.ToString().Trim());
                            queryMst = new StringBuilder();
                        }
                    }
                    else if (configData.BfdList[i].address.StartsWith("H"))
                    {
                        DataTable h0dt = _dexph.GetBodyDataSource(configData.BfdList[i]);
                        if (h0dt != null && h0dt.Rows.Count > 0)
                        {
                            List<string> mstNamesList = h0dt.AsEnumerable().Select(x => x["Name"].ToString()).Distinct().ToList();
                            if (mstNamesList != null && mstNamesList.Count > 0)
                            {
                                for (int h = 0; h < mstNamesList.Count; h++)
                                {
                                    if (queryMst.ToString().Length * 2 > 300000)
                                    {
                                        queryMstList.Add(queryMst.ToString());
                                        queryMst = new StringBuilder();
                                    }

                                    List<DataRow> dataRowlist = h0dt.AsEnumerable().Where(x => x["Name"].ToString().Equals(mstNamesList[h])).ToList();
                                    if (dataRowlist != null && dataRowlist.Count > 0)
                                    {
                                        string mstId = "(Select MstId from dbo.Mst where Name = '" + mstNamesList[h].Replace("'", "''") + "' and TypeId = " + mstTypeId.ToString() + ")";

                                        // Only the first row per name is used for the header.
                                        // Further rows with the same Name in an "H" tab are
                                        // ignored.
                                        queryMst.AppendLine(impHelper.PrepareHeaderQuery(mstId, dataRowlist[0], configData.BfdList[i], mstTypeId, false));
                                    }
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(queryMst.ToString().Trim()))
                        {
                            queryMstList.Add(queryMst.ToString().Trim());
                            queryMst = new StringBuilder();
                        }
                    }

                }

                MstImportFailTestCasesLogProcess("Query Prepared Successfully.");

                if (!string.IsNullOrEmpty(queryMst.ToString().Trim()))
                {
                    queryMstList.Add(queryMst.ToString().Trim());
                    queryMst = new StringBuilder();
                }

                bool failed = false;
                string failMessage = string.Empty;
                for (int i = 0; i < queryMstList.Count; i++)
                {
                    // A batch counts as succeeded only when the result is an empty string. Null or
                    // any text is a failure. Later batches still run, and only the first failure's
                    // text is kept for display.
                    string finalresult = new GetDataBaseResultHelper().ExecuteQueryFromDB(queryMstList[i]);
                    if (finalresult != null && string.IsNullOrEmpty(finalresult))
                    {
                        MstImportFailTestCasesLogProcess("Executed in DataBase. Result :" + finalresult.Trim() == string.Empty ? finalresult : "Masters Imported Successfully.");

                    }
                    else
                    {
                        if (!failed)
                        {
                            failMessage = finalresult;
                        }
                        failed = true;
                        MstImportFailTestCasesLogProcess("Executed in DataBase. Result : Failed");

                    }

                    // The outcome is reported only after the last batch. The success message is
                    // shown only when every batch returned an empty result.
                    if (i + 1 == queryMstList.Count)
                    {
                        if (!failed)
                        {
                            if (groupId == 0)
                            {
                                new MSGHelper().MessageBox(MessageType.Success, "Masters Imported Successfully.");
                            }
                            else if (groupId == 1)
                            {
                                new MSGHelper().MessageBox(MessageType.Success, "Groups Imported Successfully.");
                            }
                            return true;
                        }
                        else
                        {
                            // The kept text is shown in a plain WPF message box. false is returned
                            // after the loop.
                            MessageBox.Show(failMessage);
                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Appends a timestamped line to a log file in the application's base folder, named
        /// FIMstImport plus the short date. The short date format depends on culture. Every
        /// exception, including an invalid path, is swallowed so logging never stops the import.
        /// </summary>
        private void MstImportFailTestCasesLogProcess(string text)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + @"FIMstImport" + DateTime.Now.ToShortDateString() + ".txt";
                if (!File.Exists(path))
                {
                    // File.Create returns an open stream, which is disposed at once so the
                    // StreamWriter below can open the file.
                    File.Create(path).Dispose();
                }

                if (File.Exists(path))
                {
                    StreamWriter writer = new StreamWriter(path, true);
                    writer.WriteLine(DateTime.Now.ToString());
                    writer.WriteLine("Text : " + text);
                    writer.Flush();
                    writer.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Looks up an id in the local list by exact name and type first, and takes the first
        /// match. Only when nothing is found does it ask GetMstListHelper, returning that result's
        /// Id.
        /// </summary>
        private long GetMstIdByLocalList(List<LocalImportMstData> list, string name, int typeId)
        {
            var data = list.Where(x => x.name.Equals(name) && x.typeId.Equals(typeId)).ToList();
            if (data != null && data.Count > 0)
            {
                return data[0].id;
            }
            else
            {
                return new GetMstListHelper().GetMstIdByName(name, typeId).Id;
            }
        }

        #region Methods

        /// <summary>
        /// Switches the master window into import mode: it hides Master, Save, Update and
        /// Configuration. groupId 0 shows the masters import button and hides the groups one, and 1
        /// does the reverse. Any other value leaves both import buttons as they were.
        /// </summary>
        public void MstWindowVisibilityProcessInImport(int groupId)
        {
            MainPanel mainWindow;
            WindowClosingHelper window;
            window = new WindowClosingHelper();
            mainWindow = window.GetMainWindow();

            if (mainWindow != null && mainWindow.LayoutRoot.Children.Count > 0)
            {
                FIMasterWindow f = mainWindow.LayoutRoot.Children[0] as FIMasterWindow;

                if (f != null)
                {
                    f.btnMaster.Visibility = Visibility.Hidden;
                    f.btnSave.Visibility = Visibility.Hidden;
                    f.btnUpdate.Visibility = Visibility.Hidden;
                    f.btnConfiguration.Visibility = Visibility.Hidden;
                    if (groupId == 0)
                    {
                        f.btnImportSave.Visibility = Visibility.Visible;
                        f.btnImportGroupsSave.Visibility = Visibility.Hidden;
                    }
                    else if (groupId == 1)
                    {
                        f.btnImportSave.Visibility = Visibility.Hidden;
                        f.btnImportGroupsSave.Visibility = Visibility.Visible;
                    }

                }
            }
        }
        #endregion
    }
}
