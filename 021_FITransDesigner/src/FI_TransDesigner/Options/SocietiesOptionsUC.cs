/*
 * Edits the enabled state of Societies options, limited to those a database query reports as
 * valid. The constructor first loads every stored option record, then builds the grid rows. An
 * option appears only if its enum description is the Societies module and its name is in the query
 * result. Save sends the unfiltered body and the loaded snapshot to OptionsHelper, which stores
 * the states and records the changed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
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
using System.Data;
using DevExpress.Xpf.Grid.Hierarchy;

namespace FI_TransDesigner.Options
{
    public class SocietiesOptionsUC : DynamicUserReports
    {
        DataTable olddt;
        List<OptionsData> existingOptionsList;
        /// <summary>
        /// Holds the distinct option names returned by the valid-options query. It is rebuilt on
        /// each load.
        /// </summary>
        List<string> _existingOptionNamesFromDb;
        public SocietiesOptionsUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false, null)
        {
            _existingOptionNamesFromDb = new List<string>();
            OptionsHelper helper;
            existingOptionsList = helper.GetExistingOptionsListFromDatabase();
            GetSocietiesOptionList();
        }

        public override object RestoreDefaultConfig()
        {
            JalveRio.Options.Designs.GenOptionsDesign design;
            return design.ReportDesign();
        }

        public void GetSocietiesOptionList()
        {
            olddt = _design.GetBodyDataSource();
            DataConnHelperNew dataHelper;
            var validOptionsList = dataHelper.GetDataFromQuery(QueryConstants.GetValidOptionsForSocieties);
            // The query must return an OptionName string column; Field<string> throws if that
            // column is missing.
            _existingOptionNamesFromDb = validOptionsList.AsEnumerable().Select(a => a.Field<string>("OptionName")).Distinct().ToList();

            foreach (OptionNames optionName in Enum.GetValues(typeof(OptionNames)))
            {
                if (LoginUserSession.GetEnumDescription(optionName) == OptionModules.Societies.ToString())
                {
                    // The match is exact and case-sensitive: enum name X is listed only if the
                    // query returns exactly X. Options missing from the query are not shown, and
                    // so they are not saved.
                    if(_existingOptionNamesFromDb.Contains(optionName.ToString()))
                    {
                        DataRow row = olddt.NewRow();
                        row["OptionName"] = optionName.ToString();
                        List<OptionsData> existingData = existingOptionsList.Where(x => x.OptionName.Equals(optionName.ToString()) && x.Module.Equals(OptionModules.Societies.ToString())).ToList();
                        if (existingData.Count > 0)
                        {
                            // If several stored records share this name and module, the first one
                            // sets the checkbox. If there are none, the checkbox stays false.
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
                helper.SaveProcessForGenOptions(OptionModules.Societies.ToString(), newdt, olddt);
            }
        }
    }
}
