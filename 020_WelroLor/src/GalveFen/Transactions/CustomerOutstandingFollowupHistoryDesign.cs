/*
 * Defines the followup history report for one customer as data. ReportDesign pairs a small options
 * list with ten text columns and the history procedure's name, and also asks for the group panel
 * to be hidden. The summary report builds this design when its Followup History item opens a
 * history window for the clicked row's account. Fresh lists are built on each call, and each
 * Position is taken from the list count at the moment of adding.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace GalveFen.Transactions
{
    public struct CustomerOutstandingFollowupHistoryDesign
    {
        int _menuItemId;
        /// <summary>
        /// HideGroupPanel is passed as YesNo.Yes cast to int; the followup design's initializer
        /// doesn't set it.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new FusilUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = (int)SPRunPlace.DESIGNER,
                HideGroupPanel = (int)YesNo.Yes,
                SPName = "FSP_Fin_CustomerOutstandingFollowupHistoryReport",
            };
        }
        /// <summary>
        /// Unlike the followup design, this list has no AsAtDate entry, so AccountId takes position
        /// 0 and View takes 1. AccountId is also typed Long here instead of Lookup.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> colList = new List<FusilReportColumnsData>();
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.AccountId.ToString(), Caption = FCaptions.Account, DataType = FusilDataTypes.Long.ToString(), IsHidden = true, Position = colList.Count });
            // View starts hidden while the three print buttons stay visible.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.View.ToString(), DataType = FCols.Button.ToString(), Position = colList.Count, IsHidden =true });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Print.ToString(), DataType = FCols.Button.ToString(), Position = colList.Count});
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.AdvPrint.ToString(), DataType = FCols.Button.ToString(), Position = colList.Count });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.PrintDesign.ToString(), DataType = FCols.Button.ToString(), Position = colList.Count });
            return colList;
        }
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            // Ten columns, positions 0 to 9, all visible at width 120. Columns with an Id suffix
            // are still typed Text and captioned differently: FollowupModeId shows as
            // FollowupMode, FollowupTypeId as CollectionType and ExecutiveId as CollectionPerson.
            List<FusilReportColumnsData> colList = new List<FusilReportColumnsData>();
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.FollowupOn.ToString(), Caption = FCaptions.FollowupOn, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.FollowupModeId.ToString(), Caption = FCaptions.FollowupMode, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.FollowupResultId.ToString(), Caption = FCaptions.FollowupResult, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.FollowupTypeId.ToString(), Caption = FCaptions.CollectionType, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.ExecutiveId.ToString(), Caption = FCaptions.CollectionPerson, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.VisitFrom.ToString(), Caption = FCaptions.VisitFrom, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.VisitTo.ToString(), Caption = FCaptions.VisitTo, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.NextFollowupDate.ToString(), Caption = FCaptions.NextFollowupDate, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Response.ToString(), Caption = FCaptions.Response, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.UserId.ToString(), Caption = FCaptions.User, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            return colList;
        }
    }
}
