/*
 * Describes the linked-records lookup screen. ReportDesign bundles a search panel (a voucher
 * number box and a button captioned Search) with four grid columns for voucher number, creation
 * date, time and user. It points the report at the ERP_LinkedRecords stored procedure.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymeVex.ToolReports
{
    public struct LinkedTransactionsDesign
    {
        int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            // The struct is changed by this call, so the stored id lives only in the copy
            // ReportDesign was called on.
            _menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),

                UseSP = 1,
                SPName = SPName.ERP_LinkedRecords.ToString(),
            };
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            // Position takes the list count before each Add, so the options are numbered 0 and 1
            // in the order they are added.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherNo.ToString(), DataType = LandevelDataTypes.String.ToString(), Position = _repColsList.Count, Caption = "Voucher No" });

            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = LandevelDataTypes.Button.ToString(), Position = _repColsList.Count, Caption = "Search" });

            return _repColsList;
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            // All four columns are declared String at width 120, dates and times included.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherNo.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Voucher No", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Date", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Time", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "User", Position = _repColsList.Count, Width = 120 });

            return _repColsList;
        }

    }
}
