/*
 * Describes the grid for a report of inbound column properties. ReportDesign gathers an empty
 * options list, a fixed column layout and a query text into one LandevelUserReportData. The query
 * comes from TransToolHelper, keyed by the menu item id passed as a string, so the SQL itself is
 * not kept in this struct. Column order in the list is the display order: two image columns for
 * delete and edit come first, then three visible text columns and two hidden columns.
 */
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
namespace JalveRio.Views
{
    public struct LandevelInboundFunctionalityReportUCDesign
    {
        /// <summary>
        /// Each call builds a fresh LandevelUserReportData. The struct holds no fields and the
        /// three helpers share no state, so they could be gathered in any order.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            LandevelUserReportData reportData = new LandevelUserReportData();

            reportData.reportOptionsList = GetReportOptionsList();
            reportData.reportColumnsList = GetReportColumnsList();
            reportData.Query = GetQuery(menuItemId);

            return reportData;
        }
        string GetQuery(int menuItemId)
        {
            TransToolHelper transToolHelper = new TransToolHelper();
            // The id is passed as text, so 12 becomes "12". Whatever string the helper returns is
            // stored unchanged as reportData.Query.
            return transToolHelper.GetInboundcolumnPropertiesQuery(menuItemId.ToString());
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // Each Position is read from Count just before its Add, so columns number 0, 1, 2 and
            // so on in the order added: Delete gets 0, Edit 1 and ComponentName 2. Moving an Add
            // call therefore renumbers every column after it.
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Delete",
                Width = 30,
                Caption = "Del",
                ImageName = "Delete",
                DataType = LandevelDataTypes.Image.ToString(),
                Position = columnsList.Count
            });
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Edit",
                Width = 35,
                Caption = "Edit",
                ImageName = "Edit",
                DataType = LandevelDataTypes.Image.ToString(),
                Position = columnsList.Count
            });
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "ComponentName",
                Caption = "Component Name",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count
            });
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "ColumnName",
                Caption = "Column Name",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count
            });
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "TabName",
                Caption = "Tab Name",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count
            });
            // EntityId and FunctionName are flagged hidden and given no caption, but they stay in
            // the layout with their own positions, 5 and 6.
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "EntityId",
                IsHidden = true,
                Width = 70,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = columnsList.Count
            });
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "FunctionName",
                IsHidden = true,
                Width = 70,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = columnsList.Count
            });
            return columnsList;
        }
    }
}
