/*
 * Describes the transactions grid, the largest of these designs, as one LandevelUserReportData.
 * ReportDesign joins an empty options list, the seventeen columns from GetReportColumnsList and
 * the stored-procedure identifiers for the transactions query. Text columns for name, caption and
 * module open the list, followed by thirteen editable flags, one editable integer column, one more
 * flag, and a closing screen type text column. Only the description is built here; another control
 * uses it to load and show rows.
 */
using CalroVio;
using GarbeVik;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.Views
{
    public struct GetTransactionsGridControlDesignUC
    {
        /// <summary>
        /// Assigned in ReportDesign. As a struct field, the value changes only on the variable the
        /// call was made on.
        /// </summary>
        private int _menuItemId;

        /// <summary>
        /// The options list is evaluated before the column list. UseSP stores the integer value of
        /// the ReportSP member. SPName stores the SPName member's name as a string, so renaming
        /// that enum member renames the procedure string.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = (int)Enums.ReportSP.USP_GetReportData,
                SPName = Enums.SPName.USP_GetTransactions_Report.ToString() 
            };
        }
        /// <summary>
        /// Returns a fresh empty list on every call, so the transactions grid has no options and
        /// changing one result does not affect another.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>()
            {
            };
        }
        /// <summary>
        /// Every Position is taken from Count before its Add, so it equals the list index:
        /// MenuItemName 0, MenuItemCaption 1, Module 2, CanView 3, up to ScreenType at 16 as the
        /// seventeenth column. Adding, removing or reordering an Add call renumbers all later
        /// positions by itself.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _grdColumns = new List<LandevelReportColumnsData>();

            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.MenuItemName.ToString(),
                Caption = "Transaction",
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
            // The bit-typed columns from here on each set ReadOnly to false so they can be edited.
            // The text columns leave ReadOnly at the type's default.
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
            // CanReprint sits at Position 8, after CanPrint, and is 80 wide.
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanReprint.ToString(),
                Caption = "RePrint",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 80,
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
            // CanCancel and CanDelete are at Positions 10 and 11, each 80 wide.
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanCancel.ToString(),
                Caption = "Cancel",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 80,
                ReadOnly=false
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanDelete.ToString(),
                Caption = "Delete",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 80,
                ReadOnly=false
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.CanEmail.ToString(),
                Caption = "MV",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.Import.ToString(),
                Caption = "Import",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });
            // EditDays is the only editable column typed Int instead of bit, so it holds an
            // integer value rather than a flag. Its Position is 14.
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.EditDays.ToString(),
                Caption = "Edit Days",
                DataType = Enums.LandevelDataTypes.Int.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });
            // LockDays follows at Position 15 and is typed bit like the permission flags.
            _grdColumns.Add(new LandevelReportColumnsData()
            {
                ColumnName = UserRightsCols.LockDays.ToString(),
                Caption = "Lock Days",
                DataType = Enums.LandevelDataTypes.bit.ToString(),
                Position = (_grdColumns.Count),
                Width = 60,
                ReadOnly=false
            });
            // ScreenType ends the list at Position 16 and sets no ReadOnly value, like the other
            // text columns.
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
