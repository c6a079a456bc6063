/*
 * Builds the user and role status screen for the ERP_UserAndUserRoleStatus stored procedure. The
 * only option is a View button, so no date or text filter is declared. The grid lists nine columns
 * covering user, role type and status, branches, discount limit, voucher series, code and
 * description. ReportDesign fetches both lists and wraps them with UseSP set to 1.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymeVex.ToolReports
{
    public struct UserAndUserRoleStatusReportDesign
    {
        int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            // The id is written to this struct copy before the two list builders run.
            _menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),

                UseSP = 1,
                SPName = SPName.ERP_UserAndUserRoleStatus.ToString(),
            };
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            // With a single entry, View gets Position 0 and has no Caption.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = LandevelDataTypes.Button.ToString(), Position = _repColsList.Count });

            return _repColsList;
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.UserName.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "User Name", Position = _repColsList.Count, Width = 120 });
            // UserRoleTypeId is declared String rather than numeric. At width 150 it ties with
            // ApplicableBranches as the widest column.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.UserRoleTypeId.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "User Role Type", Position = _repColsList.Count, Width = 150 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.UserStatus.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "User Status", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.UserRoleStatus.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "User Role Status", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ApplicableBranches.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Applicable Branches", Position = _repColsList.Count, Width = 150 });
            // MaxDiscountRate is the only Decimal column in this grid; the rest are String.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.MaxDiscountRate.ToString(), DataType = LandevelDataTypes.Decimal.ToString(), Caption = "Max Discount Rate", Position = _repColsList.Count, Width = 120 });
            // Positions continue by count: VoucherSeriesText lands at 6, Code at 7 and Description
            // at 8.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherSeriesText.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "VoucherSeries Text", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Code.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Code", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Description.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Description", Position = _repColsList.Count, Width = 120 });

            return _repColsList;
        }
    }
}
