/*
 * Shows a grid report whose design marks it as using a stored procedure. The report class leaves
 * all button handling to the DynamicUserReports base. The UnAuthorizeReportUCDesign struct
 * supplies the default layout: From Date and To Date pickers, a View button, six result columns,
 * the UseSP flag and the procedure name.
 */
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace GarbeVik.DynamicAddedReports
{
    public class UnAuthorizeReportUC : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        /// <summary>
        /// After the base is built, the constructor stores the report data and calls
        /// EnableQtyToPrintToEditMode on the base's design object.
        /// </summary>
        public UnAuthorizeReportUC(int menuItemId, LandevelUserReportData reportData) :base(menuItemId, reportData)
        {
            _reportData = reportData;
            _design.EnableQtyToPrintToEditMode();
        }

        /// <summary>
        /// Body button clicks go to the base handler only when a column is supplied; a null column
        /// does nothing.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                string colName = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// Both branches of the View test call the base handler, so every header button, View
        /// included, gets the base behaviour. A null column does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }
    }
    public struct UnAuthorizeReportUCDesign
    {
        int _menuItemId;
        /// <summary>
        /// Sets UseSP and names USP_UnauthorizeReportData as the procedure, alongside the option
        /// and column lists.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            var d = new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = "USP_UnauthorizeReportData"
            };
            return d;
        }
        /// <summary>
        /// Returns an empty string.
        /// </summary>
        string GetQuery()
        {
            return string.Empty;
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> lstOptions = new List<LandevelReportColumnsData>();
            // Positions come from the list count before each Add, giving 0, 1 and 2.
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((FCols)161).ToString(), Caption = "From Date", DataType = ((LandevelDataTypes)1).ToString(), Position = lstOptions.Count });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((FCols)162).ToString(), Caption = "To Date", DataType = ((LandevelDataTypes)1).ToString(), Position = lstOptions.Count });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = "View", DataType = "Button", Position = lstOptions.Count });
            return lstOptions;
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> lstOptions = new List<LandevelReportColumnsData>();
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((FCols)21).ToString(), Caption = "Date", DataType = ((LandevelDataTypes)0).ToString(), Position = lstOptions.Count, Width=100 });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ((FCols)138).ToString(), Caption = "Voucher No", DataType = ((LandevelDataTypes)0).ToString(), Position = lstOptions.Count, Width = 100 });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ("Party"), Caption = "Party", DataType = ((LandevelDataTypes)0).ToString(), Position = lstOptions.Count, Width = 120 });
            // Amount is the only column with TotalSum set, and it is shown under the caption
            // Value/Qty.
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ("Amount"), Caption = "Value/Qty", DataType = ((LandevelDataTypes)5).ToString(), Position = lstOptions.Count, Width = 80, TotalSum = true });
            // Remarks has no Caption set.
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ("Remarks"), DataType = ((LandevelDataTypes)0).ToString(), Position = lstOptions.Count, Width = 100 });
            lstOptions.Add(new LandevelReportColumnsData() { ColumnName = ("UserName"), Caption = "User Name", DataType = ((LandevelDataTypes)0).ToString(), Position = lstOptions.Count, Width = 100 });
            return lstOptions;
        }
    }
}
