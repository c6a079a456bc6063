/*
 * Lists the FMCG-module options as grid rows with an editable Enable flag, and sends edits to the
 * options save helper. The constructor loads the stored options first. GetCYRARELOptionList then
 * appends one row per matching OptionNames value to the body table, sets that table back as the
 * data source and accepts all changes, so the grid starts with no pending edits. The same table is
 * kept in olddt. Pressing Save passes the current body table, olddt and the "FMCG" module name to
 * SaveProcessForGenOptions. FMCGOptionsDesign describes the button and the columns.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.Options
{
    public class FMCGOptionsUC : DynamicUserReports
    {
        /// <summary>
        /// Read from the database once, in the constructor. The row lookup in GetCYRARELOptionList
        /// dereferences this list, so it must be loaded before that method runs.
        /// </summary>
        List<JalveRio.Options.OptionsData> existingOptionsList = null;
        /// <summary>
        /// The body table as filled at load time, passed to the save helper next to the current
        /// table when Save is pressed.
        /// </summary>
        System.Data.DataTable olddt = null;

        public FMCGOptionsUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton) :
            base(menuItemId, reportData, false, null)
        {
            JalveRio.Options.OptionsHelper helper = new JalveRio.Options.OptionsHelper();
            this.existingOptionsList = helper.GetExistingOptionsListFromDatabase();
            GetCYRARELOptionList();
        }

        /// <summary>
        /// Builds its default layout from GenOptionsDesign.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            JalveRio.Options.Designs.GenOptionsDesign genDesigns = new JalveRio.Options.Designs.GenOptionsDesign();

            return genDesigns.ReportDesign();
        }
        public void GetCYRARELOptionList()
        {
            olddt = _design.GetBodyDataSource();
            foreach (Enum en in Enum.GetValues(typeof(OptionNames)))
            {
                // Only OptionNames values whose description text equals the FMCG model type name
                // become rows; all other values are skipped.
                if (LoginUserSession.GetEnumDescription(en) == ModelType.FMCG.ToString())
                {
                    var Newrow = olddt.NewRow();
                    Newrow[FMCGOptionsDesign.FMCGOptionCols.OptionName.ToString()] = en.ToString();
                    List<JalveRio.Options.OptionsData> list = existingOptionsList.Where(x => x.OptionName.Equals(en.ToString()) && x.Module.Equals(ModelType.FMCG.ToString())).ToList();
                    // If several stored entries match, only the first one supplies Enable. If none
                    // match, the option shows as disabled.
                    if (list.Count > 0)
                    {
                        Newrow[FMCGOptionsDesign.FMCGOptionCols.Enable.ToString()] = list[0].Enable;
                    }
                    else
                    {
                        Newrow[FMCGOptionsDesign.FMCGOptionCols.Enable.ToString()] = false;
                    }
                    olddt.Rows.Add(Newrow);
                    // Accepting each row marks it unchanged, so only edits the user makes later
                    // count as modifications when saving.
                    Newrow.AcceptChanges();
                }
            }
            _design.SetBodyDataSource(olddt);
            olddt.AcceptChanges();
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                // A null column, or any header button other than Save, does nothing.
                if (columnData.ColumnName == ReportBtnNames.Save.ToString())
                {
                    System.Data.DataTable dt = this._design.GetBodyDataSource();
                    JalveRio.Options.OptionsHelper helper = new JalveRio.Options.OptionsHelper();
                    helper.SaveProcessForGenOptions("FMCG", dt, olddt);
                }
            }
        }
    }

    /// <summary>
    /// Supplies the grid layout: one Save header button and two columns. Each is positioned by the
    /// list count before it is added, so OptionName is at 0 and Enable at 1.
    /// </summary>
    public struct FMCGOptionsDesign
    {
        public LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData reportdata = new LandevelUserReportData();
            reportdata.reportOptionsList = GetReportOptionsList();
            reportdata.reportColumnsList = GetReportColumnsList();
            return reportdata;
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();
            LandevelReportColumnsData saveButton = new LandevelReportColumnsData();
            saveButton.ColumnName = ReportBtnNames.Save.ToString();
            saveButton.DataType = FDataTypes.Button.ToString();
            saveButton.Position = reportColumnsList.Count;
            reportColumnsList.Add(saveButton);
            return reportColumnsList;
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();
            LandevelReportColumnsData opt_Name = new LandevelReportColumnsData();
            opt_Name.ColumnName = FMCGOptionCols.OptionName.ToString();
            opt_Name.DataType = FDataTypes.Text.ToString();
            opt_Name.Caption = "Option Name";
            opt_Name.Position = reportColumnsList.Count;
            opt_Name.Width = 400;
            reportColumnsList.Add(opt_Name);

            LandevelReportColumnsData enable_Name = new LandevelReportColumnsData();
            enable_Name.ColumnName = FMCGOptionCols.Enable.ToString();
            enable_Name.DataType = FDataTypes.Boolean.ToString();
            enable_Name.Caption = "Enable";
            enable_Name.Position = reportColumnsList.Count;
            // Enable is the only column explicitly made editable here.
            enable_Name.ReadOnly = false;
            enable_Name.Width = 85;
            reportColumnsList.Add(enable_Name);

            return reportColumnsList;
        }
        public enum FMCGOptionCols
        {
            OptionName,
            Enable
        }
    }
}
