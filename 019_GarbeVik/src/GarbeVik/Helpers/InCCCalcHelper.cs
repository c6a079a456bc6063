/*
 * Fills converted-currency columns in a report grid's backing DataTable, but only when
 * IntegrationTypeValidation returns true. CaluclateInCCColumn finds the grid columns whose field
 * names contain "InCC" and makes sure each one has a decimal column in the table. It then writes
 * each row's base value multiplied by that row's ExchangeRate, computed by GetInCCValue.
 */
using TellaDex.Helpers;
using GarbeVik.Models;
using GarbeVik.ReportByDataTable;
using System;
using System.Data;
using System.Linq;

namespace GarbeVik.Helpers
{
    public class InCCCalcHelper
    {
        /// <summary>
        /// Needs the grid columns and bodyDataSource to be loaded already. It overwrites the
        /// converted cells of all rows each time it runs, so calling it again after the data
        /// changes refreshes them.
        /// </summary>
        public void CaluclateInCCColumn(ReportDataTableDevExpGridControl gridControl)
        {
            var isInCC = new ZRAHelper().IntegrationTypeValidation();
            if (isInCC)
            {
                // When the ExchangeRate column is absent it is added empty, so the converted values
                // fall back to a rate of 1; when it already exists its rates are applied to the
                // base values.
                if (!gridControl._viewModel.bodyDataSource.Columns.Contains("ExchangeRate"))
                {
                    gridControl._viewModel.bodyDataSource.Columns.Add("ExchangeRate", typeof(int));
                }

                if (gridControl != null && gridControl.Columns != null && gridControl.Columns.Count > 0 && gridControl._viewModel != null && gridControl._viewModel.bodyDataSource != null)
                {
                    var collist = gridControl.Columns.Where(x => x.FieldName.Contains("InCC")).ToList();
                    if (collist != null && collist.Count > 0)
                    {
                        for (var l = 0; l < collist.Count; l++)
                        {
                            if (collist[l].Tag != null && collist[l].Tag is LandevelReportColumnsData)
                            {
                                var bindingObj = collist[l].Tag as LandevelReportColumnsData;
                                // BalanceInCC is left untouched. For any other column the base
                                // name is the column name with "InCC" removed, so "DebitInCC"
                                // reads from "Debit". If that base column is not in the table,
                                // nothing is written.
                                if (bindingObj != null && !bindingObj.ColumnName.Equals("BalanceInCC"))
                                {
                                    string oldColName = bindingObj.ColumnName.Replace("InCC", "");
                                    if (!gridControl._viewModel.bodyDataSource.Columns.Contains(collist[l].FieldName.ToString()))
                                    {
                                        gridControl._viewModel.bodyDataSource.Columns.Add(collist[l].FieldName.ToString(), typeof(decimal));
                                    }

                                    if (gridControl._viewModel.bodyDataSource.Columns.Contains(oldColName))
                                    {
                                        // Select is lazy, so the ToList call is what makes the
                                        // lambda run and write each row. Because ToList runs
                                        // inside this loop iteration, the captured index l still
                                        // points at the current column.
                                        var lst = gridControl._viewModel.bodyDataSource.AsEnumerable().Select(x =>
                                        {
                                            x[collist[l].FieldName.ToString()] = GetInCCValue(x["ExchangeRate"].ToString(), x[oldColName].ToString());
                                            return x;
                                        }).ToList();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns rate times value. Text that does not parse counts as 0, and a rate of 0 becomes
        /// 1. So rate "2.5" with value "40" gives 100, an empty rate with "40" gives 40, and an
        /// unparsable value gives 0.
        /// </summary>
        private decimal GetInCCValue(string exchangeRate, string columnValue)
        {
            decimal rate = 0.00M;
            decimal colValue = 0.00M;
            decimal.TryParse(exchangeRate, out rate);
            decimal.TryParse(columnValue, out colValue);

            if (rate == 0.00M)
            {
                rate = 1.00M;
            }

            return rate * colValue;
        }
    }
}
