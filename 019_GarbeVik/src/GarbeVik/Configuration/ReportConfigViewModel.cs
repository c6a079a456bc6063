/*
 * Turns report column definitions into grid column descriptions for the report grid. Each
 * definition gives a field name, header, width and editor settings chosen from its DataType
 * string. The source definition is kept in the column's Tag.
 */
using CalroVio.Enums;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace GarbeVik.Configuration
{
    public class ReportConfigViewModel
    {
        /// <summary>
        /// Row data for the grid, created empty in the constructor.
        /// </summary>
        public ObservableCollection<LandevelReportColumnsData> bodyDataSource { get; set; }
        /// <summary>
        /// Replaced with a new collection on each GetGridColumnsList call, so columns from an
        /// earlier call are dropped.
        /// </summary>
        public ObservableCollection<FIReportGridColumn> Columns { get; private set; }
        public object Tag;
        public ReportConfigViewModel()
        {
            bodyDataSource = new ObservableCollection<LandevelReportColumnsData>();
        }
        public void GetGridColumnsList(List<LandevelReportColumnsData> colsList)
        {
            Columns = new ObservableCollection<FIReportGridColumn>();
            if (colsList != null && colsList.Count() > 0)
            {
                for (int i = 0; i < colsList.Count(); i++)
                {
                    FIReportGridColumn condtnData = new FIReportGridColumn();
                    condtnData.FieldName = colsList[i].ColumnName;
                    // An empty caption falls back to the column name as the header.
                    condtnData.Header = colsList[i].Caption == "" ? colsList[i].ColumnName : colsList[i].Caption;
                    condtnData.ReadOnly = colsList[i].ReadOnly;

                    // A width of 0 means unset and becomes 100.
                    if (colsList[i].Width == 0) { condtnData.Width = 100; }
                    else { condtnData.Width = colsList[i].Width; }

                    /* Settings */
                    if (colsList[i].DataType.Equals("Combo"))
                    {
                        condtnData.Settings = FISettingsType.Combo;
                        condtnData.FieldName = colsList[i].ColumnName + ".Id";
                    }
                    else if (colsList[i].DataType.Equals("CustomCombo"))
                    {
                        condtnData.Settings = FISettingsType.Custom_Combo;
                        condtnData.FieldName = colsList[i].ColumnName + ".Id";
                    }
                    else if (colsList[i].DataType.Equals("ComboString"))
                    {
                        condtnData.Settings = FISettingsType.String;
                        condtnData.FieldName = colsList[i].ColumnName + ".Name";
                    }
                    else if (colsList[i].DataType.Equals("CheckBox"))
                    { condtnData.Settings = FISettingsType.Check_Box; }
                    else if (colsList[i].DataType.Equals("Qty"))
                    { condtnData.Settings = FISettingsType.Qty; }
                    else if (colsList[i].DataType.Equals("Amount"))
                    { condtnData.Settings = FISettingsType.Amount; }
                    else if (colsList[i].DataType.Equals("Rate"))
                    { condtnData.Settings = FISettingsType.Rate; }
                    else if (colsList[i].DataType.Equals("Decimal"))
                    { condtnData.Settings = FISettingsType.Qty; }
                    else if (colsList[i].DataType.Equals("Button"))
                    { condtnData.Settings = FISettingsType.Button; }
                    else if (colsList[i].DataType.Equals("Date"))
                    { condtnData.Settings = FISettingsType.Date; }
                    else
                    { condtnData.Settings = FISettingsType.String; }
                    // Keeps the source definition so the full column data can be reached from the
                    // grid column.
                    condtnData.Tag = colsList[i];
                    Columns.Add(condtnData);
                }
            }
        }
    }
}
