/*
 * Builds an e-way bill generation report for the report designer. ReportDesign bundles three parts
 * into one LandevelUserReportData: the filter options (two dates and a Get button), the grid
 * column list, and a SQL query whose result aliases the grid list names one for one. The option
 * names FromDate and ToDate are the same names used in the query's date tokens, and each grid
 * ColumnName matches a query alias, so renaming one side means renaming the other. Every list
 * takes Position from its running count, so the order of the Add calls sets the display order.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// A struct, so ReportDesign writes _menuItemId into the copy it is called on; a caller holding
    /// another copy does not see the value.
    /// </summary>
    public struct EWBGenerationDesign
    {
        int _menuItemId;

        /// <summary>
        /// Fills the report from the three builders in one call; each builder creates new lists, so
        /// repeated calls return independent objects.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            var designData = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(),
            };

            return designData;
        }

        private string GetQuery()
        {
            // Inner joins mean a transaction appears only if it has voucher, header, second header
            // and registration info rows, plus an FEInvoice row with IsEInvoice = 1. Address and
            // e-way bill data are left joins, so a missing row yields the ISNULL defaults, for
            // example EWBStatus 'Not Generated' and PIN 0. BillValue adds BVBfrRoundoff and
            // RoundoffAmt, so 999.60 plus 0.40 gives 1000.00. AckDate uses SQL Server style 105,
            // day-month-year with dashes. The '@@#FromDate@@#' and '@@#ToDate@@#' tokens stay as
            // plain text in the returned string.
            return @" Select CONVERT(varchar,t.AckDt,23),t.TransId,v.MenuItemId,v.VS,v.VN,DocNo as VoucherNo,
 ISNULL(dbo.MstName(h.AccountId),'') as Party, ISNULL(mr.GST,'') GST,ISNULL(ma.Address1,'') as Address1,
 ISNULL(ma.Address2, '') as Address2,ISNULL(ma.City, '') as Location,ISNULL(PIN, 0)PIN, ISNULL(State, 0) as State,
 AckNo,Convert(varchar,AckDt,105) as AckDate,IRN,t.Status,
 ISNULL(e.Status, 'Not Generated') EWBStatus,(s.BVBfrRoundoff + s.RoundoffAmt) as BillValue,
 ISNULL(mr.TransportModeId,0) as EwbTransportMode, ISNULL(mr.TransportName,'') as EwbTransportName, ISNULL(mr.VehicleTypeId,0) as EwbVehicleType, ISNULL(mr.Distance,0) as EwbDistance 
 from dbo.GSP_TransData t
 join dbo.Voucher v on v.TransId = t.TransId
 join dbo.FHeader h on h.TransId = t.TransId
 join dbo.FSecHeader s on s.TransId =h.TransId 
 join dbo.FEInvoice ei on v.TransId = ei.TransId and ei.IsEInvoice =1
 join dbo.MstRegistrationInfo mr on mr.MstId = h.AccountId
 Left join dbo.MstAddress ma on ma.MstId = h.AccountId
 Left join dbo.GSP_TransEwbData e on e.TransId = t.TransId
 where SUBSTRING(t.AckDt,0,11) between '@@#FromDate@@#' and '@@#ToDate@@#'
 Order by t.EntityId";
        }

        /// <summary>
        /// to get report filter options of landevel design
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            // Filter bar entries. Position is read from list.Count inside the initializer, before
            // Add runs, so FromDate gets 0, ToDate 1 and View 2.
            var list = new List<LandevelReportColumnsData>();

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "FromDate",
                Caption = "From Date",
                DataType = "Date",
                Position = list.Count,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "ToDate",
                Caption = "To Date",
                DataType = "Date",
                Position = list.Count,
            });
            // A Button-typed entry captioned Get rather than a data field; no query column stands
            // behind it.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "View",
                Caption = "Get",
                DataType = "Button",
                Position = list.Count,
            });


            return list;
        }

        /// <summary>
        /// to get report config details of landevel design
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // Grid layout for the query result. Positions run from 0 to 22 in Add order: TransId
            // is 0 and Generate is last at 22.
            var list = new List<LandevelReportColumnsData>();

            // TransId, MenuItemId, VS and VN are marked IsHidden; entries without that flag are
            // the visible ones.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "TransId",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemId",
                DataType = LandevelDataTypes.GridMemberNames.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VS",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VN",
                DataType = LandevelDataTypes.GridMemberNames.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            // Captions appear only on visible columns, though IRN and Status are visible without
            // one.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VoucherNo",
                Caption = "Voucher No",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
            });
            // BillValue is the only column typed GridMemberValues; all the others use
            // GridMemberDatas or GridMemberNames.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BillValue",
                Caption = "Bill Amt",
                DataType = LandevelDataTypes.GridMemberValues.ToString(),
                Position = list.Count,
                Width = 100,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Party",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "GST",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Address1",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Address2",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Location",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            // The query defaults PIN and State to 0 with ISNULL, so these hidden columns are
            // filled even when no address row joins.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "PIN",
                DataType = LandevelDataTypes.GridMemberNames.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "State",
                DataType = LandevelDataTypes.GridMemberNames.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AckNo",
                Caption = "Ack No",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AckDate",
                Caption = "Ack Date",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "IRN",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
            });
            // The four Ewb columns come from MstRegistrationInfo through an inner join, with 0 or
            // empty-string defaults from ISNULL.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "EwbTransportMode",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "EwbTransportName",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "EwbVehicleType",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "EwbDistance",
                DataType = LandevelDataTypes.GridMemberNames.ToString(),
                Position = list.Count,
                Width = 100,
                IsHidden = true,
            });
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Status",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
            });
            // EWBStatus reads 'Not Generated' whenever no GSP_TransEwbData row joins for the
            // transaction.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "EWBStatus",
                Caption = "EWB Status",
                DataType = LandevelDataTypes.GridMemberDatas.ToString(),
                Position = list.Count,
                Width = 100,
            });
            // Generate is a Button column with no query alias behind it, placed last.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Generate",
                Caption = "Generate",
                DataType = "Button",
                Position = list.Count,
                Width = 100,
            });


            return list;
        }
    }
}
