using CalroVio;
using GarbeVik;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.Views
{
    /// <summary>
    /// Bundles the settings grid design into a LandevelUserReportData through ReportDesign: an
    /// empty options list, five columns and the stored-procedure identifiers. The columns are name
    /// and module text columns followed by three editable bit-typed flags. Unlike the other grid
    /// designs it has no caption or screen type column.
    /// </summary>
    public struct GetSettingsGridControlDesignUC
    {
        private int _menuItemId;

        /// <summary>
        /// The options list is built before the columns. SPName is the SPName member's name as
        /// text, and UseSP is the ReportSP member as an integer.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = (int)Enums.ReportSP.USP_GetReportData,
                SPName = Enums.SPName.USP_GetSettings_Report.ToString() 
            };
        }
        /// <summary>
        /// Returns a new empty list on every call, so the settings grid has no options.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>()
            {
            };
        }
        /// <summary>
        /// Position is read from Count before each Add, giving MenuItemName 0, Module 1, CanView 2,
        /// CanSave 3 and CanEdit 4, always equal to the list index.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _grdColumns = new List<LandevelReportColumnsData>();

            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.MenuItemName.ToString(),
                Caption = "Settings",
                DataType = Enums.LandevelDataTypes.varchar.ToString(),
                Position = (_grdColumns.Count),
                Width = 250
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.Module.ToString(),
                Caption = "Module",
                DataType = Enums.LandevelDataTypes.varchar.ToString(),
                Position = (_grdColumns.Count),
                Width = 100
            });
            // Only the three bit columns set ReadOnly to false. The two text columns keep the
            // type's default.
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanView.ToString(),
                Caption = "View",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanSave.ToString(),
                Caption = "Save",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanEdit.ToString(),
                Caption = "Edit",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });

            return _grdColumns;
        }

    }
}
