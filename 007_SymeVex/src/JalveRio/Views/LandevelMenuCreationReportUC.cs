/*
 * Pairs a report design with a picker control over menu rows. The design struct yields an empty
 * options list, a layout of one Edit image column, three text columns and two hidden id columns,
 * and a fixed query on dbo.Menu whose aliases match those column names. The control passes that
 * design to DynamicUserReports, builds the report when it is constructed and caps the grid height.
 * A click on Edit stores that row on the host window held in win, marks the window as accepted and
 * closes it, so win has to be set before the user can click.
 */
using TeltaZa.ControlFactory;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Data;
using System.Windows;
using System.Collections.Generic;
using CalroVio.Enums;
namespace JalveRio.Views
{
    public struct LandevelMenuCreationReportUCDesign
    {
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            LandevelUserReportData reportData = new LandevelUserReportData();

            reportData.reportOptionsList = GetReportOptionsList();
            reportData.reportColumnsList = GetReportColumnsList();
            reportData.Query = GetQuery(menuItemId);

            return reportData;
        }
        string GetQuery(int MenuItemParentId)
        {
            // The aliases SubModule, Module, SubMenu, MenuItemId and EntityId line up with the
            // ColumnName values in GetReportColumnsList. Renaming one side without the other
            // leaves that column without matching data.
            return "select dbo.MenuItemName(MenuItemParentId)as SubModule, Module as Module, MenuItemName as SubMenu,MenuItemId as MenuItemId, EntityId as EntityId \r\nfrom dbo.Menu where  MenuItemTypeId = 0 and MenuItemId > 35000";
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // Each Position takes Count before its Add, giving Edit 0, Module 1, SubModule 2,
            // SubMenu 3, EntityId 4 and MenuItemId 5.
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
                ColumnName = "Module",
                Caption = "Default Voucher Series",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count
            });
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "SubModule",
                Caption = "SubModule",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count
            });
            columnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "SubMenu",
                Caption = "SubMenu",
                Width = 230,
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnsList.Count
            });
            // The two id columns are hidden from view but still appear in the layout, after the
            // visible ones.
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
    public class LandevelMenuCreationReportUC : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// This is the host window that ModifyProcess flags and closes. It starts null and is
        /// assigned from outside the class.
        /// </summary>
        public CustomWindow win = null;

        /// <summary>
        /// The fields are set before ViewReportProcess runs, and the 280 height cap is applied only
        /// after that first build.
        /// </summary>
        public LandevelMenuCreationReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
            SetMaxHeightOfGrid(280);
        }
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            // Only clicks in the Edit column do anything. A null column or any other column is
            // ignored.
            if (columnData != null && columnData.ColumnName == "Edit")
            {
                ModifyProcess(rowData);
            }
        }
        void ModifyProcess(DataRow rowData)
        {
            // OKClicked and Tag are set before Close, so both values are already on the window
            // when it closes.
            win.OKClicked = true;
            win.Tag = rowData;
            win.Close();
        }
    }
}
