/*
 * Builds an editable on/off list of the options tied to the literal module name "FI Finance" and
 * saves the user's edits. It follows the same flow as the accounts screen. The constructor loads
 * the stored options, then GetFIFinanceOptionList adds one row per matching OptionNames member
 * with its stored or default Enable value, and keeps the loaded table as the baseline. On Save,
 * the unfiltered body table and that baseline go to OptionsHelper.SaveProcessForGenOptions under
 * "FI Finance".
 */
using CalroVio;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace JalveRio.Options
{
    public class FIFinanceOptionsUC : DynamicUserReports
    {
        /// <summary>
        /// Baseline table as loaded. Rows are accepted, so only later edits differ from it.
        /// </summary>
        private DataTable olddt;
        private List<OptionsData> existingOptionsList;
        public FIFinanceOptionsUC(int menuItemId, LandevelUserReportData reportData,
          bool isPivotButton) : base(menuItemId, reportData, false)
        {
            OptionsHelper helper = new OptionsHelper();
            existingOptionsList = helper.GetExistingOptionsListFromDatabase();
            // Runs after existingOptionsList is assigned, because the loop below looks up each
            // option in it.
            GetFIFinanceOptionList();
        }

        public override object RestoreDefaultConfig()
        {
            var header = new Designs.GenOptionsDesign();
            return header.ReportDesign();
        }

        public void GetFIFinanceOptionList()
        {
            olddt = _design.GetBodyDataSource();
            foreach (Enums.OptionNames en in Enum.GetValues(typeof(Enums.OptionNames)))
            {
                // An option belongs here when its enum description is exactly "FI Finance". The
                // comparison is ordinal and case-sensitive, so "Fi Finance" would not match.
                if (LoginUserSession.GetEnumDescription((Enum)en) == "FI Finance")
                {
                    DataRow dr = olddt.NewRow();
                    dr["OptionName"] = en.ToString();
                    // Both the option name and the module must match. If several stored entries
                    // match, lst[0] supplies the value. If none match, the row is disabled.
                    var lst = existingOptionsList.Where(x => x.OptionName.Equals(en.ToString()) && x.Module.Equals("FI Finance")).ToList();
                    if (lst.Count >0)
                    {
                        dr["Enable"] = lst[0].Enable;
                    }
                    else
                    {
                        dr["Enable"] = false;
                    }
                    olddt.Rows.Add(dr);  
                    // Marks the row Unchanged, so a freshly loaded row is not reported as an
                    // insert.
                    dr.AcceptChanges(); 
                }
            }    
            _design.SetBodyDataSource(olddt);
            olddt.AcceptChanges();
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // when clicked on the Save button
            if (columnData != null && columnData.ColumnName == "Save")
            {
                // Reads the body through GetBodyDataSourceWithoutFilter rather than
                // GetBodyDataSource.
                DataTable newdt = _design.GetBodyDataSourceWithoutFilter();
                OptionsHelper helper = new OptionsHelper();
                // The module string here must stay identical to the one used when loading, or
                // saved entries won't be matched on the next load.
                helper.SaveProcessForGenOptions("FI Finance", newdt, olddt);
            }
        }

    }
}
