/*
 * Loads every stored option record, then fills the grid with one row per OptionNames value
 * described as CYRAREL. Enable is ticked from the first stored record with the same name and
 * module, or left false. Save passes the unfiltered body and the loaded snapshot to OptionsHelper,
 * which writes the states, adds a history entry for changed flags and shows a confirmation.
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
    /// <summary>
    /// CYRAREL options screen. It lists the options described as "CYRAREL" and saves them under the literal
    /// module name "CYRAREL".
    /// </summary>
    public class CYRARELOptionsUC : DynamicUserReports
    {
        /// <summary>
        /// Body table as loaded. Each row is accepted after it is added, so its Original Enable
        /// value is the baseline for the change history built at save time.
        /// </summary>
        DataTable olddt;
        List<OptionsData> existingOptionsList;
        public CYRARELOptionsUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false, null)
        {
            OptionsHelper helper;
            // Loaded first because GetCYRARELOptionList filters this list for each row.
            existingOptionsList = helper.GetExistingOptionsListFromDatabase();
            GetCYRARELOptionList();
        }

        public override object RestoreDefaultConfig()
        {
            // Restoring defaults yields the general options layout, which has the same Save button
            // and the same two columns as the CYRAREL design.
            GenOptionsDesign design;
            return design.ReportDesign();
        }

        public void GetCYRARELOptionList()
        {
            olddt = _design.GetBodyDataSource();

            foreach(OptionNames optionName in Enum.GetValues(typeof(OptionNames)))
            {
                // The literal "CYRAREL" must equal both the enum description and the stored Module
                // value, or saved states will not be found.
                if(LoginUserSession.GetEnumDescription(optionName) == "CYRAREL")
                {
                    DataRow row = olddt.NewRow();
                    row["OptionName"] = optionName.ToString();
                    List<OptionsData> existingData = existingOptionsList.Where(x => x.OptionName.Equals(optionName.ToString()) && x.Module.Equals("CYRAREL")).ToList();
                    if(existingData.Count > 0)
                    {
                        row["Enable"] = existingData[0].Enable;
                    }
                    else
                    {
                        row["Enable"] = false;
                    }
                    olddt.Rows.Add(row);
                    row.AcceptChanges();
                }
                
            }
            _design.SetBodyDataSource(olddt);
            // Marks the whole table as unchanged after it is handed to the grid.
            olddt.AcceptChanges();

        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName == "Save")
            {
                DataTable newdt = _design.GetBodyDataSourceWithoutFilter();
                OptionsHelper helper;
                helper.SaveProcessForGenOptions("CYRAREL", newdt, olddt);
            }
        }
    }
}
