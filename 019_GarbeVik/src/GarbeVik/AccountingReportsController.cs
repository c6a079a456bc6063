/*
 * Describes the layout of a profit-and-loss report and supplies a tinted context menu.
 * ReportDesign calls the two list builders and packs their results into one
 * LandevelUserReportData: the input options shown above the report, and the grid columns. Each
 * call builds new lists, so no state is shared between calls or copies. The context menu class is
 * independent of the report design.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using CalroVio;
using CalroVio.Enums;
using GarbeVik.Models;
using System.Windows.Media;

namespace GarbeVik
{
    /// <summary>
    /// The struct holds no fields. Its methods only build and return new objects, so copying it
    /// costs nothing and changes nothing.
    /// </summary>
    public struct FIProfitAndLossDesign
    {
        public LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData R = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList()
            };

            return R;
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            var reportOptions = new List<LandevelReportColumnsData>();

            // Position reads the list's Count before Add runs, so the options are numbered 0 to 5
            // in the order they are added. Moving an Add call renumbers every option after it.
            reportOptions.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.FinancialYearId.ToString(),
                Caption = "Financial Year",
                DataType = LandevelDataTypes.Combo.ToString(),
                Position = reportOptions.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.FinancialYear) }
            });

            // Both date options are added with IsHidden set, so they are part of the design even
            // though the user does not see them.
            reportOptions.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.FromDate.ToString(),
                Caption = "From Date",
                IsHidden = true,
                DataType = LandevelDataTypes.DateTime.ToString(),
                Position = reportOptions.Count
            });
            reportOptions.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ToDate.ToString(),
                Caption = "To Date",
                IsHidden = true,
                DataType = LandevelDataTypes.DateTime.ToString(),
                Position = reportOptions.Count
            });
            // This is the only option with MultiSelection set to 1. Its combo entries come from
            // the MstType id, the same way the financial year combo gets its entries.
            reportOptions.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.BranchId.ToString(),
                IsHidden = true,
                Caption = "Branch",
                DataType = LandevelDataTypes.Combo.ToString(),
                MultiSelection = 1,
                Position = reportOptions.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.USERBRANCHESLIST) }
            });

            // The two buttons use literal strings for DataType rather than the LandevelDataTypes
            // enum, and they set no Caption.
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = reportOptions.Count });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "Pivot", DataType = "Button", Position = reportOptions.Count });

            return reportOptions;
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var reportColumns = new List<LandevelReportColumnsData>();


            // Columns are numbered 0 to 4 in the order they are added, using the same Count
            // pattern as the options. The account column is 380 wide, and each amount column is
            // 100 wide.
            reportColumns.Add(new LandevelReportColumnsData
            {
                ColumnName = "AccountName",
                Caption = "Account",
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumns.Count,
                Width = 380
            });
            reportColumns.Add(new LandevelReportColumnsData
            {
                ColumnName = "Debit",
                Caption = "Debit",
                DataType = LandevelDataTypes.Amount.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });
            reportColumns.Add(new LandevelReportColumnsData
            {
                ColumnName = "Credit",
                Caption = "Credit",
                DataType = LandevelDataTypes.Amount.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });
            // The two CC amount columns are defined but hidden. Their ColumnName strings must
            // match the field names in the result data.
            reportColumns.Add(new LandevelReportColumnsData
            {
                ColumnName = "DebitInCC",
                Caption = "Debit In CC",
                DataType = LandevelDataTypes.Amount.ToString(),
                IsHidden = true,
                Position = reportColumns.Count,
                Width = 100
            });
            reportColumns.Add(new LandevelReportColumnsData
            {
                ColumnName = "CreditInCC",
                Caption = "Credit In CC",
                DataType = LandevelDataTypes.Amount.ToString(),
                IsHidden = true,
                Position = reportColumns.Count,
                Width = 100
            });


            return reportColumns;
        }

    }


    /// <summary>
    /// The only change from a plain ContextMenu is the background, which is set once in the
    /// constructor.
    /// </summary>
    public class ReportContextMenu : ContextMenu
    {

        public ReportContextMenu() : base()
        {
            this.Background = Brushes.LightYellow;
        }
    }
}
