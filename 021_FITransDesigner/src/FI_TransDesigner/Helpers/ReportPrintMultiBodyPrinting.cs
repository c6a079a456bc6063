/*
 * Sends a report that has two body sections, Body1 and Body2, to the print helpers, either to
 * design the print layout or to print the data. The design path gives each body a dictionary of
 * its distinct column names, and the print path gives each body its rows as dictionaries. Both
 * pass the report's option values as the header data. Totals for decimal and numeric columns are
 * summed across rows, with any text that does not parse counted as zero.
 */
using CalroVio.Enums;
using FI_PrintHelpLib.Helpers;
using GarbeVik;
using GarbeVik.Models;
using FI_TransDesigner.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FI_TransDesigner.Helpers
{
    public class ReportPrintMultiBodyPrinting
    {
        /// <summary>
        /// Column names are the only thing the designer gets from each body. Every value is an
        /// empty placeholder object.
        /// </summary>
        public void MultiBodyPrintDesignProcess(List<LandevelReportColumnsData> body1ReportCols, List<LandevelReportColumnsData> body2ReportCols, DynamicUserReports optionsDesign)
        {
            try
            {

                var printHelp = new PrintDesignHelper(optionsDesign._menuItemId);
                // Selects the ReportFI print mode for this designer session.
                printHelp.selectedPrintMode = LandevelPrintMode.ReportFI.ToString();

                var body1Dict = new Dictionary<string, object>();
                foreach (var itm in body1ReportCols)
                {
                    // A column name listed twice becomes one designer field.
                    if (!body1Dict.ContainsKey(itm.ColumnName))
                    {
                        body1Dict.Add(itm.ColumnName, new object());
                    }
                }

                var body2Dict = new Dictionary<string, object>();
                foreach (var itm in body2ReportCols)
                {
                    if (!body2Dict.ContainsKey(itm.ColumnName))
                    {
                        body2Dict.Add(itm.ColumnName, new object());
                    }
                }

                List<PrintingDataObjects> printReportObjList = new List<PrintingDataObjects>();
                printReportObjList.Add(new PrintingDataObjects() { Name = "Body1", Obj = body1Dict });
                printReportObjList.Add(new PrintingDataObjects() { Name = "Body2", Obj = body2Dict });

                // Without option data the designer is never opened, and the call does nothing.
                if (optionsDesign.reportData._reportOptData != null)
                {
                    printHelp.PrintDesignProcess(optionsDesign.reportData._reportOptData._MyDict, printReportObjList, (new Dictionary<string, object>()));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only when the report is not a tree view and the print call completed. A
        /// tree-view report, or any exception, returns false.
        /// </summary>
        public bool MultiBodyPrintPrintProcess(List<LandevelReportColumnsData> body1ReportCols, List<LandevelReportColumnsData> body2ReportCols, DataTable body1DT, 
                                                DataTable body2DT, DynamicUserReports optionsDesign)
        {
            try
            {
                if (optionsDesign.reportData.RequiredTreeView == 0)
                {
                    var printHelp = new PrintProcessHelper(optionsDesign._menuItemId, optionsDesign._menuItemName);

                    var body1List = optionsDesign._design.GetDataTableDictionaryList(body1DT);
                    var body2List = optionsDesign._design.GetDataTableDictionaryList(body2DT);

                    // Only columns typed Decimal or Numeric are totalled.
                    var body1ReportTotal = body1ReportCols.Where(x => x.DataType.Equals(LandevelDataTypes.Decimal.ToString()) || x.DataType.Equals(LandevelDataTypes.Numeric.ToString())).ToList();
                    var body1RequiredTotalDict = new Dictionary<string, object>();
                    if (body1ReportTotal.Count > 0)
                    {
                        foreach (var colData in body1ReportTotal)
                        {
                            // A column is summed only when the first row has that key. Rows
                            // without the key are skipped in the sum.
                            if (!body1RequiredTotalDict.ContainsKey(colData.ColumnName) && body1List.Count > 0 && body1List[0].ContainsKey(colData.ColumnName))
                            {
                                // Each cell is parsed through SumDecimalValue. For example, Amount
                                // cells "10.5", "abc" and "4" total 14.5.
                                body1RequiredTotalDict.Add(colData.ColumnName, body1List.Where(y => y.ContainsKey(colData.ColumnName)).Sum(x => SumDecimalValue(x[colData.ColumnName].ToString())));
                            }
                        }
                    }

                    var body2ReportTotal = body2ReportCols.Where(x => x.DataType.Equals(LandevelDataTypes.Decimal.ToString()) || x.DataType.Equals(LandevelDataTypes.Numeric.ToString())).ToList();
                    if (body2ReportTotal.Count > 0)
                    {
                        foreach (var colData in body2ReportTotal)
                        {
                            // Body2 totals go into the same dictionary. A Body2 column whose name
                            // was already totalled from Body1 is skipped, so the Body1 total is
                            // kept.
                            if (!body1RequiredTotalDict.ContainsKey(colData.ColumnName) && body2List.Count > 0 && body2List[0].ContainsKey(colData.ColumnName))
                            {
                                body1RequiredTotalDict.Add(colData.ColumnName, body2List.Where(y => y.ContainsKey(colData.ColumnName)).Sum(x => SumDecimalValue(x[colData.ColumnName].ToString())));
                            }
                        }
                    }

                    var body1ReportVisibleCols = body1ReportCols.Where(x => x.IsHidden.Equals(0)).ToList();

                    List<PrintingDataObjects> printReportObjList = new List<PrintingDataObjects>();
                    printReportObjList.Add(new PrintingDataObjects() { Name = "Body1", ObjList = body1List});
                    printReportObjList.Add(new PrintingDataObjects() { Name = "Body2", ObjList = body2List });

                    // The option values are passed as the header data, with the two bodies' row
                    // lists.
                    printHelp.PrintProcessForAll(optionsDesign.reportData._reportOptData._MyDict, printReportObjList, (new Dictionary<string, object>()), 0);

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Parses with decimal.TryParse, which uses the current culture. Text that fails to parse,
        /// such as an empty string, gives 0.
        /// </summary>
        private decimal SumDecimalValue(string value)
        {
            decimal val = new decimal(0.00);

            Decimal.TryParse(value, out val);

            return val;
        }
    }
}
