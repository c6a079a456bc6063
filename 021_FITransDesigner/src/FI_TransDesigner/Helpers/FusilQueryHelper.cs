/*
 * Builds the SQL text for posting a transaction. It produces per-table inserts for the header,
 * batched inserts for body grid rows, delete-then-insert scripts for a child body grid, pending
 * records, and one-row inserts into sync tables stamped with the local date and time. Header and
 * body values come from FTransFeaturesData. Each value is read under its screen column name and
 * stored under its table column name in a column-to-value dictionary, which _pqh turns into an
 * insert statement. Body rows are numbered from LTRNo, which SetRNoToBody fills, so
 * BodyQueryPreparation and the pending methods' LTRNo fallback rely on it having run first. New
 * pending ids continue from the branch's current maximum and go back to the caller through
 * retPendingId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Helpers
{
    public partial struct LandevelQueryHelper
    {
        /// <summary>
        /// Helpers shared by the methods below: _tvh supplies the table names a column list writes
        /// to, _gvd turns a stored value and its data type into the value posted, _fdh finds the
        /// body grid definition for a screen address, and _pqh renders a table name and
        /// column-to-value dictionary as insert text.
        /// </summary>
        TransViewHelper _tvh;
        GetValuesOfDict _gvd;
        FusilDesignerHelper _fdh;
        PrepareQueryHelper _pqh;

        /// <summary>
        /// Preperation of Insert query for Sync table
        /// </summary>
        public string InsertQuerySync_VoucherData(long transId)
        {
            // Date and time come from one reading of the local clock, so both columns describe the
            // same instant; the time keeps milliseconds (for example 14:05:09.123).
            DateTime now = DateTime.Now;
            string time = string.Format("{0:HH:mm:ss.fff}", now);
            string date = now.ToString("yyyy-MM-dd");
            // The id is written unquoted into the values list, so the column receives it as a
            // number.
            return "Insert into dbo.Sync_VoucherData (TransId,CreatedDate,CreatedTime) " +
                    "values(" + transId.ToString() + ",'" + date + "','" + time + "')";
        }

        /// <summary>
        /// Preperation of Insert query for Sync table
        /// </summary>
        public string InsertQuerySync_FVoucherEditData(string transId)
        {
            DateTime now = DateTime.Now;
            string time = string.Format("{0:HH:mm:ss.fff}", now);
            string date = now.ToString("yyyy-MM-dd");
            // transId arrives as text and is pasted in as is, without quotes, so it has to already
            // be a numeric literal for the statement to parse.
            return "Insert into dbo.Sync_FVoucherEditData (TransId,EditedDate,EditedTime) " +
                    "values(" + transId + ",'" + date + "','" + time + "')";
        }

        /// <summary>
        /// Preperation of Insert query for Sync table
        /// </summary>
        public string InsertQuerySync_FVoucherDeleteData(string transId)
        {
            DateTime now = DateTime.Now;
            string time = string.Format("{0:HH:mm:ss.fff}", now);
            string date = now.ToString("yyyy-MM-dd");
            // Same layout as the other sync inserts, writing to the delete-tracking table with
            // DeletedDate and DeletedTime columns.
            return "Insert into dbo.Sync_FVoucherDeleteData (TransId,DeletedDate,DeletedTime) " +
                    "values(" + transId + ",'" + date + "','" + time + "')";
        }

        /// <summary>
        /// Preperation of Insert query for Sync table
        /// </summary>
        public string InsertQuerySync_FBarcodeMstData(string barcodeId)
        {
            DateTime now = DateTime.Now;
            string time = string.Format("{0:HH:mm:ss.fff}", now);
            string date = now.ToString("yyyy-MM-dd");
            // The barcode id is text placed unquoted, like the transaction ids in the edit and
            // delete variants.
            return "Insert into dbo.Sync_FBarcodeMstData (BarcodeId,CreatedDate,CreatedTime) " +
                    "values(" + barcodeId + ",'" + date + "','" + time + "')";
        }

        /// <summary>
        /// Preperation of Insert query for Sync table
        /// </summary>
        public string InsertQuerySync_FCustomerMstData(string customerId)
        {
            DateTime now = DateTime.Now;
            string time = string.Format("{0:HH:mm:ss.fff}", now);
            string date = now.ToString("yyyy-MM-dd");
            // The customer id follows the same unquoted rule as the barcode variant.
            return "Insert into dbo.Sync_FCustomerMstData (CustomerId,CreatedDate,CreatedTime) " +
                    "values(" + customerId + ",'" + date + "','" + time + "')";
        }

        /// <summary>
        /// Query prepration for header.
        /// </summary>
        public string HeaderQueryPreparation(FTransFeaturesData configData, long transId)
        {
            StringBuilder _hqStr = new StringBuilder();
            // One statement is built per table named by the header columns; a null or empty table
            // list yields an empty string.
            string[] tableNamesList = _tvh.GetTablesList(null, configData.HeaderColsList);
            if (tableNamesList != null && tableNamesList.Count() > 0)
            {
                for (int _t = 0; _t < tableNamesList.Count(); _t++)
                {
                    // The per-table results are appended with no separator, so any break between
                    // statements has to come from the text PrepareInsertQuery returns.
                    _hqStr.Append(HeaderQueryPreparation(configData, tableNamesList[_t], transId));
                }
            }
            return _hqStr.ToString();
        }

        /// <summary>
        /// Query prepration for header.
        /// </summary>
        string HeaderQueryPreparation(FTransFeaturesData configData, string tableName, long transId)
        {
            // Only header columns mapped to this table contribute. Each value is looked up in the
            // header data by ColumnName and written under TableColumnName.
            List<TransColumnPropertiesData> _filteredColsData = configData.HeaderColsList.Where(x => x.TableName.Equals(tableName)).ToList();
            Dictionary<string, object> _tempData = new Dictionary<string, object>();
            // TransId is seeded first, so a configured column whose TableColumnName is TransId is
            // ignored by the ContainsKey guard below.
            _tempData.Add("TransId", transId);
            for (int _c = 0; _c < _filteredColsData.Count; _c++)
            {
                if (!string.IsNullOrEmpty(_filteredColsData[_c].TableName) && !string.IsNullOrEmpty(_filteredColsData[_c].TableColumnName))
                {
                    FTransValuesData _value = configData._headerData.GetValue(_filteredColsData[_c].ColumnName);
                    // Columns without a value are left out of the insert entirely rather than
                    // written as null.
                    if (_value != null && _value.TValue != null)
                    {
                        var _tempValue = _gvd.GetValueForPosting(_value.DataType, _value.TValue);
                        // The first mapping wins: if two header columns target the same table
                        // column, the later one is dropped.
                        if (!_tempData.ContainsKey(_filteredColsData[_c].TableColumnName))
                        {
                            _tempData.Add(_filteredColsData[_c].TableColumnName, _tempValue);
                        }
                    }
                }
            }
            // Second pass: columns linked to any header column may also write into this table.
            // They are added after the direct columns, so a direct column wins over a linked one
            // with the same TableColumnName.
            List<TransColumnPropertiesData> _colsList = configData.HeaderColsList.Where(x => x.LinkedColumnsList != null && x.LinkedColumnsList.Count > 0).ToList();
            if (_colsList != null && _colsList.Count() > 0)
            {
                List<TransColumnPropertiesData> _newColsList = new List<TransColumnPropertiesData>();
                for (int c = 0; c < _colsList.Count; c++)
                {
                    // Linked columns from every header column are gathered, keeping only those for
                    // this table.
                    _newColsList.AddRange(_colsList[c].LinkedColumnsList.Where(x => x.TableName.Equals(tableName)));
                }
                if (_newColsList != null && _newColsList.Count() > 0)
                {
                    for (int _c = 0; _c < _newColsList.Count; _c++)
                    {
                        if (!string.IsNullOrEmpty(_newColsList[_c].TableName) && !string.IsNullOrEmpty(_newColsList[_c].TableColumnName))
                        {
                            // A linked column's value is still read from the header data, by the
                            // linked column's own ColumnName.
                            FTransValuesData _value = configData._headerData.GetValue(_newColsList[_c].ColumnName);
                            if (_value != null && _value.TValue != null)
                            {
                                var _tempValue = _gvd.GetValueForPosting(_value.DataType, _value.TValue);
                                if (!_tempData.ContainsKey(_newColsList[_c].TableColumnName))
                                {
                                    _tempData.Add(_newColsList[_c].TableColumnName, _tempValue);
                                }
                            }
                        }
                    }
                }
            }
            // If nothing but TransId was collected, the dictionary still holds that one entry when
            // it is passed on.
            return _pqh.PrepareInsertQuery(tableName, _tempData);
        }

        /// <summary>
        /// Set RNo if not having value
        /// </summary>
        public void SetRNoToBody(FTransFeaturesData configData)
        {
            // Gives every row of every body grid an LTRNo, which later query building uses as its
            // row number.
            if (configData.BfdList != null && configData.BfdList.Count > 0)
            {
                for (int _g = 0; _g < configData.BfdList.Count; _g++)
                {
                    // maxRNo restarts at 0 for each grid and carries the last allocated number
                    // from row to row within it, being passed back into GetMaxRNoForDevExpBody1 on
                    // each call.
                    int maxRNo = 0;
                    List<FTransDynamicData> rowsList = new FIDevExpHelper().GetBodyDataSource(configData.BfdList[_g]).ToList();
                    if (rowsList != null && rowsList.Count > 0)
                    {
                        for (int _rl = 0; _rl < rowsList.Count; _rl++)
                        {
                            // A row whose RNo is above 0 keeps that number as its LTRNo; a row
                            // whose RNo is 0 or below gets a newly allocated number instead.
                            int _rno = rowsList[_rl].GetIntTValue(FCols.RNo.ToString());
                            if (_rno > 0)
                            {
                                // The LTRNo entry is created as an Int holding 0 when the row
                                // lacks it, before the real number is assigned.
                                if (!rowsList[_rl]._MyDict.ContainsKey(FCols.LTRNo.ToString()))
                                {
                                    rowsList[_rl]._MyDict.Add(FCols.LTRNo.ToString(), new FTransValuesData { TValue = 0, DataType = FDataTypes.Int.ToString() });
                                }
                                rowsList[_rl].AssignKeyValue(FCols.LTRNo.ToString(), _rno);
                            }
                            else
                            {
                                if (!rowsList[_rl]._MyDict.ContainsKey(FCols.LTRNo.ToString()))
                                {
                                    rowsList[_rl]._MyDict.Add(FCols.LTRNo.ToString(), new FTransValuesData { TValue = 0, DataType = FDataTypes.Int.ToString() });
                                }
                                // Allocation happens once per numberless row, so two such rows in
                                // one grid each get their own number from successive calls.
                                maxRNo = new FIDevExpHelper().GetMaxRNoForDevExpBody1(configData.BfdList[_g], maxRNo);
                                rowsList[_rl].AssignKeyValue(FCols.LTRNo.ToString(), maxRNo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Query prepration for body.
        /// </summary>
        public string BodyQueryPreparation(long transId, FTransFeaturesData configData)
        {
            StringBuilder _bqStr = new StringBuilder();
            // Each body grid is handled separately; grids with no rows add nothing.
            foreach (var _bfd in configData.BfdList)
            {
                List<FTransDynamicData> _rowsList = new FIDevExpHelper().GetBodyDataSource(_bfd).ToList();
                if (_rowsList != null && _rowsList.Count > 0)
                {
                    string[] tableNamesList = _tvh.GetTablesList(null, _bfd.bodyColsList);
                    if (tableNamesList != null)
                    {
                        for (int t = 0; t < tableNamesList.Count(); t++)
                        {
                            // Output is grouped per table: every qualifying row of this grid
                            // contributes one dictionary, and one collection insert is emitted for
                            // the table.
                            List<Dictionary<string, object>> _templst = new List<Dictionary<string, object>>();
                            for (int i = 0; i < _rowsList.Count; i++)
                            {
                                FTransDynamicData _rowdata = _rowsList[i];
                                // The row number is taken from LTRNo, not RNo, so rows take their
                                // numbers from SetRNoToBody.
                                int _rno = _rowdata.GetIntTValue(FCols.LTRNo.ToString());
                                // Rows failing KeyCondition are skipped, so a grid with a key
                                // column writes only rows where that column has a value that
                                // passes CheckTValue.
                                if (_rowdata != null && KeyCondition(_bfd.Key, _rowdata))
                                {
                                    _templst.Add(RowWisePrepareQuery(transId, _bfd.bodyColsList, _rno, _rowdata, tableNamesList[t]));
                                }
                            }
                            // A table for which no row qualified produces no statement.
                            if (_templst.Count() > 0)
                            {
                                _bqStr.AppendLine(_pqh.PrepareInsertQueryForCollection(tableNamesList[t], _templst));
                            }
                        }
                    }
                }
            }
            return _bqStr.ToString();
        }

        /// <summary>
        /// Builds one row's column-to-value map for one table, starting with TransId and RNo and
        /// then adding each mapped column that has a value. On duplicate table columns the first
        /// mapping wins. If no body column maps to the table, the map comes back empty, without
        /// TransId or RNo.
        /// </summary>
        public Dictionary<string, object> RowWisePrepareQuery(long transId, List<TransColumnPropertiesData> colsList, int rno, FTransDynamicData rowData, string tableName)
        {
            Dictionary<string, object> _tempData = new Dictionary<string, object>();
            List<TransColumnPropertiesData> _filteredColsData = colsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (_filteredColsData.Count > 0)
            {
                _tempData.Add("TransId", transId);
                _tempData.Add("RNo", rno);
                for (int _c = 0; _c < _filteredColsData.Count; _c++)
                {
                    if (!string.IsNullOrEmpty(_filteredColsData[_c].TableName) && !string.IsNullOrEmpty(_filteredColsData[_c].TableColumnName))
                    {
                        FTransValuesData _value = rowData.GetValue(_filteredColsData[_c].ColumnName);
                        if (_value != null && _value.TValue != null)
                        {
                            var _tempValue = _gvd.GetValueForPosting(_value.DataType, _value.TValue);
                            if (!_tempData.ContainsKey(_filteredColsData[_c].TableColumnName))
                            {
                                _tempData.Add(_filteredColsData[_c].TableColumnName, _tempValue);
                            }
                        }
                    }
                }
            }
            return _tempData;
        }

        /// <summary>
        /// Generate Body Button data, separate version of BodyQueryPreparation(..)
        /// </summary>
        public string BodyButtonQueryPreparation(long transId, FTransFeaturesData configData, int bodyrno, int fordel)
        {
            // Writes child rows that belong to parent body row bodyrno. Deletions for rows the
            // grid reports as removed come first, then any full clear, then the inserts.
            StringBuilder _bqStr = new StringBuilder();
            foreach (var _bfd in configData.BfdList)
            {
                List<FTransDynamicData> _deletedRows = new FIDevExpHelper().GetDeletedRowsList(_bfd);
                if (_deletedRows != null && _deletedRows.Count > 0)
                {
                    // Deletes target every distinct table named by the body columns, not the list
                    // from _tvh used for the inserts.
                    List<string> _tablesFromColsList = _bfd.bodyColsList.Where(x => !string.IsNullOrEmpty(x.TableName)).Select(x => x.TableName).Distinct().ToList();
                    if (_tablesFromColsList.Count > 0)
                    {
                        for (int _d = 0; _d < _deletedRows.Count(); _d++)
                        {
                            // Each deleted row is removed by TransId, the parent bodyrno and its
                            // own PRNo, in every one of those tables.
                            int prno = _deletedRows[_d].GetIntTValue("PRNo");
                            foreach (var _tt in _tablesFromColsList)
                            {
                                if (!string.IsNullOrEmpty(_tt))
                                {
                                    _bqStr.AppendLine("Delete from " + _tt + " where TransId = " + transId.ToString() + "And RNo =" + bodyrno.ToString() + " And PRNo = " + prno.ToString());
                                }
                            }
                        }
                    }
                }
                // The grid's current rows are then inserted as children of bodyrno.
                List<FTransDynamicData> _rowsList = new FIDevExpHelper().GetBodyDataSource(_bfd).ToList();
                if (_rowsList != null && _rowsList.Count > 0)
                {
                    string[] tableNamesList = _tvh.GetTablesList(null, _bfd.bodyColsList);
                    if (tableNamesList != null)
                    {

                        for (int t = 0; t < tableNamesList.Count(); t++)
                        {
                            // When fordel is 1, all rows of the table for this TransId are deleted
                            // first, for the whole transaction and not only bodyrno. The inserts
                            // then replace the data; any other fordel value only appends.
                            if (fordel == 1)
                            {
                                _bqStr.AppendLine(" Delete from dbo." + tableNamesList[t] + " Where TransId =" + transId.ToString());
                            }
                            List<Dictionary<string, object>> _templst = new List<Dictionary<string, object>>();
                            for (int i = 0; i < _rowsList.Count; i++)
                            {
                                FTransDynamicData _rowdata = _rowsList[i];
                                if (_rowdata != null && KeyCondition(_bfd.Key, _rowdata))
                                {
                                    // PRNo is the row's grid position plus one, counted over all
                                    // rows, so rows skipped by KeyCondition leave gaps: with three
                                    // rows where the second fails, PRNo values are 1 and 3.
                                    _templst.Add(BodyButtonRowWisePrepareQuery(transId, _bfd.bodyColsList, bodyrno, (i + 1), _rowdata, tableNamesList[t]));
                                }
                            }
                            if (_templst.Count() > 0)
                            {
                                _bqStr.AppendLine(_pqh.PrepareInsertQueryForCollection(tableNamesList[t], _templst));
                            }
                        }
                    }
                }
            }
            return _bqStr.ToString();
        }

        /// <summary>
        /// Works like RowWisePrepareQuery but also stores PRNo, so each child row is keyed by
        /// TransId, the parent RNo and its own PRNo.
        /// </summary>
        Dictionary<string, object> BodyButtonRowWisePrepareQuery(long transId, List<TransColumnPropertiesData> colsList, int rno, int prno, FTransDynamicData rowData, string tableName)
        {
            Dictionary<string, object> _tempData = new Dictionary<string, object>();
            List<TransColumnPropertiesData> _filteredColsData = colsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (_filteredColsData.Count > 0)
            {
                _tempData.Add("TransId", transId);
                _tempData.Add("RNo", rno);
                _tempData.Add("PRNo", prno);
                for (int _c = 0; _c < _filteredColsData.Count; _c++)
                {
                    if (!string.IsNullOrEmpty(_filteredColsData[_c].TableName) && !string.IsNullOrEmpty(_filteredColsData[_c].TableColumnName))
                    {
                        FTransValuesData _value = rowData.GetValue(_filteredColsData[_c].ColumnName);
                        if (_value != null && _value.TValue != null)
                        {
                            object _tempValue = _gvd.GetValueForPosting(_value.DataType, _value.TValue);
                            if (!_tempData.ContainsKey(_filteredColsData[_c].TableColumnName))
                            {
                                _tempData.Add(_filteredColsData[_c].TableColumnName, _tempValue);
                            }
                        }
                    }
                }
            }
            return _tempData;
        }

        /// <summary>
        /// Preperation of Generate Pendings
        /// </summary>
        public string PendingQueryPreparation(
            long transId, int menuItemId, out long retPendingId, FTransFeaturesData configData,
            List<ScreenLevelFunctionalityData> screenFunctionalityList, out string pendingsString)
        {
            // pendingsString collects every pending id used, header ones first and then body ones,
            // each followed by a comma, for example 41,42, with a trailing comma.
            pendingsString = string.Empty;
            StringBuilder _qStr = new StringBuilder();
            // Pending ids are kept per branch. When no branch is chosen (Id 0), the location
            // tagging is used as the branch instead.
            long _branchId = configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            if (_branchId == 0)
            {
                _branchId = configData._headerData.GetCMDTValue(FCols.LocationTagging.ToString()).Id;
            }
            // New ids are pre-incremented from the branch's current maximum. With a maximum of 40
            // and two new pendings, they get 41 and 42 and retPendingId returns 42; if none are
            // new, 40 comes back unchanged.
            long _pendingId = new VSDisplayHelper().GetMaxPendingId(_branchId);
            // Header-level pending definitions are the entries whose address starts with H;
            // entries starting with B are handled in the body pass below.
            List<ScreenLevelFunctionalityData> headerList = screenFunctionalityList.Where(x => x.address.StartsWith("H") &&
                                                                        x._screenLevelPendingsList.Count() > 0).ToList();
            if (headerList != null && headerList.Count() > 0)
            {
                for (int h = 0; h < headerList.Count(); h++)
                {
                    if (headerList[h]._screenLevelPendingsList.Count() > 0)
                    {
                        for (int p = 0; p < headerList[h]._screenLevelPendingsList.Count(); p++)
                        {
                            TransPendingsData pData = headerList[h]._screenLevelPendingsList[p];
                            // A pending definition without a PendingValue field name produces
                            // nothing.
                            if (!string.IsNullOrEmpty(pData.PendingValue))
                            {
                                // pValue is the header amount held in the field PendingValue
                                // names.
                                decimal pValue = configData._headerData.GetDecimalTValue(pData.PendingValue);
                                if (KeyCondition(pData.Key, configData._headerData))
                                {
                                    decimal _cValue = pValue;
                                    // The condition is tested against pValue itself unless
                                    // ConditionName names a different header field to test.
                                    if (!string.IsNullOrEmpty(pData.ConditionName))
                                    {
                                        _cValue = configData._headerData.GetDecimalTValue(pData.ConditionName);
                                    }
                                    // A zero amount never creates a pending, whatever the
                                    // condition says.
                                    if (CheckCondition(pData.Condition, pData.ConditionValue, _cValue) && pValue != 0)
                                    {
                                        // When an edit pending id is set, that id is passed
                                        // instead of a new one, and the counter does not advance.
                                        if (pData._EditPendingData.EditPendingId > 0)
                                        {
                                            // A header pending uses row number 1 and passes the
                                            // header data as both the row and the header argument.
                                            _qStr.AppendLine(PreparePendingQuery(
                                                transId, pData._EditPendingData.EditPendingId, pData, 1, pValue, configData._headerData,
                                                configData._headerData, menuItemId));
                                            pendingsString = pendingsString + pData._EditPendingData.EditPendingId.ToString() + ",";
                                        }
                                        else
                                        {
                                            _qStr.AppendLine(PreparePendingQuery(transId, ++_pendingId, pData, 1, pValue, configData._headerData, configData._headerData, menuItemId));
                                            pendingsString = pendingsString + _pendingId.ToString() + ",";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            List<ScreenLevelFunctionalityData> bodyList = screenFunctionalityList.Where(x => x.address.StartsWith("B") &&
                                                                            x._screenLevelPendingsList.Count() > 0).ToList();
            if (bodyList != null && bodyList.Count() > 0)
            {
                for (int b = 0; b < bodyList.Count(); b++)
                {
                    // Each body entry's address locates its grid definition; the grid's rows are
                    // read again for every pending definition of that entry.
                    BFD _tempBFD = _fdh.GetBFD(bodyList[b].address, configData);
                    for (int p = 0; p < bodyList[b]._screenLevelPendingsList.Count(); p++)
                    {
                        TransPendingsData pData = bodyList[b]._screenLevelPendingsList[p];
                        if (!string.IsNullOrEmpty(pData.PendingValue))
                        {
                            List<FTransDynamicData> _rowsList = new FIDevExpHelper().GetBodyDataSource(_tempBFD).ToList();
                            if (_rowsList != null && _rowsList.Count > 0)
                            {
                                for (int r = 0; r < _rowsList.Count; r++)
                                {
                                    FTransDynamicData _rowData = _rowsList[r];
                                    if (_rowData != null)
                                    {
                                        // Rows with an RNo use it; rows with RNo 0 fall back to
                                        // the LTRNo assigned by SetRNoToBody.
                                        int rno = _rowData.GetIntTValue(FCols.RNo.ToString());
                                        if (rno == 0)
                                        {
                                            rno = _rowData.GetIntTValue(FCols.LTRNo.ToString());
                                        }
                                        decimal pValue = _rowData.GetDecimalTValue(pData.PendingValue);
                                        // Unlike the header pass, the condition is always checked
                                        // against the pending amount itself, with no ConditionName
                                        // lookup. KeyCondition here also receives the header data.
                                        if (KeyCondition(pData.Key, configData._headerData, _rowData) && CheckCondition(pData.Condition, pData.ConditionValue, pValue) && pValue != 0)
                                        {
                                            long _tempParentPendingId = 0;
                                            // In edit mode, the row's EditPendingId field may hold
                                            // a list of earlier pendings. The entry matching the
                                            // edited TransId, this rno and this PendingType
                                            // supplies the id to reuse.
                                            if (configData._editTransDetails._EditTransId > 0)
                                            {
                                                object pDetails = _rowData.GetTValue(FTransCols.EditPendingId.ToString());
                                                if (pDetails != null)
                                                {
                                                    // The as cast yields null for any other object,
                                                    // which leaves the id at 0 so a new one is
                                                    // allocated.
                                                    List<GenPendingData> _editPlist = pDetails as List<GenPendingData>;
                                                    if (_editPlist != null)
                                                    {
                                                        var _editPdata = _editPlist.Where(x => x.TransId.Equals(configData._editTransDetails._EditTransId) &&
                                                                        x.RNo.Equals(rno) && x.PendingType.Equals(pData.PendingType)).FirstOrDefault();
                                                        if (_editPdata != null)
                                                        {
                                                            _tempParentPendingId = _editPdata.PendingId;
                                                        }
                                                    }
                                                }
                                            }
                                            if (_tempParentPendingId > 0)
                                            {
                                                _qStr.AppendLine(PreparePendingQuery(
                                                    transId, _tempParentPendingId, pData, rno, pValue, _rowData,
                                                    configData._headerData, menuItemId));
                                                pendingsString = pendingsString + _tempParentPendingId.ToString() + ",";
                                            }
                                            else
                                            {
                                                _qStr.AppendLine(PreparePendingQuery(transId, ++_pendingId, pData, rno, pValue, _rowData, configData._headerData, menuItemId));
                                                pendingsString = pendingsString + _pendingId.ToString() + ",";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reports the last id taken from the counter, so the caller can see how far the branch
            // maximum moved.
            retPendingId = _pendingId;
            return _qStr.ToString();
        }

        /// <summary>
        /// Preperation of Generate Pendings
        /// </summary>
        public string PendingQueryPreparationInTransactionUpdation(
            long transId, int menuItemId, out long retPendingId, FTransFeaturesData configData,
            List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder _qStr = new StringBuilder();
            // Uses the same branch fallback as PendingQueryPreparation when BranchId is 0.
            long _branchId = configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            if (_branchId == 0)
            {
                _branchId = configData._headerData.GetCMDTValue(FCols.LocationTagging.ToString()).Id;
            }
            long _pendingId = new VSDisplayHelper().GetMaxPendingId(_branchId);
            // Only body pendings are generated here. Header pendings and reuse of edit ids are not
            // handled, and no id string is returned.
            List<ScreenLevelFunctionalityData> bodyList = screenFunctionalityList.Where(x => x.address.StartsWith("B") &&
                                                                            x._screenLevelPendingsList.Count() > 0).ToList();
            if (bodyList != null && bodyList.Count() > 0)
            {
                for (int b = 0; b < bodyList.Count(); b++)
                {
                    BFD _tempBFD = _fdh.GetBFD(bodyList[b].address, configData);
                    for (int p = 0; p < bodyList[b]._screenLevelPendingsList.Count(); p++)
                    {
                        TransPendingsData pData = bodyList[b]._screenLevelPendingsList[p];
                        if (!string.IsNullOrEmpty(pData.PendingValue))
                        {
                            List<FTransDynamicData> _rowsList = new FIDevExpHelper().GetBodyDataSource(_tempBFD).ToList();
                            if (_rowsList != null && _rowsList.Count > 0)
                            {
                                for (int r = 0; r < _rowsList.Count; r++)
                                {
                                    FTransDynamicData _rowData = _rowsList[r];
                                    if (_rowData != null)
                                    {
                                        int rno = _rowData.GetIntTValue(FCols.RNo.ToString());
                                        // Only rows whose RNo is 0 are considered, numbered by
                                        // their LTRNo; rows that already have an RNo generate
                                        // nothing in this method.
                                        if (rno == 0)
                                        {
                                            rno = _rowData.GetIntTValue(FCols.LTRNo.ToString());
                                            decimal pValue = _rowData.GetDecimalTValue(pData.PendingValue);

                                            // The same key, condition and non-zero checks as the
                                            // body pass of PendingQueryPreparation apply. Every
                                            // match takes a fresh id from the counter.
                                            if (KeyCondition(pData.Key, configData._headerData, _rowData) && CheckCondition(pData.Condition, pData.ConditionValue, pValue) && pValue != 0)
                                            {
                                                _qStr.AppendLine(PreparePendingQuery(transId, ++_pendingId, pData, rno, pValue, _rowData, configData._headerData, menuItemId));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Equals the starting maximum when no row qualified.
            retPendingId = _pendingId;
            return _qStr.ToString();
        }

        /// <summary>
        /// Returns true when no key column is configured. With a key, the row's value for it must
        /// exist and be non-empty text, and then CheckTValue on that value decides. A missing or
        /// blank value gives false.
        /// </summary>
        public bool KeyCondition(string key, FTransDynamicData rowData)
        {
            if (!string.IsNullOrEmpty(key))
            {
                FTransValuesData _value = rowData.GetValue(key);
                if (_value != null && _value.TValue != null && !string.IsNullOrEmpty(_value.TValue.ToString()))
                {
                    if (rowData.CheckTValue(_value))
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
            // Reached only when the value is present but CheckTValue rejects it.
            return false;
        }
    }
}
