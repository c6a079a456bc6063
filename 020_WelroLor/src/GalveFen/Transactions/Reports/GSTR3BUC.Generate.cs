/*
 * Checks the options, reads the template, queries the database, fills the rows and exports them,
 * in that order. Any failed check stops the run at once with an information message, and nothing
 * is exported. The monthly rows use the same selected month list as the branch-wise query, and
 * both come from _reportData's option list. Any exception from any step ends the run and is shown
 * as an error message, with nothing rethrown.
 */
using GarbeVik.Helpers;
using GarbeVik.Models;
using GarbeVik.TaxReports;
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GalveFen.Transactions.Reports
{
    public partial class GSTR3BUC
    {
        /// <summary>
        /// The Generate button: reads the template rows from HelperFiles\GSTR3B.xlsx, totals the
        /// chosen months (and branches, when any is chosen) in the database, fills the rows and
        /// exports them to an Excel file whose folder is then opened.
        /// </summary>
        public void GenerateButtonClickProcess()
        {
            try
            {
                List<LandevelReportColumnsData> selMonthsList = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals("Month")).ToList();
                // The conditions short-circuit, so a missing Month option stops before [0] is
                // indexed and a null list stops before Count is read. CheckMonthSelected only runs
                // on a non-empty list.
                if (selMonthsList.Count == 0 || selMonthsList[0].combocheckBoxList == null || selMonthsList[0].combocheckBoxList.Count == 0 || !CheckMonthSelected(selMonthsList))
                {
                    _msgh.MessageBox(MessageType.Information, "Please select month.");
                    return;
                }
                // The month ids are passed as strings; for example, ticked items with Id 4 and 5
                // give {"4", "5"}.
                string[] monthList = selMonthsList[0].combocheckBoxList.Where(x => x.Selected).Select(x => x.Id.ToString()).ToArray();

                // A branch option counts only when at least one of its items is ticked. When no
                // branch is ticked the report uses the query over all branches.
                List<LandevelReportColumnsData> selBranchList = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals(FCols.BranchId.ToString())
                    && x.combocheckBoxList != null && x.combocheckBoxList.Any(y => y.Selected)).ToList();

                string filePath = GetBaseDirectoryPathWithFileNameForAuto("GSTR3B.xlsx");
                if (!File.Exists(filePath))
                {
                    _msgh.MessageBox(MessageType.Information, "File not found: " + filePath);
                    return;
                }
                GetDataFromFile(filePath);

                string result = selBranchList.Count > 0
                    ? GetBranchWiseDataFromDataBase(selMonthsList, monthList, selBranchList)
                    : GetDataFromDataBase(selMonthsList, monthList);

                // A null or empty result gives null instead of reaching XElement.Parse. A root
                // with no child elements is treated the same as no data.
                XElement resultXEle = string.IsNullOrEmpty(result) ? null : XElement.Parse(result);
                if (resultXEle == null || !resultXEle.HasElements)
                {
                    _msgh.MessageBox(MessageType.Information, "No data for export file.");
                    return;
                }

                FillingData(resultXEle.Elements().ToList());
                string excelFilePath = new GSTR3BExpHelper().ExportReportProcess(ColumnsHeaderDataList(), "GSTR3B", exportList.Cast<object>(), null, null, _reportData);
                // When the export returns no path, no success message is shown and no folder is
                // opened.
                if (!string.IsNullOrEmpty(excelFilePath))
                {
                    _msgh.MessageBox(MessageType.Information, "Report Exported Successfully.");
                    new TaxReportsHelper().OpenFileSavedFolder(excelFilePath);
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }
    }
}
