/*
 * Defines a report screen and its default layout for a list of vouchers with their authorization
 * details, read from a stored procedure. The screen class keeps the report data it is given and
 * turns on edit mode for the print-quantity field of the inherited design object. It passes header
 * and body button clicks to the base class. RestoreDefaultConfig rebuilds the layout from the
 * design struct, which supplies two date filters, a View button and twelve grid columns, and names
 * the stored procedure the report runs.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GarbeVik.DynamicAddedReports
{
    public class AuthorizationPendingsReportUC : DynamicUserReports
    {
        /// <summary>
        /// The same object also goes to the base constructor; this class only stores it.
        /// </summary>
        private LandevelUserReportData _reportData;
        public AuthorizationPendingsReportUC(int menuItemId, LandevelUserReportData reportData) : base(menuItemId, reportData)
        {
            _reportData = reportData;
            // Runs after the base constructor returns, so it acts on the design object as the base
            // class left it.
            _design.EnableQtyToPrintToEditMode();

        }
        /// <summary>
        /// Clicks are forwarded to the base handler only when a column is supplied; a null
        /// columnData makes the click do nothing. The column name read into Option plays no part in
        /// the result.
        /// </summary>
        public override void BodyButtonProcess(object sender, System.Windows.RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                string Option = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// Both branches call the base handler, so the View button and every other header button
        /// behave the same; a null columnData does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, System.Windows.RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    return;
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }
        /// <summary>
        /// Builds a new design struct and returns its layout for the inherited _menuItemId, typed
        /// as object for the base class.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            AuthorizationPendingsReportDesign design = new AuthorizationPendingsReportDesign();
            return design.ReportDesign(_menuItemId);
        }
    }
    /// <summary>
    /// A value type that only builds layouts. ReportDesign writes the menu id into the copy it was
    /// called on, so the stored id does not outlive that local copy.
    /// </summary>
    public struct AuthorizationPendingsReportDesign
    {
        private int _menuItemId;

        /// <summary>
        /// Sets UseSP to 1 and gives the stored procedure name, alongside the option and column
        /// lists built below.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = "USP_GetAuthorizeReport",
            };
        }

        private string GetQuery()
        {
            return string.Empty;
        }

        /// <summary>
        /// Position is read from the list count before each Add, so the entries get 0, 1 and 2 in
        /// order: From Date, To Date, then the captionless View button whose name matches the
        /// header handler.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> TmpReportOptionsList = new List<LandevelReportColumnsData>();
            TmpReportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = FCols.FromDate.ToString(), Caption = "From Date", DataType = LandevelDataTypes.DateType.ToString(), Position = TmpReportOptionsList.Count });
            TmpReportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = FCols.ToDate.ToString(), Caption = "To Date", DataType = LandevelDataTypes.DateType.ToString(), Position = TmpReportOptionsList.Count });
            TmpReportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = "View", DataType = "Button", Position = TmpReportOptionsList.Count });
            return TmpReportOptionsList;
        }
        /// <summary>
        /// The same count pattern numbers the columns 0 to 11. Time, AuthorizedDate and
        /// AuthorizedTime are hidden. Only Amount, captioned Value/Qty, is a decimal with TotalSum
        /// set, and Remarks has no caption.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> TmpReportColumnsList = new List<LandevelReportColumnsData>();

            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = FCols.Date.ToString(), Caption = "Date", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count,Width=100 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = FCols.Time.ToString(), Caption = "Time", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 100,IsHidden = true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = FCols.TransCode.ToString(), Caption = "Voucher No", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 100 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Party", Caption = "Party", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 120 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "ContraAccount", Caption = "Contra A/C", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 120 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Amount", Caption = "Value/Qty", DataType = LandevelDataTypes.DecimalType.ToString(), Position = TmpReportColumnsList.Count, Width = 80, TotalSum=true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Remarks", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 100 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "UserName", Caption = "User Name", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 100 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "AuthorizedUserName", Caption = "Authorized User Name", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count,Width = 140 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "AuthorizedDate", Caption = "Authorized Date", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, IsHidden = true, Width = 120 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "AuthorizedTime", Caption = "Authorized Time", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, IsHidden = true,Width = 120 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Status", Caption = "Status", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count ,Width=100});
            return TmpReportColumnsList;
        }

    }
}
