/*
 * Builds SQL text for saving a master record. Simple dbo.Mst rows get a hand-built insert or an
 * update assembled by PrepareQueryHelper. MstQueryPreparation composes a full script from one
 * insert per header table named in the configuration, followed by multi-row inserts for each body
 * grid. Header values come from the configuration's _headerData and body values from grid rows
 * read through _dexph. Every value goes through GetMstValuesOfDict.GetValueForPosting before it
 * enters a column-to-value dictionary.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace ZenviRex.Helpers
{
    public struct LandevelMstQueryHelper
    {
        /// <summary>
        /// Supplies body row counts, row data and column data types to the body query methods.
        /// </summary>
        private FIMstDevExpHelper _dexph;
        #region InsertQueryPrepare

        /// <summary>
        /// Builds a positional insert into dbo.Mst with these values in order: MstId, name, type,
        /// parent, code, description, a fixed 0, the group flag, role, the session user id, the
        /// current date as yyyy-MM-dd, the time as HH:mm:ss and the session system code. Text
        /// values become N-prefixed literals with single quotes doubled, and the name first loses
        /// its leading and trailing spaces.
        /// </summary>
        public string PrepareMstInsertQuery(int typeId, long mstId, string name, long parentId, string code, string desc, int isGroup)
        {
            DateTime currentTime = DateTime.Now;
            string rName = TrimText(name, " ");
            string dateValue = currentTime.ToString("yyyy-MM-dd");
            string timing = String.Format("{0:HH:mm:ss}", currentTime);
            int roleId = typeId;
            // Types below 1100 share the AllAccounts role, while others use their own type id as
            // the role; for example, typeId 1050 gives AllAccounts and typeId 1200 gives role
            // 1200.
            if (roleId < 1100)
            {
                roleId = (int)MstRoleId.AllAccounts;
            }
            string query = "Insert into dbo.Mst values(" + mstId.ToString() + ",N'" + EscapeSql(rName) + "'," + typeId.ToString() + "," + parentId.ToString() + ",N'" + EscapeSql(code) + "',N'" + EscapeSql(desc) + "',0," + isGroup.ToString() + "," + roleId.ToString() + ", " + LoginUserSessionForDataLib._userId.ToString() + ",'" + dateValue + "','" + timing + "','" + EscapeSql(LoginUserSessionForDataLib._SysCode) + "')";

            return query;
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example, it's becomes it''s.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// For example, "  Cash " with " " gives "Cash", and a text of only spaces gives an empty
        /// string.
        /// </summary>
        private string TrimText(string text, string trimChars)
        {
            // Find the start index of characters not in trimChars
            int startIndex = 0;
            while (startIndex < text.Length && trimChars.Contains(text[startIndex]))
            {
                startIndex++;
            }

            // Find the end index of characters not in trimChars
            int endIndex = text.Length - 1;
            while (endIndex >= 0 && trimChars.Contains(text[endIndex]))
            {
                endIndex--;
            }

            // Calculate the length of the substring
            int length = endIndex - startIndex + 1;

            // If any characters not in trimChars remain, return them; otherwise, return an empty string
            return length > 0 ? text.Substring(startIndex, length) : string.Empty;
        }

        /// <summary>
        /// Sets Name, Code, Description and ParentId on the dbo.Mst row with the given MstId. Text
        /// values are formatted by GetStringValueForPostingNew, and PrepareUpdateQuery assembles
        /// the statement.
        /// </summary>
        public string PrepareMstUpdateQuery(int typeId, long mstId, string name, long parentId, string code, string desc)
        {
            PrepareQueryHelper pqh = new PrepareQueryHelper();

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("Name", pqh.GetStringValueForPostingNew(name));
            dict.Add("Code", pqh.GetStringValueForPostingNew(code));
            dict.Add("Description", pqh.GetStringValueForPostingNew(desc));
            dict.Add("ParentId", parentId);

            return pqh.PrepareUpdateQuery(FMstTables.Mst.ToString(), dict, " Where MstId = " + mstId.ToString());
        }

        #endregion

        /// <summary>
        /// Header statements come first, one per distinct table in HeaderColsList, followed by the
        /// body statements, each on its own line. A table that yields no statement still adds an
        /// empty line.
        /// </summary>
        public string MstQueryPreparation(FMstFeaturesData configData, long mstId, int typeId)
        {
            StringBuilder result = new StringBuilder();
            string[] tablesList = GetTablesList(null, configData.HeaderColsList);
            if (tablesList != null && tablesList.Count() > 0)
            {
                for (int i = 0; i < tablesList.Count(); i++)
                {
                    result.AppendLine(HeaderQueryPreparation(configData, tablesList[i], mstId, typeId));
                }
            }

            result.AppendLine(BodyQueryPreparation(mstId, configData));

            return result.ToString();
        }

        #region HeaderQueryPreparation

        /// <summary>
        /// Returns the insert for one header table, or an empty string when nothing from this table
        /// should be saved.
        /// </summary>
        private string HeaderQueryPreparation(FMstFeaturesData configData, string tableName, long mstId, int typeId)
        {
            GetMstValuesOfDict gmvod = new GetMstValuesOfDict();
            List<FMstColumnPropertiesData> colsData = configData.HeaderColsList.Where(x => x.TableName.Equals(tableName)).ToList();
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();

            bool SelectionValidation = true;

            if (colsData != null && colsData.Count > 0)
            {
                // For the UniqueMstCode table, an empty value in its first column means no row is
                // written at all.
                if (colsData[0].TableName == "UniqueMstCode")
                {
                    FMstValuesData tval = configData._headerData.GetValue(colsData[0].ColumnName);
                    if (tval == null || tval.TValue == null || string.IsNullOrEmpty(tval.TValue.ToString()))
                    {
                        return string.Empty;
                    }
                }

                // If any column of this table is marked secondary, the header columns are saved
                // only when at least one mapped column holds a value accepted by CheckTValue.
                List<FMstColumnPropertiesData> secondaryTableList = colsData.Where(x => x.IsSecondaryTable).ToList();
                if (secondaryTableList != null && secondaryTableList.Count > 0)
                {
                    SelectionValidation = false;
                    for (int j = 0; j < colsData.Count; j++)
                    {
                        if (!string.IsNullOrEmpty(colsData[j].TableName) && !string.IsNullOrEmpty(colsData[j].TableColumnName))
                        {
                            FMstValuesData tval = configData._headerData.GetValue(colsData[j].ColumnName);
                            if (tval != null && tval.TValue != null && configData._headerData.CheckTValue(tval))
                            {
                                SelectionValidation = true;
                                break;
                            }
                        }
                    }
                }

                if (SelectionValidation)
                {
                    // MstId goes first. When two columns map to the same table column, the first
                    // one with a value wins.
                    keyValuePairs.Add("MstId", mstId);
                    for (int i = 0; i < colsData.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(colsData[i].TableName) && !string.IsNullOrEmpty(colsData[i].TableColumnName))
                        {
                            FMstValuesData tval = configData._headerData.GetValue(colsData[i].ColumnName);
                            if (tval != null && tval.TValue != null)
                            {
                                object value = gmvod.GetValueForPosting(tval.DataType, tval.TValue);
                                if (!keyValuePairs.ContainsKey(colsData[i].TableColumnName))
                                {
                                    keyValuePairs.Add(colsData[i].TableColumnName, value);
                                }
                            }
                        }
                    }
                }
            }

            // Linked columns that belong to this table add their values under the same first-wins
            // rule, even when the secondary-table check above failed.
            List<FMstColumnPropertiesData> lcData = configData.HeaderColsList.Where(x => x.LinkedColumnsList != null && x.LinkedColumnsList.Count > 0).ToList();

            if (lcData != null && lcData.Count() > 0)
            {
                List<FMstColumnPropertiesData> langulagesData = new List<FMstColumnPropertiesData>();
                for (int i = 0; i < lcData.Count(); i++)
                {
                    langulagesData.AddRange(lcData[i].LinkedColumnsList.Where(x => x.TableName.Equals(tableName)));
                }

                if (langulagesData != null && langulagesData.Count() > 0)
                {
                    for (int i = 0; i < langulagesData.Count(); i++)
                    {
                        if (!string.IsNullOrEmpty(langulagesData[i].TableName) && !string.IsNullOrEmpty(langulagesData[i].TableColumnName))
                        {
                            FMstValuesData lData = configData._headerData.GetValue(langulagesData[i].ColumnName);
                            if (lData != null && lData.TValue != null)
                            {
                                object value = gmvod.GetValueForPosting(lData.DataType, lData.TValue);
                                if (!keyValuePairs.ContainsKey(langulagesData[i].TableColumnName))
                                {
                                    keyValuePairs.Add(langulagesData[i].TableColumnName, value);
                                }
                            }
                        }
                    }
                }
            }

            // The UniqueMstCode row always carries TypeId and RoleId, both set to typeId unless a
            // column already supplied them.
            if (tableName.Equals(FMstTables.UniqueMstCode.ToString()))
            {
                if (!keyValuePairs.ContainsKey("TypeId"))
                {
                    keyValuePairs.Add("TypeId", typeId);
                }
                if (!keyValuePairs.ContainsKey("RoleId"))
                {
                    keyValuePairs.Add("RoleId", typeId);
                }
            }

            // A dictionary holding only MstId, or nothing, produces no statement.
            if (keyValuePairs.Count > 1)
            {
                PrepareQueryHelper pqh = new PrepareQueryHelper();
                return pqh.PrepareInsertQuery(tableName, keyValuePairs);
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion

        #region BodyQueryPreparation

        /// <summary>
        /// For each body grid with rows, writes one multi-row insert per table named in its
        /// columns. Rows failing KeyCondition are skipped, but RNo keeps the grid position plus
        /// one; keeping grid rows 0 and 2 gives RNo 1 and 3.
        /// </summary>
        public string BodyQueryPreparation(long transId, FMstFeaturesData configData)
        {
            StringBuilder result = new StringBuilder();

            foreach (var data in configData.BfdList)
            {
                int bdCount = _dexph.GetRowsCountOfBody(data);
                if (bdCount > 0)
                {
                    string[] tablesList = GetTablesList(null, data.bodyColsList);
                    if (tablesList != null)
                    {
                        for (int t = 0; t < tablesList.Count(); t++)
                        {
                            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();

                            string keyDataType = _dexph.GetDataTypeOfColumn(data.Key, data.bodyColsList);
                            for (int i = 0; i < bdCount; i++)
                            {
                                DataRow dr = _dexph.GetRowDataByIndex(data, i);
                                if (dr != null && KeyCondition(data.Key, dr, keyDataType))
                                {
                                    list.Add(RowWisePrepareQuery(transId, data.bodyColsList, i + 1, dr, tablesList[t]));
                                }
                            }

                            if (list.Count() > 0)
                            {
                                result.AppendLine(PrepareInsertQueryForBody(tablesList[t], list));
                            }
                        }
                    }
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Merges the distinct non-empty table names of colsList into tablesList, appending new
        /// names after existing ones in the order they are first seen. With an empty column list,
        /// or none naming a table, the input comes back unchanged, so a null input can return null,
        /// which callers check.
        /// </summary>
        public string[] GetTablesList(string[] tablesList, List<FMstColumnPropertiesData> colsList)
        {
            if (colsList.Count() > 0)
            {
                string[] result = colsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();

                if (result != null && result.Count() > 0)
                {
                    if (tablesList != null)
                    {
                        for (int i = 0; i < result.Count(); i++)
                        {
                            if (!tablesList.Contains(result[i]))
                            {
                                tablesList = tablesList.Concat(new[] { result[i] }).ToArray();
                            }
                        }
                    }
                    else
                    {
                        tablesList = result;
                    }
                }
            }

            return tablesList;
        }

        /// <summary>
        /// With no key column every row qualifies; otherwise the key cell must pass CheckTValue for
        /// the key's data type. A database null in a DataRow is DBNull.Value rather than null, so
        /// it also reaches CheckTValue.
        /// </summary>
        public bool KeyCondition(string key, DataRow dr, string keyDataType)
        {
            if (!string.IsNullOrEmpty(key))
            {
                object ob = dr[key];
                if (ob != null)
                {
                    if (new GetMstValuesOfDict().CheckTValue(keyDataType, ob))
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

            return false;
        }

        /// <summary>
        /// Builds one row's column-to-value map: the owner id first, under UserId for UserBranches
        /// and MstId otherwise, then RNo, then each mapped column's posting value. On duplicate
        /// table column names the first mapping wins.
        /// </summary>
        private Dictionary<string, object> RowWisePrepareQuery(long transId, List<FMstColumnPropertiesData> colsList, int rno, DataRow dr, string tableName)
        {
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
            
            List<FMstColumnPropertiesData> colsData = colsList.Where(x => x.TableName.Equals(tableName)).ToList();

            if (colsData.Count > 0)
            {
                if (colsData[0].TableName == FMstTables.UserBranches.ToString())
                {
                    keyValuePairs.Add("UserId", transId);
                }
                else
                {
                    keyValuePairs.Add("MstId", transId);
                }

                keyValuePairs.Add("RNo", rno);
                for (int i = 0; i < colsData.Count; i++)
                {
                    if (!string.IsNullOrEmpty(colsData[i].TableName) && !string.IsNullOrEmpty(colsData[i].TableColumnName))
                    {
                        object ob = dr[colsData[i].ColumnName];
                        string dataType = _dexph.GetDataTypeOfColumn(colsData[i].ColumnName, colsList);
                        if (ob != null)
                        {
                            object value = new GetMstValuesOfDict().GetValueForPosting(dataType, ob);
                            if (!keyValuePairs.ContainsKey(colsData[i].TableColumnName))
                            {
                                keyValuePairs.Add(colsData[i].TableColumnName, value);
                            }
                        }
                    }
                }
            }

            return keyValuePairs;
        }

        #endregion

        /// <summary>
        /// The column list comes from the first dictionary's keys, so each row's values line up
        /// only if every row holds the same keys in the same order. Values are written by their
        /// text form with no quoting added here.
        /// </summary>
        public string PrepareInsertQueryForBody(string tableName, List<Dictionary<string, object>> dictList)
        {
            if (!string.IsNullOrEmpty(tableName) && dictList.Count() > 0)
            {
                string valuestr = string.Empty;
                for (int i = 0; i < dictList.Count(); i++)
                {
                    string val = list(dictList[i].Values);
                    if (!string.IsNullOrEmpty(valuestr))
                    {
                        // Rows after the first are comma-separated, giving Values(a,b),(c,d).
                        valuestr += ",(" + val + ")";
                    }
                    else
                    {
                        valuestr += "(" + val + ")";
                    }
                }

                return "Insert into dbo." + tableName + "(" + list(dictList[0].Keys) + ") Values" + valuestr;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Comma-joins the items' text forms; a null sequence gives an empty string.
        /// </summary>
        public string list<T>(IEnumerable<T> enumerable)
        {
            return enumerable is null ? String.Empty : String.Join(",", new List<T>(enumerable).ToArray());
        }
    }
}
