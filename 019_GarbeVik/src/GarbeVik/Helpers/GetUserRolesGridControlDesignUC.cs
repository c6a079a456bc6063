/*
 * Builds the column layout for a user-role grid and returns it with an empty options list. The
 * layout has three columns: role name, a hidden role id, and an editable checkbox. ReportDesign
 * stores the menu item id and packages both lists into one report data object.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using FHReports = GarbeVik.Helpers;

namespace GarbeVik.Helpers
{
    public struct GetUserRolesGridControlDesignUC
    {
        int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId, long userRoleId)
        {
            // Because this is a struct, the stored id lives only on the instance the call runs on.
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
            };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> dgrdcoldata = new List<LandevelReportColumnsData>();

            // Each Position is the list count before the add, so positions run 0, 1, 2 in the
            // order added. Reordering the Add calls also reorders the positions.
            dgrdcoldata.Add(new LandevelReportColumnsData
            {
                ColumnName = "UserRoleName",
                Caption = "User Role",
                DataType = LandevelDataTypes.TextBox.ToString(),
                Position = dgrdcoldata.Count,
                Width = 150,
            });

            dgrdcoldata.Add(new LandevelReportColumnsData
            {
                ColumnName = "UserRoleId",
                Caption = "User Role Id",
                IsHidden = true,
                DataType = LandevelDataTypes.TextBox.ToString(),
                Position = dgrdcoldata.Count,
                Width = 150,
            });

            // These column names match the aliases in the query in ReportUserRolesModificationUC.
            // ReadOnly is false so the box can be toggled.
            dgrdcoldata.Add(new LandevelReportColumnsData
            {
                ColumnName = "Selected",
                Caption = "Select",
                DataType = LandevelDataTypes.Checkbox.ToString(),
                Position = dgrdcoldata.Count,
                Width = 60,
                ReadOnly = false
            });

            return dgrdcoldata;
        }
    }
}
