/*
 * Fills report columns whose values come from a stored formula over other columns of the same row,
 * either as a running total down the rows or as a separate value for each row, and can also
 * evaluate a formula over whole-column totals. GetCumulativeColData reads a column's settings from
 * the database. ReportCumulativeProcess then picks the report columns typed as cumulative and, for
 * each one, sends each row to DontCumulateProcess or the whole set of rows to a CumulativeProcess
 * overload. Formulas name their inputs with the letters a to j, which GetIndex turns into
 * positions in the parameter array; the formula methods swap those letters for values and evaluate
 * the text with DataTable.Compute. Results are written back into the rows as formatted strings
 * with a sign-dependent prefix and suffix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik.Models;
using GarbeVik.ReportByDataTable;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Declares no fields, so every call works only on the arguments passed in and a copy of the
    /// struct shares nothing with the original.
    /// </summary>
    public struct CumulativeColumnHelper
    {
        /// <summary>
        /// Works on every row of the table in its row order. Each cumulative column's
        /// CumulativeColData must already be filled in, for example by GetCumulativeColData;
        /// columns without it are skipped. Any exception stops the remaining columns and is shown
        /// in a message box instead of reaching the caller.
        /// </summary>
        public void ReportCumulativeProcess(DataTable dt, List<LandevelReportColumnsData> reportColsList)
        {
            try
            {
                // Selects by comparing DataType with the enum name as a string, so the match is
                // exact and case-sensitive.
                List<LandevelReportColumnsData> cumulativeCols = reportColsList.Where(x => x.DataType.Equals(LandevelDataTypes.CumulativeColumn.ToString())).ToList();
                if (cumulativeCols != null && cumulativeCols.Count() > 0)
                {
                    for (int colcnt = 0; colcnt < cumulativeCols.Count(); colcnt++)
                    {
                        if (cumulativeCols[colcnt].CumulativeColData != null)
                        {
                            CumulativeColumnData ccData = cumulativeCols[colcnt].CumulativeColData;
                            if (ccData != null)
                            {
                                // A flag of exactly 1 gives each row its own value; any other
                                // value, including 0, gives a running total down the rows.
                                if (ccData.DontCumulative == 1)
                                {
                                    for (int rwcnt = 0; rwcnt < dt.Rows.Count; rwcnt++)
                                    {
                                        // Each row's values are copied into a dictionary of
                                        // strings keyed by column name. DontCumulateProcess
                                        // works out its result from this copy and writes it
                                        // back to the table.
                                        Dictionary<string, string> dict = dt.Rows[rwcnt].Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => dt.Rows[rwcnt][c].ToString());
                                        if (dict != null && dict != null)
                                        {
                                            DontCumulateProcess(ccData, dict, dt.Rows[rwcnt]);
                                        }
                                    }
                                }
                                else
                                {
                                    CumulativeProcess(ccData, dt);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Same routing as the DataTable overload, but over the rows the grid currently shows.
        /// Results are written into the grid's underlying DataRows, so the source table itself is
        /// changed.
        /// </summary>
        public void ReportCumulativeProcess(ReportDataTableDevExpGridControl gc, List<LandevelReportColumnsData> reportColsList)
        {
            try
            {
                List<LandevelReportColumnsData> cumulativeCols = reportColsList.Where(x => x.DataType.Equals(LandevelDataTypes.CumulativeColumn.ToString())).ToList();
                if (cumulativeCols != null && cumulativeCols.Count() > 0)
                {


                    // Collects the underlying rows in visible-index order, so a running total
                    // follows the grid's displayed order rather than the table's row order;
                    // handles for which GetRow gives null are skipped.
                    List<DataRow> drList = new List<DataRow>();
                    for (int i = 0; i < gc.VisibleRowCount; i++)
                    {
                        DataRowView dr = (DataRowView)gc.GetRow(gc.GetRowHandleByVisibleIndex(i));
                        if (dr != null)
                        {
                            DataRow clnRow = dr.Row;
                            drList.Add(clnRow);
                        }
                    }
                    // The row list is built once and reused for every cumulative column.
                    for (int colcnt = 0; colcnt < cumulativeCols.Count(); colcnt++)
                    {
                        if (cumulativeCols[colcnt].CumulativeColData != null)
                        {
                            CumulativeColumnData ccData = cumulativeCols[colcnt].CumulativeColData;
                            if (ccData != null)
                            {
                                if (ccData.DontCumulative == 1)
                                {
                                    for (int rwcnt = 0; rwcnt < drList.Count; rwcnt++)
                                    {
                                        Dictionary<string, string> dict = drList[rwcnt].Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => drList[rwcnt][c].ToString());
                                        if (dict != null && dict != null)
                                        {
                                            DontCumulateProcess(ccData, dict, drList[rwcnt]);
                                        }
                                    }
                                }
                                else
                                {
                                    CumulativeProcess(ccData, drList);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// Running total over the given rows in list order. The formula is evaluated on each row's
        /// values and added to the total, and the row then receives the total so far, not its own
        /// value. Example: formula a-b with parameters Credit,Debit; row 1 has Credit 100 and Debit
        /// 40, giving 60; row 2 has Credit 10 and Debit 50, giving -40. The rows receive 60.00 and
        /// 20.00, each wrapped in the positive prefix and suffix.
        /// </summary>
        private void CumulativeProcess(CumulativeColumnData ccData, List<DataRow> drList)
        {
            try
            {
                // With no parameters no letter can be resolved, so the column is left untouched.
                if (ccData.parameterArray != null && ccData.parameterArray.Count() > 0)
                {
                    decimal cumulativeValue = 0;
                    for (int rwcnt = 0; rwcnt < drList.Count; rwcnt++)
                    {
                        Dictionary<string, string> dict = drList[rwcnt].Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => drList[rwcnt][c].ToString());
                        if (dict != null && dict != null)
                        {
                            object result = CumulativeFormulaCalculation(ccData.Formula, ccData.parameterArray, dict);
                            if (result != null)
                            {
                                string resultStr = string.Empty;
                                decimal resultDecimal = 0;
                                // A result that does not parse as a decimal counts as 0, so that
                                // row still gets the unchanged running total.
                                decimal.TryParse(result.ToString(), out resultDecimal);
                                // The total starts at 0, so both branches give the same value for
                                // the first row. A row whose formula evaluation returns null is
                                // skipped: its cell is not written and the total does not change.
                                if (rwcnt == 0)
                                {
                                    cumulativeValue = resultDecimal;
                                }
                                else
                                {
                                    cumulativeValue += resultDecimal;
                                }
                                // Zero gets no prefix or suffix. A negative total keeps its minus
                                // sign only when DontAbsolute is 1. Otherwise the sign is dropped
                                // and only the negative prefix and suffix mark it; for example,
                                // -20 becomes NegativePrefix + "20.00" + NegativeSuffix.
                                if (cumulativeValue > 0)
                                {
                                    resultStr = ccData.PositivePrefix + cumulativeValue.ToString("0.00") + ccData.PositiveSuffix;
                                }
                                else if (cumulativeValue < 0)
                                {
                                    if (ccData.DontAbsolute == 1)
                                    {
                                        resultStr = ccData.NegativePrefix + cumulativeValue.ToString("0.00") + ccData.NegativeSuffix;
                                    }
                                    else
                                    {
                                        resultStr = ccData.NegativePrefix + Math.Abs(cumulativeValue).ToString("0.00") + ccData.NegativeSuffix;
                                    }
                                }
                                else
                                {
                                    resultStr = cumulativeValue.ToString("0.00");
                                }

                                if (drList[rwcnt].Table.Columns.Contains(ccData.ColumnName))
                                {
                                    drList[rwcnt][ccData.ColumnName] = resultStr;
                                }
                                else
                                {
                                    // Columns.Add with only a name creates a string column, so the
                                    // formatted text fits, and later rows find the column already
                                    // present.
                                    drList[rwcnt].Table.Columns.Add(ccData.ColumnName);
                                    drList[rwcnt][ccData.ColumnName] = resultStr;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }

        }
        /// <summary>
        /// Per-row value. Works out the row's own result from its values and writes it into the
        /// row, adding the column to the table when it lacks it. It always uses the absolute value
        /// for negatives and does not check DontAbsolute. The target column is first removed from
        /// the dictionary, so the formula never reads the row's old value of it.
        /// </summary>
        private void DontCumulateProcess(CumulativeColumnData ccData, Dictionary<string, string> dict, DataRow row)
        {
            dict.Remove(ccData.ColumnName);
            if (ccData.parameterArray != null && ccData.parameterArray.Count() > 0)
            {
                object result = DontCumulativeFormulaCalculation(ccData.Formula, ccData.parameterArray, dict);
                if (result != null)
                {
                    string resultStr = string.Empty;
                    decimal resultDecimal = 0;
                    decimal.TryParse(result.ToString(), out resultDecimal);
                    if (resultDecimal > 0)
                    {
                        resultStr = ccData.PositivePrefix + resultDecimal.ToString("0.00") + ccData.PositiveSuffix;
                    }
                    else if (resultDecimal < 0)
                    {
                        resultStr = ccData.NegativePrefix + Math.Abs(resultDecimal).ToString("0.00") + ccData.NegativeSuffix;
                    }
                    else
                    {
                        resultStr = resultDecimal.ToString("0.00");
                    }

                    if (!row.Table.Columns.Contains(ccData.ColumnName))
                    {
                        row.Table.Columns.Add(ccData.ColumnName);
                    }
                    row[ccData.ColumnName] = resultStr;

                }

            }
        }
        /// <summary>
        /// DataTable version of the running total. It follows the table's row order and commits the
        /// table after each row is written.
        /// </summary>
        private void CumulativeProcess(CumulativeColumnData ccData, DataTable dt)
        {
            try
            {
                if (ccData.parameterArray != null && ccData.parameterArray.Count() > 0)
                {
                    decimal cumulativeValue = 0;
                    for (int rwcnt = 0; rwcnt < dt.Rows.Count; rwcnt++)
                    {
                        Dictionary<string, string> dict = dt.Rows[rwcnt].Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => dt.Rows[rwcnt][c].ToString());
                        if (dict != null && dict != null)
                        {
                            object result = CumulativeFormulaCalculation(ccData.Formula, ccData.parameterArray, dict);
                            if (result != null)
                            {
                                string resultStr = string.Empty;
                                decimal resultDecimal = 0;
                                decimal.TryParse(result.ToString(), out resultDecimal);
                                if (rwcnt == 0)
                                {
                                    cumulativeValue = resultDecimal;
                                }
                                else
                                {
                                    cumulativeValue += resultDecimal;
                                }
                                if (cumulativeValue > 0)
                                {
                                    resultStr = ccData.PositivePrefix + cumulativeValue.ToString("0.00") + ccData.PositiveSuffix;
                                }
                                else if (cumulativeValue < 0)
                                {
                                    if (ccData.DontAbsolute == 1)
                                    {
                                        resultStr = ccData.NegativePrefix + cumulativeValue.ToString("0.00") + ccData.NegativeSuffix;
                                    }
                                    else
                                    {
                                        resultStr = ccData.NegativePrefix + Math.Abs(cumulativeValue).ToString("0.00") + ccData.NegativeSuffix;
                                    }
                                }
                                else
                                {
                                    resultStr = cumulativeValue.ToString("0.00");
                                }

                                if (dt.Columns.Contains(ccData.ColumnName))
                                {
                                    dt.Rows[rwcnt][ccData.ColumnName] = resultStr;
                                    // AcceptChanges resets the row state to Unchanged, so the
                                    // computed values do not appear as pending edits; the
                                    // table-wide call below does the same for the row where the
                                    // column was just added.
                                    dt.Rows[rwcnt].AcceptChanges();
                                }
                                else
                                {
                                    dt.Columns.Add(ccData.ColumnName);
                                    dt.Rows[rwcnt][ccData.ColumnName] = resultStr;
                                }
                                dt.AcceptChanges();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }

        }
        /// <summary>
        /// Substitutes row values for the letter tokens and evaluates the text. The formula is
        /// split on + - * / ( ), and each piece that is exactly one of the letters a to j is
        /// replaced everywhere in the formula by the string value of the matching column. Pieces
        /// with spaces, or a letter whose column is not in the row, stay as they are. Example:
        /// formula a*b with parameters Qty,Rate and a row with Qty=3 and Rate=2.5 gives 3*2.5,
        /// which evaluates to 7.5. Any exception, such as a letter past the end of the parameter
        /// array, gives null.
        /// </summary>
        private object CumulativeFormulaCalculation(string formula, string[] colParameters, Dictionary<string, string> dict)
        {

            try
            {
                char[] operatorChars = { '+', '-', '*', '/', '(', ')' };
                var spltarry = formula.Split(operatorChars);
                if (spltarry != null && spltarry.Count() > 0)
                {

                    for (int cnt = 0; cnt < spltarry.Count(); cnt++)
                    {
                        int index = GetIndex(spltarry[cnt].ToString());
                        if (index >= 0)
                        {
                            string colname = colParameters[index];
                            if (dict.ContainsKey(colname))
                            {
                                decimal chk = 0;
                                decimal.TryParse(dict[colname].ToString(), out chk);
                                formula = formula.Replace(spltarry[cnt], dict[colname].ToString());
                            }
                        }
                    }
                    // The new empty DataTable is used only for its expression evaluator, and the
                    // filter argument is empty.
                    return new DataTable().Compute(formula, "");
                }
            }
            catch { }
            return null;
        }


        /// <summary>
        /// Loads the settings of one cumulative column from dbo.LandevelCumulative, using the first
        /// matching row, or returns null when there is none. Single quotes in the name are doubled
        /// before it goes into the query text.
        /// </summary>
        public CumulativeColumnData GetCumulativeColData(string columnName)
        {
            string selectquery = " select * from dbo.LandevelCumulative where ColumnName= '" + (columnName ?? string.Empty).Replace("'", "''") + "'";
            var ccDt = new GetDataBaseResultHelper().GetDataTableByQuery(selectquery);
            if (ccDt != null && ccDt.Rows.Count > 0)
            {
                CumulativeColumnData cc = new CumulativeColumnData();
                cc.ColumnName = columnName;
                cc.Parameter = ccDt.Rows[0]["Parameter"].ToString();
                if (!string.IsNullOrEmpty(cc.Parameter))
                {
                    // The order of the comma-separated entries defines the letters: the first
                    // entry is a, the second b, and so on. Each entry longer than two characters
                    // loses its first three characters, so an entry of exactly three becomes empty
                    // and shorter ones are kept whole.
                    cc.parameterArray = cc.Parameter.Split(',');
                    for (int pcnt = 0; pcnt < cc.parameterArray.Count(); pcnt++)
                    {
                        if (!string.IsNullOrEmpty(cc.parameterArray[pcnt]) && cc.parameterArray[pcnt].Length > 2)
                        {
                            cc.parameterArray[pcnt] = cc.parameterArray[pcnt].Remove(0, 3);
                        }
                    }
                }
                cc.Formula = ccDt.Rows[0]["Formula"].ToString();
                cc.NegativeSuffix = ccDt.Rows[0]["NegativeSuffix"].ToString();
                cc.PositiveSuffix = ccDt.Rows[0]["PositiveSuffix"].ToString();
                cc.NegativePrefix = ccDt.Rows[0]["NegativePrefix"].ToString();
                cc.PositivePrefix = ccDt.Rows[0]["PositivePrefix"].ToString();
                cc.DontCumulative = Convert.ToInt32(ccDt.Rows[0]["DontCumulative"]);
                // DontAbsolute is assigned only when the stored value is not DBNull; otherwise it
                // keeps the model's default.
                if (ccDt.Rows[0]["DontAbsolute"] != null && ccDt.Rows[0]["DontAbsolute"] != DBNull.Value)
                {
                    cc.DontAbsolute = Convert.ToInt32(ccDt.Rows[0]["DontAbsolute"]);
                }
                return cc;
            }
            return null;
        }

        /// <summary>
        /// Same substitution and evaluation as CumulativeFormulaCalculation, used for values
        /// computed per row; the caller passes a row copy from which the target column has been
        /// removed.
        /// </summary>
        private object DontCumulativeFormulaCalculation(string formula, string[] colParameters, Dictionary<string, string> dict)
        {
            try
            {
                char[] operatorChars = { '+', '-', '*', '/', '(', ')' };
                var spltarry = formula.Split(operatorChars);
                if (spltarry != null && spltarry.Count() > 0)
                {

                    for (int cnt = 0; cnt < spltarry.Count(); cnt++)
                    {
                        int index = GetIndex(spltarry[cnt].ToString());
                        if (index >= 0)
                        {
                            string colname = colParameters[index];
                            if (dict.ContainsKey(colname))
                            {
                                formula = formula.Replace(spltarry[cnt], dict[colname].ToString());
                            }
                        }
                    }
                    return new DataTable().Compute(formula, "");
                }
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Maps the letters a to j to positions 0 to 9 in the parameter array, so a formula can use
        /// at most ten inputs. Any other text, including upper-case letters or the empty piece
        /// between two adjacent operators, gives -1 and is left in the formula.
        /// </summary>
        private int GetIndex(string parameter)
        {
            switch (parameter)
            {
                case "a":
                    {
                        return 0;
                    }
                case "b":
                    {
                        return 1;
                    }
                case "c":
                    {
                        return 2;
                    }
                case "d":
                    {
                        return 3;

                    }
                case "e":
                    {
                        return 4;
                    }
                case "f":
                    {
                        return 5;
                    }
                case "g":
                    {
                        return 6;
                    }
                case "h":
                    {
                        return 7;
                    }
                case "i":
                    {
                        return 8;

                    }
                case "j":
                    {
                        return 9;

                    }
                default:
                    {
                        return -1;
                    }
            }
        }



        /// <summary>
        /// Evaluates the formula once over column totals instead of per row. Each letter is
        /// replaced by the sum of its column over all rows of the table, and the result of Compute
        /// is returned. Example: a+b with column sums 300 and 50 becomes 300+50, which evaluates to
        /// 350. Returns null if anything throws.
        /// </summary>
        internal object GetSummaryValues(CumulativeColumnData ccData, DataTable dt)
        {
            try
            {
                var formula = ccData.Formula;
                char[] operatorChars = { '+', '-', '*', '/', '(', ')' };
                var spltarry = ccData.Formula.Split(operatorChars);
                if (spltarry != null && spltarry.Count() > 0)
                {

                    for (int cnt = 0; cnt < spltarry.Count(); cnt++)
                    {
                        int index = GetIndex(spltarry[cnt].ToString());
                        if (index >= 0)
                        {
                            var colname = ccData.parameterArray[index];
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // Field<decimal> reads each value as a decimal, so the column must
                                // hold decimal values. A null or empty table leaves the letter in
                                // the formula.
                                decimal sum = dt.AsEnumerable().Sum(row => row.Field<decimal>(colname));
                                formula = formula.Replace(spltarry[cnt], sum.ToString());
                            }
                        }
                    }
                    return new DataTable().Compute(formula, "");

                }
            }
            catch { }
            return null;
        }
    }
}
