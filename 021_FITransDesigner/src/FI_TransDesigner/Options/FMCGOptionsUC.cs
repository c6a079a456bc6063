/*
 * Shows and saves the on/off state of each option whose enum description is the FMCG module. The
 * constructor loads all stored option records, then fills the grid body with one row per FMCG
 * option. The Save toolbar button hands the current body and the loaded snapshot to OptionsHelper,
 * which stores the new states and logs what changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using JalveRio.Options;
using JalveRio.Options.Designs;

namespace FI_TransDesigner.Options
{
    public class FMCGOptionsUC : DynamicUserReports
    {
        /// <summary>
        /// Snapshot of the body table as loaded. Its rows carry the loaded Enable values as their
        /// Original version, which the change history compares against.
        /// </summary>
        DataTable olddt;
        List<OptionsData> existingOptionsList;
        public FMCGOptionsUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false, null)
        {
            OptionsHelper helper;
            // Must run before GetFMCGOptionList, whose row lookups read this list.
            existingOptionsList = helper.GetExistingOptionsListFromDatabase();
            GetFMCGOptionList();
        }

        public override object RestoreDefaultConfig()
        {
            JalveRio.Options.Designs.GenOptionsDesign design;
            return design.ReportDesign();
        }

        public void GetFMCGOptionList()
        {
            olddt = _design.GetBodyDataSource();

            foreach (OptionNames optionName in Enum.GetValues(typeof(OptionNames)))
            {
                if (LoginUserSession.GetEnumDescription(optionName) == OptionModules.FMCG.ToString())
                {
                    DataRow row = olddt.NewRow();
                    row["OptionName"] = optionName.ToString();
                    // A stored record must match both the name and the module, and the first match
                    // wins. With no match, the option shows as disabled.
                    List<OptionsData> existingData = existingOptionsList.Where(x => x.OptionName.Equals(optionName.ToString()) && x.Module.Equals(OptionModules.FMCG.ToString())).ToList();
                    if (existingData.Count > 0)
                    {
                        row["Enable"] = existingData[0].Enable;
                    }
                    else
                    {
                        row["Enable"] = false;
                    }
                    olddt.Rows.Add(row);
                    // Accepting each row makes its loaded Enable the Original version, which the
                    // history builder in OptionsHelper reads later.
                    row.AcceptChanges();
                }

            }
            _design.SetBodyDataSource(olddt);
            olddt.AcceptChanges();
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName == "Save")
            {
                DataTable newdt = _design.GetBodyDataSourceWithoutFilter();
                OptionsHelper helper;
                helper.SaveProcessForGenOptions(OptionModules.FMCG.ToString(), newdt, olddt);
            }
        }
    }
}
