/*
 * Edits the General options. The constructor reads every stored option record, then lists each
 * OptionNames value described as General, checking it when a stored record with that name and
 * module General is enabled. Pressing Save passes the body table and the loaded snapshot to
 * OptionsHelper under the literal module General. That literal must match both the enum
 * descriptions and the stored Module values.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using JalveRio.Options.Designs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Options
{
    public class GenOptionsUC:DynamicUserReports
    {
        /// <summary>
        /// Holds all stored option records of all modules. Each row filters them by name and
        /// module.
        /// </summary>
        List<OptionsData> existingOptionsList;
        public GenOptionsUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false,null)
        {
            OptionsHelper helper;
            existingOptionsList = helper.GetExistingOptionsListFromDatabase();
            GetGeneralOptionList();
        }


        public override object RestoreDefaultConfig()
        {
            GenOptionsDesign design;
            return design.ReportDesign();
        }
        /// <summary>
        /// Body table as first loaded, kept so the save can compare each row's Original Enable with
        /// its current one.
        /// </summary>
        DataTable olddt;
        public void GetGeneralOptionList()
        {
            olddt = _design.GetBodyDataSource();

            foreach (OptionNames optionName in Enum.GetValues(typeof(OptionNames)))
            {
                if (LoginUserSession.GetEnumDescription(optionName) == "General")
                {
                    DataRow row = olddt.NewRow();
                    row["OptionName"] = optionName.ToString();
                    List<OptionsData> existingData = existingOptionsList.Where(x => x.OptionName.Equals(optionName.ToString()) && x.Module.Equals("General")).ToList();
                    if (existingData.Count > 0)
                    {
                        row["Enable"] = existingData[0].Enable;
                    }
                    else
                    {
                        row["Enable"] = false;
                    }
                    olddt.Rows.Add(row);
                    // Marks the new row as unchanged so its seeded Enable becomes the Original
                    // version.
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
                // Like FIFinance, this reads the body through GetBodyDataSource rather than the
                // unfiltered call the other screens use.
                DataTable newdt = _design.GetBodyDataSource();
                OptionsHelper helper;
                helper.SaveProcessForGenOptions("General", newdt, olddt);
            }
        }
    }
}
