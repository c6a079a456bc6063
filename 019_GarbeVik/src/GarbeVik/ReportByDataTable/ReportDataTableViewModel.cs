using CalroVio.Enums;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace GarbeVik.ReportByDataTable
{
    /// <summary>
    /// Holds a report grid's column list and the DataTable it shows. The column list is built from
    /// the report's column definitions; the table is replaced by the query result on each view.
    /// </summary>
    public class ReportDataTableViewModel
    {
        public virtual DataTable bodyDataSource { get; set; }
        public ObservableCollection<FIReportGridColumn> Columns { get; private set; }
        public object Tag;

        public ReportDataTableViewModel()
        {
            Columns = new ObservableCollection<FIReportGridColumn>();
            bodyDataSource = new DataTable();
        }

        /// <summary>
        /// Rebuilds Columns and an empty bodyDataSource from the report columns. Hidden columns get
        /// a table column but an invisible grid column. Every column carries the click handler, the
        /// buttons of the grid reach it through the column list.
        /// </summary>
        public void GetGridColumnsList(List<LandevelReportColumnsData> colsList, IReportBtnClick ifClick, int requiredTreeView)
        {
            Columns = new ObservableCollection<FIReportGridColumn>();
            bodyDataSource = new DataTable();
            if (colsList == null || colsList.Count == 0)
            {
                return;
            }
            foreach (LandevelReportColumnsData colData in colsList)
            {
                if (string.IsNullOrEmpty(colData.ColumnName))
                {
                    continue;
                }
                FIReportGridColumn column = new FIReportGridColumn();
                column.FieldName = colData.ColumnName;
                column.BindingMember = colData.ColumnName;
                column.Header = string.IsNullOrEmpty(colData.Caption) ? colData.ColumnName : colData.Caption;
                column.DataType = colData.DataType;
                column.ReadOnly = colData.ReadOnly;
                column.WordWrap = colData.WordWrap;
                column.GroupIndex = colData.GroupIndex;
                column.Visible = !colData.IsHidden;
                column.Width = colData.Width == 0 ? 100 : colData.Width;
                column.Settings = GetSettingsType(colData.DataType);
                if (colData.isFormulaCol && !string.IsNullOrEmpty(colData.Formula))
                {
                    column.UnboundExpression = colData.Formula;
                }
                column.Tag = colData;
                column._ifclick = ifClick;
                Columns.Add(column);

                if (!bodyDataSource.Columns.Contains(colData.ColumnName))
                {
                    bodyDataSource.Columns.Add(colData.ColumnName, GetColumnType(colData.DataType));
                }
            }
        }

        /// <summary>
        /// Empties the grid's table: the old one is disposed and an empty table with the same
        /// columns takes its place.
        /// </summary>
        public void DisposeBodyDataSource()
        {
            if (bodyDataSource != null)
            {
                DataTable empty = bodyDataSource.Clone();
                bodyDataSource.Dispose();
                bodyDataSource = empty;
            }
        }

        /// <summary>
        /// The editor a report column gets for its data type name (compared without case); an
        /// unknown type is shown as text.
        /// </summary>
        public FISettingsType GetSettingsType(string dataType)
        {
            string type = (dataType ?? string.Empty).ToLower();
            if (type == LandevelDataTypes.Qty.ToString().ToLower() || type == "decimal") return FISettingsType.Qty;
            if (type == LandevelDataTypes.Amount.ToString().ToLower() || type == LandevelDataTypes.Double.ToString().ToLower()) return FISettingsType.Amount;
            if (type == LandevelDataTypes.Rate.ToString().ToLower()) return FISettingsType.Rate;
            if (type == LandevelDataTypes.Int.ToString().ToLower() || type == LandevelDataTypes.Long.ToString().ToLower()) return FISettingsType.Int;
            if (type == LandevelDataTypes.Date.ToString().ToLower() || type == LandevelDataTypes.DateTime.ToString().ToLower()) return FISettingsType.Date;
            if (type == LandevelDataTypes.Checkbox.ToString().ToLower() || type == LandevelDataTypes.Boolean.ToString().ToLower() || type == LandevelDataTypes.Bool.ToString().ToLower() || type == FDataTypes.Bit.ToString().ToLower() || type == FDataTypes.NBool.ToString().ToLower() || type == LandevelDataTypes.OptionData.ToString().ToLower()) return FISettingsType.CheckBox;
            if (type == LandevelDataTypes.Button.ToString().ToLower()) return FISettingsType.Button;
            if (type == LandevelDataTypes.DecimalWithDrCr.ToString().ToLower()) return FISettingsType.DecimalWithDrCr;
            if (type == LandevelDataTypes.AmountFormula.ToString().ToLower()) return FISettingsType.AmountFormula;
            if (type == LandevelDataTypes.QtyFormula.ToString().ToLower()) return FISettingsType.QtyFormula;
            if (type == LandevelDataTypes.RateFormula.ToString().ToLower()) return FISettingsType.RateFormula;
            if (type == LandevelDataTypes.IntFormula.ToString().ToLower()) return FISettingsType.IntFormula;
            if (type == LandevelDataTypes.StringFormula.ToString().ToLower()) return FISettingsType.StringFormula;
            if (type == LandevelDataTypes.LookUpCombo.ToString().ToLower()) return FISettingsType.LookUpCombo;
            return FISettingsType.String;
        }

        /// <summary>
        /// The .NET type of the table column for a report column's data type name.
        /// </summary>
        public Type GetColumnType(string dataType)
        {
            switch (GetSettingsType(dataType))
            {
                case FISettingsType.Qty:
                case FISettingsType.Amount:
                case FISettingsType.Rate:
                case FISettingsType.DecimalWithDrCr:
                case FISettingsType.AmountFormula:
                case FISettingsType.QtyFormula:
                case FISettingsType.RateFormula:
                    return typeof(decimal);
                case FISettingsType.Int:
                case FISettingsType.IntFormula:
                    return typeof(long);
                case FISettingsType.Date:
                    return typeof(DateTime);
                case FISettingsType.CheckBox:
                    return typeof(bool);
                default:
                    return typeof(string);
            }
        }
    }
}
