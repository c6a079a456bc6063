/*
 * Describes a grid of user-defined report menu entries loaded from udsp_GetUserCustomReportMenus.
 * View and Delete buttons serve as options, and a check box column is used for choosing rows. Each
 * row pairs the user's menu item with its base, position and parent menu items, while the row id
 * and user role stay hidden.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
namespace SymeVex.ToolReports
{
    public struct UserDefinedReportDesign
    {
        int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),

                UseSP = 1,
                SPName = SPName.udsp_GetUserCustomReportMenus.ToString(),
            };
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = LandevelDataTypes.Button.ToString(), Position = _repColsList.Count });
            // This button's name is the same ToolReportCols.Delete value that
            // AuthorizeAndUnAuthorizeReportUC.HeaderButtonProcess compares column names against to
            // start its delete.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Delete.ToString(), DataType = LandevelDataTypes.Button.ToString(), Position = _repColsList.Count });

            return _repColsList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            // Selected is the only column with ReadOnly false and is typed FDataTypes.Boolean. At
            // width 60 it is the narrowest column.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Selected.ToString(), DataType = FDataTypes.Boolean.ToString(), Caption = "Select", ReadOnly = false, Position = _repColsList.Count, Width = 60 });
            // UserMenuItemId is hidden at position 1, and its caption ends in a space.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.UserMenuItemId.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "User MenuItem Id ", Position = _repColsList.Count, Width = 80 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.UserMenuItem.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "User MenuItem", Position = _repColsList.Count, Width = 150 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.BaseMenuItem.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Base MenuItem", Position = _repColsList.Count, Width = 120 });
            // UserRole is hidden but keeps position 4, so PostionMenuItem and ParentMenuItem still
            // take 5 and 6.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.UserRole.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "User Role", Position = _repColsList.Count, Width = 120, IsHidden = true });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.PostionMenuItem.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Postion MenuItem", Position = _repColsList.Count, Width = 150 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ParentMenuItem.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Parent MenuItem", Position = _repColsList.Count, Width = 120 });

            return _repColsList;
        }
    }
}
