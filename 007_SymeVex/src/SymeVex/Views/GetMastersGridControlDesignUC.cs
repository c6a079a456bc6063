/*
 * Describes the grid for master screens and returns it as a single LandevelUserReportData:
 * ReportDesign fills in an empty options list, the ordered column list from GetReportColumnsList
 * and the stored-procedure identifiers. The columns are text columns for name, caption, module and
 * screen type around editable bit-typed flag columns. Nothing here queries data; the returned
 * object is only a description for whichever control consumes it.
 */
using CalroVio;
using GarbeVik;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.Views
{
    public struct GetMastersGridControlDesignUC
    {
        /// <summary>
        /// Set by ReportDesign. Because the type is a struct, the assignment only affects the
        /// variable ReportDesign was called on, not copies of it.
        /// </summary>
        private int _menuItemId;

        /// <summary>
        /// GetReportOptionsList runs before GetReportColumnsList because initializers run in order.
        /// UseSP stores the ReportSP member cast to its integer value. SPName stores the SPName
        /// member's name as text, so renaming that enum member changes this string.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = (int)Enums.ReportSP.USP_GetReportData,
                SPName = Enums.SPName.USP_GetMasters_Report.ToString() 
            };
        }
        /// <summary>
        /// Returns a fresh, empty list on every call, so this report has no options, and a caller
        /// that adds to the result does not affect later calls.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>()
            {
            };
        }
        /// <summary>
        /// Each Position is read from Count before that Add runs, so it equals the index where the
        /// column lands. MenuItemName gets 0, MenuItemCaption 1, and the ninth column, ScreenType,
        /// gets 8. Inserting or reordering Add calls renumbers every later column by itself.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _grdColumns = new List<LandevelReportColumnsData>();

            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.MenuItemName.ToString(),
                Caption = "Master",
                DataType = Enums.LandevelDataTypes.varchar.ToString(),
                Position = (_grdColumns.Count),
                Width = 250
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.MenuItemCaption.ToString(),
                Caption = "Menu Item Caption",
                DataType = Enums.LandevelDataTypes.varchar.ToString(),
                Position = (_grdColumns.Count),
                Width = 200
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.Module.ToString(),
                Caption = "Module",
                DataType = Enums.LandevelDataTypes.varchar.ToString(),
                Position = (_grdColumns.Count),
                Width = 100
            });
            // Flag columns from here on are typed bit and set ReadOnly to false so they can be
            // edited. The text columns above leave ReadOnly at the type's default.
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
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanReprint.ToString(),
                Caption = "Group",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanConfiguration.ToString(),
                Caption = "Configuration",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 100,
                ReadOnly=false
            });
            // ScreenType closes the list as a text column with no ReadOnly setting, so its
            // Position is 8, the count of the eight columns before it.
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.ScreenType.ToString(),
                Caption = "Screen Type",
                DataType = Enums.LandevelDataTypes.varchar.ToString(),
                Position = (_grdColumns.Count),
                Width = 120
            });

            return _grdColumns;
        }

    }
}
