/*
 * Builds a report of user-defined transactions read from dbo.LandevelUserTransactions, plus a
 * control that shows it so a row can be picked. ReportDesign bundles an empty options list, the
 * column layout and a fixed query into one LandevelUserReportData. The control hands that design
 * to DynamicUserReports and builds the report when it is constructed, with the grid height capped
 * at 280. A click in the Edit column stores the row on the window held in win, sets OKClicked and
 * closes that window, so win must be assigned before any Edit click arrives.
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
using System.Data;
using System.Windows;

namespace JalveRio.Views
{
    /// <summary>
    /// Design half of the user-defined transactions report: builds the column layout and the query
    /// over LandevelUserTransactions.
    /// </summary>
    public struct LandevelNewTransactionGenerationReportUCDesign
    {
        /// <summary>
        /// Returns a new object on every call. The struct has no fields, so separate calls never
        /// share lists.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            LandevelUserReportData reportData = new LandevelUserReportData();

            reportData.reportOptionsList = GetReportOptionsList();
            reportData.reportColumnsList = GetReportColumnsList();
            reportData.Query = GettingQuery();

            return reportData;
        }
        string GettingQuery()
        {
            // ISNULL turns missing base menu names, item names and voucher series into empty
            // strings, so those cells read blank instead of null. Position and WithoutPostings
            // come back as stored. Aliases such as ParentId and ViewId rename the underlying
            // columns, and any alias must match the ColumnName that displays it.
            return "select u.MenuItemId as MenuItemId,u.BaseMenuItemId as BaseMenuItemId,Isnull(dbo.MenuItemName(u.BaseMenuItemId),'') as BaseMenu,u.MenuItemParentId as ParentId,\r\nISNULL(u.MenuItemName,'') as MenuItemName,ISNULL(u.DefaultVoucherSeries,'') as DefaultVoucherSeries,u.Position as Position,\r\nu.WithoutPostings as WithoutPostings, u.ViewName as ViewId,u.ComponentName as ComponentName\r\nfrom dbo.LandevelUserTransactions u\r\n";
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // Each Position is Count just before its Add, giving Edit 0, MenuItemName 1,
            // DefaultVoucherSeries 2, Position 3, WithoutPostings 4, EntityId 5 and MenuItemId 6.
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();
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
                ColumnName = "MenuItemName",
                Caption = "Menu Item Name",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count
            });
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "DefaultVoucherSeries",
                Caption = "Default Voucher Series",
                Width = 80,
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count
            });
            // The ColumnName "Position" is a data field from the query. It is separate from the
            // Position property, which only sets the column's place, here 3.
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Position",
                Caption = "Position",
                Width = 60,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = columnsList.Count
            });
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "WithoutPostings",
                Caption = "Without Postings",
                Width = 80,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = columnsList.Count
            });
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
                ColumnName = "MenuItemId",
                IsHidden = true,
                Width = 70,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = columnsList.Count
            });
            return columnsList;
        }
    }
    public class LandevelNewTransactionGenerationReportUC : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// This is the window that ModifyProcess closes. It is null until the code that creates
        /// this control assigns it.
        /// </summary>
        public CustomWindow win = null;

        /// <summary>
        /// _reportData and _contextMenu are set before ViewReportProcess builds the report, and the
        /// grid height is capped afterwards.
        /// </summary>
        public LandevelNewTransactionGenerationReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
            SetMaxHeightOfGrid(280);
        }
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            // Clicks in columns other than Edit, or with no column data, pass through with no
            // effect.
            if (columnData != null && columnData.ColumnName == "Edit")
            {
                ModifyProcess(rowData);
            }
        }
        void ModifyProcess(DataRow rowData)
        {
            // The clicked row goes into Tag and OKClicked is set to true before Close, so both are
            // in place once the window has closed.
            this.win.OKClicked = true;
            this.win.Tag = rowData;
            this.win.Close();
        }
    }
}
