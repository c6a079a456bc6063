/*
 * Decides whether a flag applies to one cell of a data-table-backed statement grid. values[0]
 * gives the column's name and values[1] must be a DataRowView. The row's table must contain both
 * the Type and FontColor columns. If Type is "1", the result is true for the first-side columns
 * (Code, Name, ChildCount and the value columns up to ClosingBalValue). If FontColor is "1", the
 * result is true for the matching columns ending in "2". Everything else, including any exception,
 * gives false. ConvertBack returns two empty strings.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GarbeVik.Helpers
{
    public class BalanceSheetReportNewConverter : MarkupExtension, IMultiValueConverter
    {
        public BalanceSheetReportNewConverter()
        {
        }

        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values,
            Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The `is` test also rules out a null values[1], so the null check below never
                // fails.
                if (values.Count() >= 2 && values[1] is DataRowView)
                {
                    DataRowView rowView = (DataRowView)values[1];
                    if (rowView != null)
                    {
                        DataRow dr = rowView.Row;
                        // Both marker columns must exist; a table missing either one yields false
                        // for every cell.
                        if (dr.Table.Columns.Contains(StatementCols.Type.ToString()))
                        {
                            if (dr.Table.Columns.Contains(StatementCols.FontColor.ToString()))
                            {
                                // Values are compared as strings, so a DBNull cell becomes an
                                // empty string and never equals "1".
                                string accountType = dr[StatementCols.Type.ToString()].ToString();
                                string fontColor = dr[StatementCols.FontColor.ToString()].ToString();
                                string propTypeName = values[0].ToString();
                                if (accountType.Equals("1"))//Assets
                                {
                                    try
                                    {
                                        // Enum.TryParse is case-sensitive here, so the column name
                                        // must match the StatementCols member exactly. It also
                                        // accepts a numeric string, which maps to the member with
                                        // that value.
                                        if (Enum.TryParse(propTypeName, out StatementCols statementCol))
                                        {
                                            // Only these ten first-side members return true; any
                                            // other parsed member, such as one of the "2" columns,
                                            // falls through to the FontColor test.
                                            if (statementCol == StatementCols.Code || statementCol == StatementCols.Name || statementCol == StatementCols.ChildCount
                                                || statementCol == StatementCols.OpenBalValue || statementCol == StatementCols.TargetValue
                                                || statementCol == StatementCols.CurrentValue || statementCol == StatementCols.PreviousValue
                                                || statementCol == StatementCols.DifferenceValue || statementCol == StatementCols.BudgetValue
                                                || statementCol == StatementCols.ClosingBalValue
                                               )
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }

                                }
                                // This test is independent of the Type test. A row with Type "1"
                                // and FontColor "1" returns true for both the first-side and the
                                // "2" column sets.
                                if (fontColor.Equals("1"))//Liabilities
                                {
                                    try
                                    {
                                        if (Enum.TryParse(propTypeName, out StatementCols statementCol))
                                        {
                                            // Mirrors the first-side list, member for member, with
                                            // the "2" variants.
                                            if (statementCol == StatementCols.Code2 || statementCol == StatementCols.Name2 || statementCol == StatementCols.ChildCount2
                                                 || statementCol == StatementCols.OpenBalValue2 || statementCol == StatementCols.TargetValue2
                                                 || statementCol == StatementCols.CurrentValue2 || statementCol == StatementCols.PreviousValue2
                                                 || statementCol == StatementCols.DifferenceValue2 || statementCol == StatementCols.BudgetValue2
                                                 || statementCol == StatementCols.ClosingBalValue2
                                                )
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                            }
                        }
                    }

                }
                // Reached when the row matched neither set for this column, or when an input was
                // not in the expected shape.
                return false;
            }
            catch
            {
                return false;
            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes,
            object parameter, CultureInfo culture)
        {
            object objRowBackground = "";
            object objForeground = "";
            return new object[] { objRowBackground, objForeground };

        }

    }
}
