/*
 * Builds the SQL text that saves an edited master record, and builds an XML log of what changed
 * alongside it. MstTableUpdateQuery covers the main Mst row and refreshes its EditedMst copy.
 * FPrepareUpdateQuery chains the header tables, then the grid bodies, then one edit-history
 * insert. Every step that finds a changed value both adds it to the SQL and appends an element
 * under the shared editHistoryXEle root. That root is why the history insert must be built last:
 * it serialises whatever the earlier steps recorded.
 */
using CalroVio;
using CalroVio.Enums;

using TellaDex.Helpers;

using ZenviRex.Enums;
using ZenviRex.MastersData;

using CalveRel.Constants;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;

namespace ZenviRex.Helpers
{
    public struct LandevelMstUpdateQueryHelper
    {
        MstEditProcessHelper _mvh;
        /// <summary>
        /// Shared root of the change log; each query builder creates it as "Mst" when null and
        /// appends child elements to it. It is never cleared here, so repeated calls on the same
        /// instance keep adding to the same log.
        /// </summary>
        public XElement editHistoryXEle;
        GetMstValuesOfDict _gvd;
        PrepareQueryHelper _pqh;
        FIMstDevExpHelper _dexph;


        /// <summary>
        /// Updates only the Name, Code, Description and ParentId columns whose current value
        /// differs from the edit-start value. It then always rewrites the EditedMst row with the
        /// current values, whether or not anything changed.
        /// </summary>
        public string MstTableUpdateQuery(long mstId, FMstDynamicData headerData, int masterTypeId)
        {
            StringBuilder query = new StringBuilder();
            string name = string.Empty;
            string code = string.Empty;
            string desc = string.Empty;
            // These locals keep their empty or zero defaults when a field is missing or null.
            // Those defaults are what the EditedMst insert receives.
            long parentId = 0;

            var nameData = headerData.GetValue(FMstCols.Name.ToString());
            var codeData = headerData.GetValue(FMstCols.Code.ToString());
            var descData = headerData.GetValue(FMstCols.Description.ToString());
            var parentIdData = headerData.GetValue(FMstCols.ParentId.ToString());

            if (editHistoryXEle == null)
            {
                // Created here as well as in FPrepareUpdateQuery because this method can be called
                // on its own.
                editHistoryXEle = new XElement("Mst");
            }

            XElement generalEleName = new XElement("GeneralPropertiesData",
                new XAttribute("TableName", FMstTables.Mst.ToString()));

            Dictionary<string, object> mstKeyValuesDict = new Dictionary<string, object>();


            if (nameData != null && nameData.TValue != null)
            {
                // Only spaces are trimmed, and only from the name. The trimmed text is written
                // back into nameData, so the change check that follows and the stored value both
                // use the trimmed form.
                nameData.TValue = TrimText(nameData.TValue.ToString(), " ");
                name = nameData.TValue.ToString();
                if (nameData.TValue != nameData.TEditValue)
                {
                    object nameVal = _gvd.GetValueForPosting(nameData.DataType, nameData.TValue);
                    mstKeyValuesDict.Add("Name", nameVal);
                    // Header fields logged here have no caption and use the fixed address "H0". A
                    // null result means the two values look the same as strings, and then nothing
                    // is logged.
                    var editdUpdate = GetUpdateColsXEleNew("Name", "", "String", "Name", nameData.TEditValue, nameData.TValue, "H0");
                    if (editdUpdate != null)
                    {
                        generalEleName.Add(editdUpdate);
                    }
                }
            }

            if (codeData != null && codeData.TValue != null)
            {
                code = codeData.TValue.ToString();
                if (codeData.TValue != codeData.TEditValue)
                {
                    object codeVal = _gvd.GetValueForPosting(codeData.DataType, codeData.TValue);
                    mstKeyValuesDict.Add("Code", codeVal);
                    var editdUpdate = GetUpdateColsXEleNew("Code", "", "String", "Code", codeData.TEditValue, codeData.TValue, "H0");
                    if (editdUpdate != null)
                    {
                        generalEleName.Add(editdUpdate);
                    }
                }
            }

            if (descData != null && descData.TValue != null)
            {
                desc = descData.TValue.ToString();
                if (descData.TValue != descData.TEditValue)
                {
                    object descVal = _gvd.GetValueForPosting(descData.DataType, descData.TValue);
                    mstKeyValuesDict.Add("Description", descVal);
                    var editdUpdate = GetUpdateColsXEleNew("Description", "", "String", "Description", descData.TEditValue, descData.TValue, "H0");
                    if (editdUpdate != null)
                    {
                        generalEleName.Add(editdUpdate);
                    }
                }
            }

            if (parentIdData != null && parentIdData.TValue != null)
            {
                // The stored ParentId comes from the Id of the selected master item, not from the
                // field's raw value.
                parentId = headerData.GetCMDTValue(FMstCols.ParentId.ToString()).Id;
                if (parentIdData.TValue != parentIdData.TEditValue)
                {
                    object parentVal = _gvd.GetValueForPosting(parentIdData.DataType, parentIdData.TValue);
                    mstKeyValuesDict.Add("ParentId", parentVal);
                    var editdUpdate = GetUpdateColsXEleNew("ParentId", "", "String", "ParentId", parentIdData.TEditValue, parentIdData.TValue, "H0");
                    if (editdUpdate != null)
                    {
                        generalEleName.Add(editdUpdate);
                    }
                }
            }

            // A GeneralPropertiesData element goes into the log only when at least one field
            // changed.
            if (editHistoryXEle != null && generalEleName.HasElements)
            {
                editHistoryXEle.Add(generalEleName);
            }


            // Runs the update first, then the EditedMst refresh, so the refresh always follows the
            // change to Mst.
            query.AppendLine(_pqh.PrepareUpdateQuery(FMstTables.Mst.ToString(), mstKeyValuesDict, " Where MstId = " + mstId.ToString()));

            query.AppendLine(PrepareEditedMstTableQueryPreparation(mstId, masterTypeId, name, code, desc, parentId, 0, 0));

            return query.ToString();
        }

        /// <summary>
        /// Removes leading and trailing characters that appear in trimChars. For example, "  ab "
        /// with " " gives start 2, end 3 and length 2, so the result is "ab". For "   ", start
        /// reaches 3 and end reaches -1, so the length is not positive and the result is an empty
        /// string, as it is for an empty input.
        /// </summary>
        private string TrimText(string text, string trimChars)
        {
            int start = 0;
            while (start < text.Length && trimChars.Contains(text[start]))
            {
                start++;
            }

            int end = text.Length - 1;
            while (end >= 0 && trimChars.Contains(text[end]))
            {
                end--;
            }

            int totalLength = end - start + 1;

            if (totalLength <= 0)
            {
                return string.Empty;
            }

            return text.Substring(start, totalLength);
        }

        /// <summary>
        /// Replaces any existing EditedMst row for the record: it deletes by MstId and then inserts
        /// a full row. Inactive and GroupId take whatever the caller passes; MstTableUpdateQuery
        /// passes 0 for both.
        /// </summary>
        public string PrepareEditedMstTableQueryPreparation(long mstId, int typeId, string name, string code, string desc,
            long parentId, int inactive, int groupId)
        {
            StringBuilder query = new StringBuilder();
            Dictionary<string, object> dict = new Dictionary<string, object>();

            dict.Add("MstId", mstId);
            dict.Add("Name", _pqh.GetStringValueForPostingNew(name));
            dict.Add("TypeId", typeId);
            dict.Add("ParentId", parentId);
            dict.Add("Code", _pqh.GetStringValueForPostingNew(code));
            dict.Add("Description", _pqh.GetStringValueForPostingNew(desc));
            dict.Add("Inactive", inactive);
            dict.Add("GroupId", groupId);

            query.AppendLine("delete from dbo." + FMstTables.EditedMst.ToString() + " where MstId = " + mstId.ToString() + "");

            query.AppendLine(_pqh.PrepareInsertQuery(FMstTables.EditedMst.ToString(), dict));

            return query.ToString();
        }

        /// <summary>
        /// Returns null after showing the exception text in a message box, so a null result means
        /// the save script could not be built. Header statements come first, then body statements,
        /// then the history insert; the history insert also runs when nothing changed, logging an
        /// empty "Mst" root.
        /// </summary>
        public string FPrepareUpdateQuery(FMstFeaturesData configData, long mstId, int typeId)
        {
            StringBuilder query = new StringBuilder();
            try
            {
                if (editHistoryXEle == null)
                {
                    editHistoryXEle = new XElement("Mst");
                }
                query.Append(HeaderQueryPreparation(configData, mstId, typeId));
                query.Append(BodyQueryPreparation(configData, mstId));
                query.Append(EditHistoryQueryPreparation(mstId, editHistoryXEle));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }

            return query.ToString();
        }

        /// <summary>
        /// Emits one statement block for each table that _mvh finds among the header columns.
        /// </summary>
        public string HeaderQueryPreparation(FMstFeaturesData configData, long mstId, int typeId)
        {
            StringBuilder headerTablesQuery = new StringBuilder();
            List<string> headerTableNamesList = _mvh.GetTablesList(configData.HeaderColsList);
            if (headerTableNamesList != null && headerTableNamesList.Count > 0)
            {
                for (int i = 0; i < headerTableNamesList.Count; i++)
                {
                    headerTablesQuery.AppendLine(HeaderQueryPreparation(configData, headerTableNamesList[i], mstId, typeId));
                }
            }
            return headerTablesQuery.ToString();
        }

        /// <summary>
        /// Builds an "if exists ... update ... else insert" block for one header table, using only
        /// the columns whose value changed.
        /// </summary>
        private string HeaderQueryPreparation(FMstFeaturesData configData, string tableName, long mstId, int typeId)
        {
            var tableCols = configData.HeaderColsList.Where(x => x.TableName.Equals(tableName)).ToList();
            Dictionary<string, object> mstSubKeyValuesDict = new Dictionary<string, object>();

            // The UniqueMstCode table is skipped completely when its first column has no value. In
            // that case there is no SQL and no log entry for it.
            if (tableCols != null && tableCols.Count > 0)
            {
                if (tableCols[0].TableName == FMstTables.UniqueMstCode.ToString())
                {
                    var codeData = configData._headerData.GetValue(tableCols[0].ColumnName);
                    if (codeData == null || codeData.TValue == null || string.IsNullOrEmpty(codeData.TValue.ToString()))
                    {
                        return string.Empty;
                    }
                }

                var document = new XElement("HeaderData", new XAttribute("TableName", tableName));

                for (int i = 0; i < tableCols.Count; i++)
                {
                    if (!string.IsNullOrEmpty(tableCols[i].TableName) && !string.IsNullOrEmpty(tableCols[i].TableColumnName))
                    {
                        var colValue = configData._headerData.GetValue(tableCols[i].ColumnName);
                        if (colValue != null && colValue.TValue != null && colValue.TValue != colValue.TEditValue)
                        {
                            object val = _gvd.GetValueForPosting(colValue.DataType, colValue.TValue);
                            // When two header columns map to the same table column, the first
                            // changed one supplies the SQL value. Each of them still gets its own
                            // log element.
                            if (!mstSubKeyValuesDict.ContainsKey(tableCols[i].TableColumnName))
                            {
                                mstSubKeyValuesDict.Add(tableCols[i].TableColumnName, val);
                            }

                            var editXEle = GetUpdateColsXEleNew(tableCols[i], colValue.TEditValue, colValue.TValue);
                            if (editXEle != null)
                            {
                                document.Add(editXEle);
                            }
                        }
                    }
                }

                if (editHistoryXEle == null)
                {
                    editHistoryXEle = new XElement("Mst");
                }

                if (document.HasElements)
                {
                    editHistoryXEle.Add(document);
                }
            }

            StringBuilder query = new StringBuilder();
            string whereCondition = " Where MstId = " + mstId.ToString();
            // For table X and mstId 5, this produces " if exists(select MstId from dbo.X Where
            // MstId = 5 )".
            string isExistsWhereCondition = " if exists(select MstId from dbo." + tableName + whereCondition + " )";
            string updateQuery = _pqh.PrepareUpdateQuery(tableName, mstSubKeyValuesDict, whereCondition);
            // When no update text comes back for the table, nothing is emitted for it, not even
            // the insert branch.
            if (!string.IsNullOrEmpty(updateQuery))
            {
                // The insert branch holds the changed columns plus MstId. For UniqueMstCode it
                // also adds TypeId and RoleId, both taken from typeId, unless the columns already
                // supplied them.
                Dictionary<string, object> insertDict = new Dictionary<string, object>(mstSubKeyValuesDict);

                if (tableName.Equals(FMstTables.UniqueMstCode.ToString()))
                {
                    if (!insertDict.ContainsKey("TypeId"))
                    {
                        insertDict.Add("TypeId", typeId);
                    }
                    if (!insertDict.ContainsKey("RoleId"))
                    {
                        insertDict.Add("RoleId", typeId);
                    }
                }

                insertDict.Add("MstId", mstId);
                query.Append(isExistsWhereCondition + Environment.NewLine + updateQuery + Environment.NewLine + " else " + Environment.NewLine);
                query.Append(_pqh.PrepareInsertQuery(tableName, insertDict));
            }

            return query.ToString();
        }

        /// <summary>
        /// Takes the column name, caption, data type, table column and address for the log from the
        /// column's configuration.
        /// </summary>
        private XElement GetUpdateColsXEleNew(FMstColumnPropertiesData colData, object oldValue, object newValue)
        {
            return GetUpdateColsXEleNew(colData.ColumnName, colData.Caption, colData.DataType, colData.TableColumnName,
                oldValue, newValue, colData.Address);
        }

        /// <summary>
        /// Returns a "Columns" change element, or null when the old and new values give the same
        /// string. Master-item values are compared and logged by their Id. Other values are passed
        /// through _pqh's quote replacement, and null becomes an empty string. So a change from
        /// null to an empty string counts as no change.
        /// </summary>
        private XElement GetUpdateColsXEleNew(string colName, string caption, string dataType, string tableColName,
           object oldValue, object newValue, string address)
        {
            string oldVal = string.Empty;

            if (oldValue != null)
            {
                if (oldValue is CommonMstData)
                {
                    oldVal = (oldValue as CommonMstData).Id.ToString();
                }
                else
                {
                    oldVal = _pqh.ReplaceSingleQuoteToDoubleQuoteInAString(oldValue.ToString());
                }
            }

            string newVal = string.Empty;

            if (newValue != null)
            {
                if (newValue is CommonMstData)
                {
                    newVal = (newValue as CommonMstData).Id.ToString();
                }
                else
                {
                    newVal = _pqh.ReplaceSingleQuoteToDoubleQuoteInAString(newValue.ToString());
                }
            }

            if (oldVal != newVal)
            {
                var record = new XElement("Columns",
                    new XAttribute("ColumnName", colName),
                    new XAttribute("Address", address),
                    new XAttribute("Caption", caption),
                    new XAttribute("DataType", dataType),
                    new XAttribute("TableColumnName", tableColName),
                    new XAttribute("OldValue", oldVal),
                    new XAttribute("NewValue", newVal));

                return record;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds body statements for each grid definition in configData.BfdList, in list order.
        /// </summary>
        public string BodyQueryPreparation(FMstFeaturesData configData, long mstId)
        {
            StringBuilder q = new StringBuilder();
            foreach (var bfd in configData.BfdList)
            {
                q.AppendLine(DevExpressGridBodyQueryPreparation(bfd, mstId));
            }
            return q.ToString();
        }

        /// <summary>
        /// For each table fed by the grid, the deletes for removed rows come first, and then each
        /// row is examined again. Unchanged rows are skipped. Rows with a positive RNo are updated;
        /// rows without one are inserted with a new RNo.
        /// </summary>
        private string DevExpressGridBodyQueryPreparation(MstBFD bfd, long mstId)
        {
            StringBuilder q = new StringBuilder();
            List<string> tablesList = _mvh.GetTablesList(bfd.bodyColsList);
            if (tablesList != null)
            {
                for (int i = 0; i < tablesList.Count(); i++)
                {
                    q.AppendLine(DeleteQueryPreparationForDeleteRows(tablesList[i], bfd, mstId));

                    // rno restarts at 0 for each table. The number returned for one new row is
                    // passed back when the next new row asks for its number.
                    int rno = 0;
                    int rcnt = _dexph.GetRowsCountOfBody(bfd);
                    if (rcnt > 0)
                    {
                        for (int k = 0; k < rcnt; k++)
                        {
                            var dr = _dexph.GetRowDataByIndex(bfd, k);
                            if (dr != null)
                            {
                                if (dr.RowState != DataRowState.Unchanged)
                                {
                                    int currRno = _dexph.GetIntColValue(dr, FCols.RNo.ToString());
                                    if (currRno > 0)
                                    {
                                        q.AppendLine(RowWisePrepareUpdateQuery(mstId, bfd.bodyColsList, currRno, dr, tablesList[i]));
                                    }
                                    else
                                    {
                                        var maxRno = _dexph.GetMaxRNoForDevExpBody(bfd, rno);
                                        rno = maxRno;
                                        q.AppendLine(PrepareInsertQueryForNewRow(mstId, bfd.bodyColsList, maxRno, dr, tablesList[i]));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return q.ToString();
        }

        /// <summary>
        /// Updates one grid row by MstId and RNo, except that UserBranches rows are keyed by
        /// UserId. The column values must map to distinct TableColumnName values, because
        /// Dictionary.Add throws on a repeated key.
        /// </summary>
        private string RowWisePrepareUpdateQuery(long mstId, List<FMstColumnPropertiesData> colsList, int rno, DataRow dr, string tableName)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            var cols = colsList.Where(x => x.TableName.Equals(tableName)).ToList();

            if (cols.Count > 0)
            {
                var document = new XElement("BodyData", new XAttribute("TableName", tableName),
                    new XAttribute("RNo", rno), new XAttribute("Type", "Update"), new XAttribute("TabName", cols[0].Address));

                for (int i = 0; i < cols.Count; i++)
                {
                    if (!string.IsNullOrEmpty(cols[i].TableName) && !string.IsNullOrEmpty(cols[i].TableColumnName))
                    {
                        var val = _dexph.GetColValue(dr, cols[i].ColumnName);
                        string dataType = _dexph.GetDataTypeOfColumn(cols[i].ColumnName, colsList);
                        if (val != null)
                        {
                            object value = _gvd.GetValueForPosting(dataType, val);
                            dict.Add(cols[i].TableColumnName, value);

                            object oldValue = null;
                            // Reading the Original version throws when the row has none, for
                            // example an added row. oldValue then stays null and is logged as
                            // empty.
                            try
                            {
                                oldValue = dr[cols[i].ColumnName, DataRowVersion.Original];
                            }
                            catch { }

                            var editXEle = GetUpdateColsXEleNew(cols[i], oldValue, val);
                            if (editXEle != null)
                            {
                                document.Add(editXEle);
                            }
                        }
                    }
                }

                if (editHistoryXEle == null)
                {
                    editHistoryXEle = new XElement("Mst");
                }

                if (document.HasElements)
                {
                    editHistoryXEle.Add(document);
                }
            }

            if (tableName == FMstTables.UserBranches.ToString())
            {
                return _pqh.PrepareUpdateQuery(tableName, dict, " Where UserId =" + mstId.ToString() + " And RNo =" + rno.ToString());
            }
            else
            {
                return _pqh.PrepareUpdateQuery(tableName, dict, " Where MstId =" + mstId.ToString() + " And RNo =" + rno.ToString());
            }
        }

        /// <summary>
        /// Inserts a new grid row with its key column (UserId for UserBranches, otherwise MstId)
        /// and the given RNo, plus every non-null column value. If a table column name repeats, the
        /// first value wins.
        /// </summary>
        private string PrepareInsertQueryForNewRow(long mstId, List<FMstColumnPropertiesData> colsList, int rno, DataRow dr, string tableName)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            var cols = colsList.Where(x => x.TableName.Equals(tableName)).ToList();

            if (cols.Count > 0)
            {
                if (tableName == FMstTables.UserBranches.ToString())
                {
                    dict.Add("UserId", mstId);
                }
                else
                {
                    dict.Add("MstId", mstId);
                }
                dict.Add("RNo", rno);

                var document = new XElement("BodyData", new XAttribute("TableName", tableName),
                    new XAttribute("RNo", rno), new XAttribute("Type", "Insert"), new XAttribute("TabName", cols[0].Address));

                for (int i = 0; i < cols.Count; i++)
                {
                    if (!string.IsNullOrEmpty(cols[i].TableName) && !string.IsNullOrEmpty(cols[i].TableColumnName))
                    {
                        var val = _dexph.GetColValue(dr, cols[i].ColumnName);
                        string dataType = _dexph.GetDataTypeOfColumn(cols[i].ColumnName, colsList);
                        if (val != null)
                        {
                            object value = _gvd.GetValueForPosting(dataType, val);
                            if (!dict.ContainsKey(cols[i].TableColumnName))
                            {
                                dict.Add(cols[i].TableColumnName, value);
                            }

                            // Passing an empty old value means any non-empty new value is logged
                            // as an insert.
                            var editData = GetUpdateColsXEleNew(cols[i], string.Empty, val);
                            if (editData != null)
                            {
                                document.Add(editData);
                            }
                        }
                    }
                }

                if (editHistoryXEle == null)
                {
                    editHistoryXEle = new XElement("Mst");
                }

                if (document.HasElements)
                {
                    editHistoryXEle.Add(document);
                }
            }

            return _pqh.PrepareInsertQuery(tableName, dict);
        }

        /// <summary>
        /// Emits one DELETE for each row the grid reports as deleted. It also logs a "Delete"
        /// element that records the row's column values as NewValue with an empty OldValue.
        /// </summary>
        private string DeleteQueryPreparationForDeleteRows(string tableName, MstBFD bfd, long mstId)
        {
            StringBuilder q = new StringBuilder();

            try
            {
                var list = _dexph.GetDeletedRowsList(bfd);
                if (list != null)
                {
                    for (int i = 0; i < list.Count(); i++)
                    {
                        int rno = 0;
                        // If RNo cannot be parsed, rno stays 0 and the delete targets RNo 0.
                        int.TryParse(list[i][FCols.RNo.ToString()].ToString(), out rno);

                        if (tableName == FMstTables.UserBranches.ToString())
                        {
                            q.AppendLine("Delete from " + tableName + " where UserId = " + mstId.ToString() + " And RNo =" + rno.ToString());
                        }
                        else
                        {
                            q.AppendLine("Delete from " + tableName + " where MstId = " + mstId.ToString() + " And RNo =" + rno.ToString());
                        }

                        var document = new XElement("BodyData", new XAttribute("TableName", tableName),
                            new XAttribute("RNo", rno), new XAttribute("Type", "Delete"), new XAttribute("TabName", bfd.address));

                        var cols = bfd.bodyColsList.Where(x => x.TableName.Equals(tableName)).ToList();
                        if (cols.Count > 0)
                        {
                            for (int j = 0; j < cols.Count; j++)
                            {
                                if (!string.IsNullOrEmpty(cols[j].TableName) && !string.IsNullOrEmpty(cols[j].TableColumnName))
                                {
                                    var val = list[i][cols[j].ColumnName];
                                    string dataType = _dexph.GetDataTypeOfColumn(cols[j].ColumnName, bfd.bodyColsList);

                                    if (val != null)
                                    {
                                        object value = _gvd.GetValueForPosting(dataType, val);

                                        var editData = GetUpdateColsXEleNew(cols[j], string.Empty, val);
                                        if (editData != null)
                                        {
                                            document.Add(editData);
                                        }
                                    }
                                }
                            }
                        }

                        // Unlike the other builders, this one does not create the root, so deleted
                        // rows are logged only when the root already exists. FPrepareUpdateQuery
                        // makes sure it does.
                        if (editHistoryXEle != null && document.HasElements)
                        {
                            editHistoryXEle.Add(document);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return q.ToString();
        }

        /// <summary>
        /// Builds one FMstEdit insert that stores the whole change log as XML text, together with
        /// the current user, the machine code and the local date and time. It returns an empty
        /// string when there is no log.
        /// </summary>
        public string EditHistoryQueryPreparation(long mstId, XElement editXEle)
        {
            if (editXEle != null)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                DateTime currDateTime = DateTime.Now;
                string date = currDateTime.ToString("yyyy-MM-dd");
                // HH gives a 24-hour clock, so 2:05:09 PM is stored as "14:05:09".
                string time = String.Format("{0:HH:mm:ss}", currDateTime);

                dict.Add("MstId", mstId);
                dict.Add("UserId", LoginUserSessionForDataLib._userId);
                dict.Add("EditedDate", _pqh.GetStringValueForPostingNew(date));
                dict.Add("EditedTime", _pqh.GetStringValueForPostingNew(time));
                dict.Add("EditedData", _pqh.GetStringValueForPostingNew(editXEle.ToString()));
                dict.Add("MachineId", _pqh.GetStringValueForPostingNew(LoginUserSessionForDataLib._SysCode));

                return _pqh.PrepareInsertQuery(FMstTables.FMstEdit.ToString(), dict);
            }

            return string.Empty;
        }
    }
}
