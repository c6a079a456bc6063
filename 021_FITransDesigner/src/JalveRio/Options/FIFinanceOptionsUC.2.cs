/*
 * Lets the user switch FIFinance options on or off. The constructor loads all stored option
 * records, then builds one grid row per OptionNames value whose description equals the FIFinance
 * module name, seeding Enable from the matching stored record or false. Save hands the body table
 * and the loaded snapshot to OptionsHelper, which writes all rows, logs changed flags and
 * confirms.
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
using JalveRio.Options.Designs;

namespace JalveRio.Options
{
    public class FIFinanceOptionsUC : DynamicUserReports
    {
        /// <summary>
        /// Loaded body table. Its accepted rows hold the baseline Enable values for the change
        /// history.
        /// </summary>
        DataTable olddt;
        List<OptionsData> existingOptionsList;
        public FIFinanceOptionsUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false, null)
        {
            OptionsHelper helper;
            existingOptionsList = helper.GetExistingOptionsListFromDatabase();
            // Runs after the database load because the row builder filters existingOptionsList.
            GetFIFinanceOptionList();
        }

        public override object RestoreDefaultConfig()
        {
            GenOptionsDesign design;
            return design.ReportDesign();
        }

        public void GetFIFinanceOptionList()
        {
            olddt = _design.GetBodyDataSource();

            foreach (OptionNames optionName in Enum.GetValues(typeof(OptionNames)))
            {
                if (LoginUserSession.GetEnumDescription(optionName) == OptionModules.FIFinance.ToString())
                {
                    DataRow row = olddt.NewRow();
                    row["OptionName"] = optionName.ToString();
                    // Example: a stored record with this name but module General does not match,
                    // so the row stays false unless a FIFinance record exists.
                    List<OptionsData> existingData = existingOptionsList.Where(x => x.OptionName.Equals(optionName.ToString()) && x.Module.Equals(OptionModules.FIFinance.ToString())).ToList();
                    if (existingData.Count > 0)
                    {
                        row["Enable"] = existingData[0].Enable;
                    }
                    else
                    {
                        row["Enable"] = false;
                    }
                    olddt.Rows.Add(row);
                    // Accepting the row now fixes the seeded Enable as the row's Original version.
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
                // Unlike CYRAREL, FMCG and Societies, this reads the filtered body source, so rows
                // hidden by a grid filter may be missing from the save.
                DataTable newdt = _design.GetBodyDataSource();
                OptionsHelper helper;
                // The module string tags each saved row and the history entry.
                helper.SaveProcessForGenOptions(OptionModules.FIFinance.ToString(), newdt, olddt);
            }
        }
    }
}
