/*
 * Describes the filter options for a GSTR-3B report. ReportDesign wraps the list built by
 * GetReportOptionsList in a report data object. The list holds a Month picker, a Year picker, a
 * Branch picker and two buttons, View and Generate. Each entry's position comes from its order in
 * the list.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalveFen.Transactions.Reports
{
    public struct GSTR3BDesign
    {
        private int _menuItemId;

        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            FusilUserReportData repDesDesign = new FusilUserReportData
            {
                reportOptionsList = GetReportOptionsList()
            };
            return repDesDesign;
        }

        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> reportOptionsList = new List<FusilReportColumnsData>();

            // Position reads the list's Count before the Add runs, so the entries get positions 0
            // to 4 in insertion order. Reordering these blocks renumbers them.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Month",
                Caption = "Month",
                DataType = FusilDataTypes.EnumCB.ToString(),
                Position = reportOptionsList.Count,
                MultiSelection = 1,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeGroups.MonthsList) },
            });

            // Year sets no MultiSelection, unlike Month and Branch, which set it to 1.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Year",
                Caption = "Year",
                DataType = FusilDataTypes.EnumCB.ToString(),
                Position = reportOptionsList.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Years) },

            });

            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType = FusilDataTypes.EnumCB.ToString(),
                MultiSelection = 1,
                Position = reportOptionsList.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Branch) },
            });

            // Both button entries carry only a name, a Button data type and a position, with no
            // caption or master type.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "View",
                DataType = "Button",
                Position = reportOptionsList.Count
            });

            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Generate",
                DataType = "Button",
                Position = reportOptionsList.Count
            });

            return reportOptionsList;
        }
    }
}
