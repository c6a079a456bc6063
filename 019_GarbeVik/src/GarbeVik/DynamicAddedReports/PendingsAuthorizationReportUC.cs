/*
 * Provides a report screen that lists pending authorization entries from a stored procedure,
 * together with the struct that builds its layout. The screen class keeps the report data it is
 * given, turns on edit mode for the print-quantity field of the inherited design object, and
 * passes header and body button clicks to the base class. It does not override
 * RestoreDefaultConfig. The design struct supplies From Date and To Date options, a View button
 * and six visible grid columns, and names the stored procedure to run.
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
    public class PendingsAuthorizationReportUC : DynamicUserReports
    {
        /// <summary>
        /// Stored for this class only; the base constructor receives the same object.
        /// </summary>
        private LandevelUserReportData _reportData;
        public PendingsAuthorizationReportUC(int menuItemId, LandevelUserReportData reportData) : base(menuItemId, reportData)
        {
            _reportData = reportData;
            // Runs after the base constructor returns, so it acts on the design object as the base
            // class left it.
            _design.EnableQtyToPrintToEditMode();

        }
        /// <summary>
        /// A null columnData makes the click do nothing; otherwise the base handler runs. Option is
        /// read but not used.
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
        /// Both branches call the base handler, so View is handled exactly like every other header
        /// button.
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
    }
    /// <summary>
    /// A value type. ReportDesign stores the menu id only in the copy it is called on.
    /// </summary>
    public struct PendingsAuthorizationReportUCDesign
    {
        private int _menuItemId;

        /// <summary>
        /// Sets UseSP to 1 and names USP_GetPendingsAuthorizationReportData as the source of the
        /// grid data.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = "USP_GetPendingsAuthorizationReportData",
            };
        }

        private string GetQuery()
        {
          return string.Empty;
        }

        /// <summary>
        /// Position is taken from the list count before each Add, giving From Date 0, To Date 1 and
        /// the captionless View button 2.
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
        /// The columns are numbered 0 to 5 and none is hidden. Only Amount, captioned Value/Qty, is
        /// a decimal with TotalSum set, and Remarks has no caption.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> TmpReportColumnsList = new List<LandevelReportColumnsData>();
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = FCols.Date.ToString(), Caption = "Date", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 100 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = FCols.TransCode.ToString(), Caption = "Voucher No", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 100 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Party", Caption = "Party", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count ,Width = 120});
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Amount", Caption = "Value/Qty", DataType = LandevelDataTypes.DecimalType.ToString(), Position = TmpReportColumnsList.Count, Width = 80, TotalSum = true });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Remarks", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 100 });
            TmpReportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "UserName", Caption = "User Name", DataType = LandevelDataTypes.StringType.ToString(), Position = TmpReportColumnsList.Count, Width = 100 });
            return TmpReportColumnsList;
        }
    }
}
