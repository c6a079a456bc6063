/*
 * Describes a report screen as plain data. ReportDesign stores the menu item id and returns a new
 * LandevelUserReportData that pairs a list of filter options with a list of result columns and
 * names the stored procedure FSP_ASM_CRMOpenEnquiry, with UseSP set to 1. GetReportOptionsList and
 * GetReportColumnsList build both lists afresh on every call, so a caller may change what it gets
 * back without affecting later results. Each entry takes its Position from the list's count just
 * before it is added, so the order of the Add calls is the order of the Positions.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Models;
using System;
using System.Collections.Generic;

namespace PelbeRio.ShowRoom.SRDesigns
{
    /// <summary>
    /// Besides the menu item id it holds no state, and the two list methods are public and do not
    /// read that id, so either list can be built without calling ReportDesign.
    /// </summary>
    public struct AutoSR_CRMOpenSEDesign
    {
        private int _menuItemId;
        /// <summary>
        /// Object initializers assign in written order, so the options list is built before the
        /// columns list, though neither depends on the other.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = "FSP_ASM_CRMOpenEnquiry"
            };
        }
        /// <summary>
        /// Builds the filter inputs: a master-type selector preset to the Documents type, a from
        /// date, a to date and a View button, at Positions 0 to 3. Position reads optionsList.Count
        /// before each Add, so the first entry gets 0 and the second gets 1. Inserting a new option
        /// between two Adds renumbers every option after it.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> optionsList = new List<LandevelReportColumnsData>();
            // The master-type option has no Caption, and its choice is preset through MstType,
            // whose Id is the Documents member of MstTypeId converted to a long.
            optionsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.MstTypeId.ToString(),
                DataType = LandevelDataTypes.MasterType.ToString(),
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Documents)
                },
                Position = optionsList.Count
            });
            // ColumnName comes from the FCols enum while Caption is literal text, so renaming an
            // FCols member changes the name but not the caption.
            optionsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.FromDate.ToString(),
                Caption = "FromDate",
                DataType = LandevelDataTypes.Date.ToString(),
                Position = optionsList.Count
            });
            optionsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.ToDate.ToString(),
                Caption = "ToDate",
                DataType = LandevelDataTypes.Date.ToString(),
                Position = optionsList.Count
            });
            // "Button" is passed as a raw string rather than a LandevelDataTypes name.
            optionsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "View",
                DataType = "Button",
                Position = optionsList.Count
            });
            return optionsList;
        }
        /// <summary>
        /// Builds the result grid: 24 columns at Positions 0 to 23. Eight are visible: Date,
        /// Branch, Location, Voucher No and four buttons 200 wide. The other sixteen are marked
        /// IsHidden and have no Caption. Hidden columns still take a Position, so the visible ones
        /// are not numbered one after another; for example FollowUpDateChange gets 13 because
        /// thirteen columns are added before it.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();
            // The first four columns use literal names and captions and all have the Text data
            // type, so VoucherNo ends up at Position 3.
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Date",
                Caption = "Date",
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BranchId",
                Caption = "Branch",
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "LocationId",
                Caption = "Location",
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VoucherNo",
                Caption = "Voucher No",
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100
            });
            // From here the customer and vehicle fields stay in the list at width 100 but are
            // hidden and carry no Caption.
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.VehicleColorId.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.Customer.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.MobileNo.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.Email.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.Address1.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.Address2.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.Address3.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.FollowUpDate.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            // Each of the four button columns comes right after a hidden column: FollowUpDate
            // before FollowUpDateChange, RefAccountId before ExecutiveAllocation, EnquiryLevel
            // before EnquiryLevelChange and Remarks before CancelEnquiry.
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "FollowUpDateChange",
                Caption = "FollowUp Date Change",
                DataType = "Button",
                Width = 200,
                Position = columnsList.Count,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.RefAccountId.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "ExecutiveAllocation",
                Caption = "Executive Allocation",
                DataType = "Button",
                Width = 200,
                Position = columnsList.Count,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.EnquiryLevel.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "EnquiryLevelChange",
                Caption = "Enquiry Level Change",
                DataType = "Button",
                Width = 200,
                Position = columnsList.Count,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.Remarks.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "CancelEnquiry",
                Caption = "Cancel Enquiry",
                DataType = "Button",
                Width = 200,
                Position = columnsList.Count,
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.Reason.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            // The last three hidden columns, MstTypeId, RefDocId and MenuItemId, take Positions 21
            // to 23; this MstTypeId is a Text column, unlike the MasterType filter option with the
            // same name.
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.MstTypeId.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.RefDocId.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            columnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.MenuItemId.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columnsList.Count,
                Width = 100,
                IsHidden = true
            });
            return columnsList;
        }
    }
}
