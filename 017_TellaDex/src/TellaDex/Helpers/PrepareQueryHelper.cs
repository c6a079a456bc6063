/*
 * Turns dictionaries of column name to SQL literal into INSERT and UPDATE statement text, and
 * provides quoting helpers for preparing those literals. Values are written with ToString through
 * string.Join, so text values must already be quoted, for example by GetStringValueForPostingNew.
 * Collections of more than 1000 rows are split into several INSERT statements, one per line, each
 * under SQL Server's 1000-row limit for a VALUES list. The object and string overloads are
 * identical except for the value type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TellaDex.Helpers
{
    public struct PrepareQueryHelper
    {
        /// <summary>
        /// An empty table name or an empty dictionary returns "", and a null dictionary throws.
        /// Keys and Values of one dictionary enumerate in matching order, so each column lines up
        /// with its value. For example, {A:1, B:"'x'"} gives "Insert into dbo.T(A,B)
        /// Values(1,'x')".
        /// </summary>
        public string PrepareInsertQuery(string tableName, Dictionary<string, object> dict)
        {
            if (!string.IsNullOrEmpty(tableName) && dict.Count() > 0)
            {
                return string.Format("Insert into dbo." + tableName + "({0}) Values({1})", list(dict.Keys), list(dict.Values));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Up to 1000 rows become one statement with comma-separated row groups. The column list
        /// comes only from dictList[0], so every dictionary must have the same keys in the same
        /// order. The size check runs before the table-name check, and a null list throws.
        /// </summary>
        public string PrepareInsertQueryForCollection(string tableName, List<Dictionary<string, object>> dictList)
        {
            StringBuilder sb = new StringBuilder();
            // More than 1000 rows goes to the chunking path, which returns "" if the table name is
            // empty.
            if (dictList.Count > 1000)
            {
                sb = PrepareEvery1000RowsQuery(tableName, sb, 0, dictList);
                return sb.ToString();
            }

            if (!string.IsNullOrEmpty(tableName) && dictList.Count() > 0)
            {
                string valueString = string.Empty;
                for (int i = 0; i < dictList.Count(); i++)
                {
                    var valueData = list(dictList[i].Values);

                    if (!string.IsNullOrEmpty(valueString))
                    {
                        valueString = valueString + ",(" + valueData + ")";
                    }
                    else
                    {
                        valueString = valueString + "(" + valueData + ")";
                    }
                }
                return "Insert into dbo." + tableName + "(" + list(dictList[0].Keys) + ") Values" + valueString;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Appends one INSERT line for a chunk, then calls itself from the row after the chunk.
        /// Chunks end at indexes 950, 1900, 2800, 3700, 4600, 5500 and every 900 after that, so the
        /// first chunk has 951 rows and the rest at most 950. For example, 1200 rows gives 0–950
        /// and then 951–1199; the next call starts at 1200, collects nothing and stops.
        /// </summary>
        private StringBuilder PrepareEvery1000RowsQuery(string tableName, StringBuilder sb, int startRow, List<Dictionary<string, object>> dictList)
        {
            if (!string.IsNullOrEmpty(tableName) && dictList.Count() > 0)
            {
                string valueString = string.Empty;
                int endRow = 950;
                for (int i = startRow; i < dictList.Count(); i++)
                {
                    var valueData = list(dictList[i].Values);

                    if (!string.IsNullOrEmpty(valueString))
                    {
                        valueString = valueString + ",(" + valueData + ")";
                    }
                    else
                    {
                        valueString = valueString + "(" + valueData + ")";
                    }

                    if (i == 950)
                    {
                        endRow = 950;
                        break;
                    }
                    if (i == 1900)
                    {
                        endRow = 1900;
                        break;
                    }
                    if (i == 2800)
                    {
                        endRow = 2800;
                        break;
                    }
                    if (i == 3700)
                    {
                        endRow = 3700;
                        break;
                    }
                    if (i == 4600)
                    {
                        endRow = 4600;
                        break;
                    }
                    // From index 5500 on, every 900th index closes a chunk (6400, 7300, and so
                    // on).
                    if (i >= 5500 && (i - 5500) % 900 == 0)
                    {
                        endRow = i;
                        break;
                    }
                    // Records the last row added so the final, shorter chunk ends at the last
                    // index and the recursion starts past the end.
                    endRow = i;
                }
                if (!string.IsNullOrEmpty(valueString) && !string.IsNullOrEmpty(tableName))
                {
                    sb.AppendLine("Insert into dbo." + tableName + "(" + list(dictList[0].Keys) + ") Values" + valueString);
                    // Recursion depth grows by one for about every 900 rows.
                    PrepareEvery1000RowsQuery(tableName, sb, endRow + 1, dictList);
                }
            }

            return sb;
        }

        /// <summary>
        /// Same logic as the object overload, for values already held as SQL-formatted strings.
        /// </summary>
        public string PrepareInsertQueryForCollection(string tableName, List<Dictionary<string, string>> dictList)
        {
            StringBuilder sb = new StringBuilder();
            if (dictList.Count > 1000)
            {
                sb = PrepareEvery1000RowsQuery(tableName, sb, 0, dictList);
                return sb.ToString();
            }

            if (!string.IsNullOrEmpty(tableName) && dictList.Count() > 0)
            {
                string valueString = string.Empty;
                for (int i = 0; i < dictList.Count(); i++)
                {
                    var valueData = list(dictList[i].Values);

                    if (!string.IsNullOrEmpty(valueString))
                    {
                        valueString = valueString + ",(" + valueData + ")";
                    }
                    else
                    {
                        valueString = valueString + "(" + valueData + ")";
                    }
                }
                return "Insert into dbo." + tableName + "(" + list(dictList[0].Keys) + ") Values" + valueString;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same chunk boundaries as the object overload.
        /// </summary>
        private StringBuilder PrepareEvery1000RowsQuery(string tableName, StringBuilder sb, int startRow, List<Dictionary<string, string>> dictList)
        {
            if (!string.IsNullOrEmpty(tableName) && dictList.Count() > 0)
            {
                string valueString = string.Empty;
                int endRow = 950;
                for (int i = startRow; i < dictList.Count(); i++)
                {
                    var valueData = list(dictList[i].Values);

                    if (!string.IsNullOrEmpty(valueString))
                    {
                        valueString = valueString + ",(" + valueData + ")";
                    }
                    else
                    {
                        valueString = valueString + "(" + valueData + ")";
                    }

                    if (i == 950)
                    {
                        endRow = 950;
                        break;
                    }
                    if (i == 1900)
                    {
                        endRow = 1900;
                        break;
                    }
                    if (i == 2800)
                    {
                        endRow = 2800;
                        break;
                    }
                    if (i == 3700)
                    {
                        endRow = 3700;
                        break;
                    }
                    if (i == 4600)
                    {
                        endRow = 4600;
                        break;
                    }
                    if (i >= 5500 && (i - 5500) % 900 == 0)
                    {
                        endRow = i;
                        break;
                    }
                    endRow = i;
                }
                if (!string.IsNullOrEmpty(valueString) && !string.IsNullOrEmpty(tableName))
                {
                    sb.AppendLine("Insert into dbo." + tableName + "(" + list(dictList[0].Keys) + ") Values" + valueString);
                    PrepareEvery1000RowsQuery(tableName, sb, endRow + 1, dictList);
                }
            }

            return sb;
        }

        /// <summary>
        /// Joins items with commas and no spaces, and adds no quoting. A null sequence gives "" and
        /// null items become empty text. For example, [1, "'a'"] gives "1,'a'".
        /// </summary>
        public string list<T>(IEnumerable<T> enumerable)
        {
            if (enumerable != null)
            {
                var lst = new List<T>(enumerable);
                return string.Join(",", lst.ToArray());
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes each pair as Key=Value, and a null value leaves "Key=". The condition is appended
        /// verbatim, so it must include its own WHERE. An empty dictionary returns "", and
        /// tableName is not checked.
        /// </summary>
        public string PrepareUpdateQuery(string tableName, Dictionary<string, object> dict, string condition)
        {
            if (dict.Count > 0)
            {
                List<string> updateValuesList = new List<string>();
                for (int i = 0; i < dict.Count(); i++)
                {
                    var item = dict.ElementAt(i);
                    updateValuesList.Add(item.Key + "=" + item.Value?.ToString());
                }
                var updateValues = list(updateValuesList);
                return " Update dbo." + tableName + " Set " + updateValues + " " + condition;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wraps the value in quotes without doubling inner apostrophes; a null value gives ''.
        /// </summary>
        public string GetStringValueForPosting(string value)
        {
            return "'" + value + "'";
        }

        /// <summary>
        /// Doubles each apostrophe, then wraps the value in quotes, so it's becomes 'it''s'. A null
        /// value throws, which is why callers in this code pass "?? string.Empty".
        /// </summary>
        public string GetStringValueForPostingNew(string value)
        {
            if (value.Contains("'"))
            {
                value = value.Replace("'", "''");
            }
            return "'" + value + "'";
        }

        /// <summary>
        /// Doubles apostrophes but adds no surrounding quotes, for text that is quoted elsewhere. A
        /// null value throws.
        /// </summary>
        public string ReplaceSingleQuoteToDoubleQuoteInAString(string value)
        {
            if (value.Contains("'"))
            {
                value = value.Replace("'", "''");
            }
            return value;
        }
    }
}
