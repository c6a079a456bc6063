/*
 * Runs a report SQL query and turns each result row into a DynamicReportDataObject built from a
 * dictionary of column names and values. GetResultFromDBForReports is the entry point: it shows a
 * busy cursor and asks ModeHelper.GetDataBaseValidation which path to take. It then either streams
 * rows through a SqlDataReader on the session connection string or gets a DataTable from
 * GetDataBaseResultHelper and converts that. Both converters keep only columns named in the report
 * column list, and that entry's DataType string decides whether the value is stored as a string,
 * decimal, int or Int64.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik.Models;
using FI_SessionLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Constants = FI_SessionLib.Constants;

namespace GarbeVik.Helpers
{
    public class GetReportDBResultHelper
    {
        public GetReportDBResultHelper()
        {

        }

        /// <summary>
        /// To Get reports dbResult based on query
        /// </summary>
        public List<DynamicReportDataObject> GetResultFromDBForReports(string query, List<LandevelReportColumnsData> reportColsList)
        {
            // The cursor is overridden application-wide before the query runs, and is put back by
            // StopCursor on both return paths below.
            StartCursor();
            List<DynamicReportDataObject> dynamicReportDataObjectList = new List<DynamicReportDataObject>();
            Constants.ModeHelper modeHelper = new Constants.ModeHelper();
            // When the check returns true, rows are read directly with a SqlDataReader; when it
            // returns false, the query goes through GetDataBaseResultHelper as a DataTable. Both
            // paths produce the same list shape.
            if (modeHelper.GetDataBaseValidation())
            {
                dynamicReportDataObjectList = GetResultFromDBForReportsProcess(query, reportColsList);
            }
            else
            {
                DataTable dtRes = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                dynamicReportDataObjectList = GetReportDataListUsingDataTable(dtRes, reportColsList);
                StopCursor();
                return dynamicReportDataObjectList;
            }
            // Reached only on the reader path. That method catches its own exceptions, so on this
            // path control gets here and the cursor is reset.
            StopCursor();
            return dynamicReportDataObjectList;
        }
        private void StartCursor()
        {
            // Mouse.OverrideCursor replaces the cursor for every WPF element in the application
            // until it is set again.
            Mouse.OverrideCursor = Cursors.AppStarting;
        }

        private void StopCursor()
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        /// <summary>
        /// To Get reports dbResult based on query
        /// </summary>
        public List<DynamicReportDataObject> GetResultFromDBForReportsProcess(string query, List<LandevelReportColumnsData> reportColsList)
        {
            // Any exception in the block below is shown in a message box and not rethrown. The
            // caller then gets the rows converted before the failure, or an empty list if none
            // were converted.
            List<DynamicReportDataObject> dynamicReportDataObjectList = new List<DynamicReportDataObject>();
            try
            {
                using (SqlConnection con = new SqlConnection(Constants.LoginUserSession._connectionString))
                {
                    // The query text is run exactly as given, with no parameters.
                    SqlCommand cmd = new SqlCommand(query);
                    cmd.Connection = con;
                    con.Open();

                    // CommandBehavior.CloseConnection closes the connection when the reader is
                    // disposed, alongside the outer using on the connection.
                    using (SqlDataReader sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (sdr.Read())
                        {
                            Dictionary<string, object> dictionary = new Dictionary<string, object>();
                            DynamicReportDataObject dynamicReportDataObject;
                            // Result columns are matched to report columns by exact,
                            // case-sensitive name. Columns with no match are left out of the row
                            // dictionary.
                            for (int i = 0; i < sdr.FieldCount; i++)
                            {
                                var columnName = sdr.GetName(i);
                                // If several report column entries share a name, only the first
                                // one's DataType is used.
                                List<LandevelReportColumnsData> columnsDataMembersColl = reportColsList.Where(x => x.ColumnName.Equals(columnName)).ToList();
                                if (columnsDataMembersColl != null && columnsDataMembersColl.Count() > 0)
                                {
                                    // If the result set has two columns with the same name, only
                                    // the first is kept. Without this check, Dictionary.Add would
                                    // throw on the second.
                                    if (!dictionary.ContainsKey(columnName))
                                    {
                                        // LandevelDataTypes members are compared through ToString,
                                        // which yields the member name, such as "String" or
                                        // "Double". A database NULL becomes an empty string,
                                        // because DBNull.ToString returns String.Empty.
                                        if (columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.String.ToString()))
                                        {
                                            var result = sdr[columnName].ToString();
                                            dictionary.Add(columnName, result);
                                        }
                                        else if (columnsDataMembersColl[0].DataType.Equals("Decimal")
                                            || columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.Double.ToString())
                                            || columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.Single.ToString())
                                            || columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.Float.ToString()))
                                        {
                                            decimal compareValue;
                                            if (decimal.TryParse(sdr[columnName].ToString(), out compareValue))
                                            {
                                                dictionary.Add(columnName, compareValue);
                                            }
                                            else
                                            {
                                                dictionary.Add(columnName, 0.00M);
                                            }
                                        }
                                        else if (columnsDataMembersColl[0].DataType.Equals("Int32")
                                            || columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.Int.ToString()))
                                        {
                                            int compareValue = 0;
                                            bool success = int.TryParse(sdr[columnName].ToString(), out compareValue);
                                            if (success)
                                            {
                                                dictionary.Add(columnName, compareValue);
                                            }
                                            else
                                            {
                                                dictionary.Add(columnName, 0);
                                            }
                                        }
                                        else if (columnsDataMembersColl[0].DataType.Equals("Int64"))
                                        {
                                            Int64 compareValue = 0;
                                            if (Int64.TryParse(sdr[columnName].ToString(), out compareValue))
                                            {
                                                dictionary.Add(columnName, compareValue);
                                            }
                                            else
                                            {
                                                dictionary.Add(columnName, 0);
                                            }
                                        }
                                    }
                                }
                            }
                            // A row object is added even when no column matched, so the list
                            // always has one entry per result row.
                            dynamicReportDataObject = new DynamicReportDataObject(dictionary);
                            dynamicReportDataObjectList.Add(dynamicReportDataObject);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return dynamicReportDataObjectList;
        }
        /// <summary>
        /// To Get reports data list.
        /// </summary>
        private List<DynamicReportDataObject> GetReportDataListUsingDataTable(DataTable dt,
            List<LandevelReportColumnsData> reportColsList)
        {
            // Converts an already-loaded DataTable with the same column matching, duplicate
            // handling and type rules as the reader path. There is no try/catch here, so a failure
            // propagates to GetResultFromDBForReports.
            List<DynamicReportDataObject> dynamicReportDataObjectList = new List<DynamicReportDataObject>();
            foreach (DataRow dr in dt.Rows)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                DynamicReportDataObject dynamicReportDataObject;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    var columnName = dt.Columns[i].ColumnName;
                    // Columns with a null or empty name are skipped before any lookup in the
                    // report column list.
                    if (!string.IsNullOrEmpty(columnName))
                    {
                        List<LandevelReportColumnsData> columnsDataMembersColl = reportColsList.Where(x => x.ColumnName.Equals(columnName)).ToList();
                        if (columnsDataMembersColl != null && columnsDataMembersColl.Count() > 0)
                        {
                            if (!dictionary.ContainsKey(columnName))
                            {
                                // For example, if the report lists a column Amount with DataType
                                // "Decimal" and the cell holds 150.75, the text "150.75" parses to
                                // 150.75M. An empty cell is stored as 0.00M.
                                if (columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.String.ToString()))
                                {
                                    var result = dr[columnName].ToString();
                                    dictionary.Add(columnName, result);
                                }
                                else if (columnsDataMembersColl[0].DataType.Equals("Decimal")
                                    || columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.Double.ToString())
                                    || columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.Single.ToString())
                                    || columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.Float.ToString()))
                                {
                                    decimal compareValue;
                                    if (decimal.TryParse(dr[columnName].ToString(), out compareValue))
                                    {
                                        dictionary.Add(columnName, compareValue);
                                    }
                                    else
                                    {
                                        dictionary.Add(columnName, 0.00M);
                                    }
                                }
                                else if (columnsDataMembersColl[0].DataType.Equals("Int32")
                                    || columnsDataMembersColl[0].DataType.Equals(LandevelDataTypes.Int.ToString()))
                                {
                                    int compareValue = 0;
                                    bool success = int.TryParse(dr[columnName].ToString(), out compareValue);
                                    if (success)
                                    {
                                        dictionary.Add(columnName, compareValue);
                                    }
                                    else
                                    {
                                        dictionary.Add(columnName, 0);
                                    }
                                }
                                else if (columnsDataMembersColl[0].DataType.Equals("Int64"))
                                {
                                    Int64 compareValue = 0;
                                    if (Int64.TryParse(dr[columnName].ToString(), out compareValue))
                                    {
                                        dictionary.Add(columnName, compareValue);
                                    }
                                    else
                                    {
                                        dictionary.Add(columnName, 0);
                                    }
                                }
                            }
                        }
                    }
                }
                // One DynamicReportDataObject is created per DataRow, in table order.
                dynamicReportDataObject = new DynamicReportDataObject(dictionary);
                dynamicReportDataObjectList.Add(dynamicReportDataObject);
            }
            return dynamicReportDataObjectList;
        }
    }
}
