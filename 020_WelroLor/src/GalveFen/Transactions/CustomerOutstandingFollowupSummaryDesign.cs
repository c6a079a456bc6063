/*
 * Describes the customer outstanding follow-up summary report as two column lists: the filter
 * options a user can set and the result columns to display. ReportDesign is the entry point. It
 * bundles both lists with the stored procedure name and sets UseSP to 1, so the report runs that
 * procedure rather than a query. Every column takes its Position from the list's current count, so
 * screen order is simply the order of the Add calls. Moving or inserting a line renumbers every
 * column after it.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;

namespace GalveFen.Transactions
{
    /// <summary>
    /// A value type, so each copy carries its own _menuItemId; the assignment in ReportDesign
    /// changes only the instance the call is made on.
    /// </summary>
    public struct CustomerOutstandingFollowupSummaryDesign
    {
        int _menuItemId;

        /// <summary>
        /// Returns a new LandevelUserReportData on every call; the lists inside it are fresh and
        /// are not shared with earlier results. menuItemId is only stored in the field and does not
        /// change which columns are produced.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            // GetReportOptionsList runs before GetReportColumnsList, but the two build independent
            // lists, so their order here has no effect on the result.
            LandevelUserReportData userData = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = "FSP_Fin_CustomerOutstandingFollowupSummaryReport"
            };
            return userData;
        }

        /// <summary>
        /// Builds the filter panel: five hidden filters and a View button. Positions run 0 to 4 for
        /// the filters, and the button gets 5 because five entries already exist when it is added.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> _repoColList = new List<LandevelReportColumnsData>();

            // IsHidden is set on every filter here. Each entry still carries its ColumnName,
            // Caption and type, which stay in the returned list.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "AsAtDate", Caption = "As At Date", DataType = LandevelDataTypes.DateTime.ToString(), IsHidden = true, Position = _repoColList.Count });
            // MultiSelection = 1 lets several parties be picked at once. MstType.Id tells the
            // lookup which master type to list, here converted from the Party member of MstTypeId.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "AccountId", Caption = "Party", DataType = LandevelDataTypes.MstType.ToString(), MultiSelection = 1, IsHidden = true, Position = _repoColList.Count, MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Party) } });
            // Uses MstTypeGroup as the data type with MstTypeGroups.Party, so this lookup lists
            // party groups rather than individual parties.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "GroupId", Caption = "Party Group", DataType = LandevelDataTypes.MstTypeGroup.ToString(), MultiSelection = 1, IsHidden = true, Position = _repoColList.Count, MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeGroups.Party) } });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "AgentId", Caption = "Agent", DataType = LandevelDataTypes.MstType.ToString(), MultiSelection = 1, IsHidden = true, Position = _repoColList.Count, MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Agent) } });
            // Has no MultiSelection, unlike the party, group and agent filters above, so only one
            // price list can be chosen.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "PriceListId", Caption = "PriceList", DataType = LandevelDataTypes.MstType.ToString(), IsHidden = true, Position = _repoColList.Count, MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.MrpType) } });

            // Has no Caption and uses the literal "Button" as its DataType instead of a
            // LandevelDataTypes member.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = _repoColList.Count });

            return _repoColList;
        }

        /// <summary>
        /// Builds the 28 result columns, with positions 0 to 27 in the order written. For example,
        /// Branch is 0, Balance is 15 and Status is 27.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _repoColList = new List<LandevelReportColumnsData>();

            // Width is written both as 100.00 and as whole numbers such as 200 in this list; both
            // give the same double value.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Branch", Caption = "Branch", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Party", Caption = "Customer", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 200 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "PartyPriceList", Caption = "Price List", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 120 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Agent", Caption = "Agent", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 120 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "PartyDiscStructure", Caption = "Disc Structure", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 120 });
           
            // Code, Description and MstGroup (positions 5 to 7) are hidden but stay in the list,
            // so inserting a visible column above them still shifts their positions.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Code", Caption = "Code", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Description", Caption = "Description", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "MstGroup", Caption = "MstGroup", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });

            // Mobile No is the only visible contact column; the alternate number, the three
            // address lines and both emails that follow are hidden.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "MobileNo", Caption = "Mobile No", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "AltMobileNo", Caption = "Alt Mobile No", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Address1", Caption = "Address1", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Address2", Caption = "Address2", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Address3", Caption = "Address3", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Email", Caption = "Email", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "AltEmail", Caption = "AltEmail", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, IsHidden = true, Width = 100.00 });

            // Balance is the only column in this list typed as Decimal; every other column,
            // including the date-like follow-up and visit columns, is typed as String.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Balance", Caption = "Bill Balance", DataType = LandevelDataTypes.Decimal.ToString(), Position = _repoColList.Count, Width = 100.00 });
            // Kept as a hidden column so each row still carries AccountId. The follow-up update
            // window reads a column by that name from the DataRow it is given.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "AccountId", Caption = "Party", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00, IsHidden = true });
            // The LastFU columns, Executive, the visit range, follow-up date and response
            // (positions 17 to 25) show the most recent follow-up. Their captions match the field
            // captions on the follow-up update window.
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "LastFUOn", Caption = "Last FU On", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "LastFUMode", Caption = "Last FU Mode", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "LastFUReslt", Caption = "Last FU Reslt", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "LastFUType", Caption = "Last Collection Type", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Executive", Caption = "Last Collection Person", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "LastVisitFrom", Caption = "Last Visit From", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "LastVisitTo", Caption = "Last Visit To", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "LastFollowupDate", Caption = "Last Followup Date", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "LastResponse", Caption = "Last Response", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "UserName", Caption = "User Name", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            // Shown to the user under the caption "Today Status", though its ColumnName is simply
            // "Status".
            _repoColList.Add(new LandevelReportColumnsData { ColumnName = "Status", Caption = "Today Status", DataType = LandevelDataTypes.String.ToString(), Position = _repoColList.Count, Width = 100.00 });
            
            return _repoColList;
        }
    }
}
