/*
 * Describes the reports grid as one LandevelUserReportData: ReportDesign combines an empty options
 * list, the ordered columns from GetReportColumnsList and the stored-procedure identifiers for the
 * reports query. The list wraps nine editable bit-typed flag columns between text columns for
 * name, caption and module at the start and screen type at the end. Only the description is built
 * here; loading and showing rows is left to the control that receives it.
 */
using CalroVio;
using GarbeVik;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.Views
{
    public struct GetReportsGridControlDesignUC
    {
        /// <summary>
        /// Set by ReportDesign. Being a struct field, it changes only on the variable the method
        /// was called on.
        /// </summary>
        private int _menuItemId;

        /// <summary>
        /// The initializer calls GetReportOptionsList, then GetReportColumnsList. UseSP takes the
        /// integer value of the ReportSP member. SPName takes the SPName member's name as a string,
        /// so it follows any rename of that enum member.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = (int)Enums.ReportSP.USP_GetReportData,
                SPName = Enums.SPName.USP_GetReports_Report.ToString() 
            };
        }
        /// <summary>
        /// Builds a new empty list each time, so the reports grid has no options, and changing a
        /// returned list leaves later calls unaffected.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>()
            {
            };
        }
        /// <summary>
        /// Position comes from Count before each Add, so it always matches the column's index:
        /// MenuItemName 0, MenuItemCaption 1, Module 2, CanView 3, and ScreenType, the eleventh
        /// column, 10. Moving an Add call shifts the positions of all columns after it without
        /// further edits.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _grdColumns = new List<LandevelReportColumnsData>();

            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.MenuItemName.ToString(),
                Caption = "Reports",
                DataType = Enums.LandevelDataTypes.varchar.ToString(),
                Position = (_grdColumns.Count),
                Width = 250
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.MenuItemCaption.ToString(),
                Caption = "Caption",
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
            // Each bit-typed flag column sets ReadOnly to false so it stays editable. The three
            // text columns above and ScreenType below leave ReadOnly at the type's default.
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
                ColumnName = UserRightsCols.CanPrintDesign.ToString(),
                Caption = "Print Design",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 100,
                ReadOnly=false
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanPrint.ToString(),
                Caption = "Print",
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
            // CanExport is 70 wide where most single-word flags use 60. Its Position is 7, after
            // View, Print Design, Print and Configuration.
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanExport.ToString(),
                Caption = "Export",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 70,
                ReadOnly=false
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanEmail.ToString(),
                Caption = "Email",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanCancel.ToString(),
                Caption = "Message",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });
            // ScreenType is the last column with Position 10. Like the other text columns, it sets
            // no ReadOnly value.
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
