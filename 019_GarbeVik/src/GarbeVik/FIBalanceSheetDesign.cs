/*
 * Describes a balance sheet report layout. ReportDesign bundles two lists of
 * LandevelReportColumnsData into one LandevelUserReportData: the first holds filter options and
 * buttons, the second holds result columns. The two list builders read no shared state, so they
 * can also be called directly in any order. Each entry's Position is the list's count at the
 * moment it is added, so display order follows insertion order and starts at zero in each list.
 * The result columns pair a liabilities side with an assets side, each with a visible balance and
 * total plus hidden InCC variants.
 */
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using GarbeVik.Models;

namespace GarbeVik
{
    public struct FIBalanceSheetDesign
    {
        /// <summary>
        /// Set by ReportDesign from its argument; neither list builder reads it, so both lists come
        /// out the same for every menu item.
        /// </summary>
        private int _menuItemId;

        /// <summary>
        /// Builds a new LandevelUserReportData on every call, holding the filter options and the
        /// result columns; nothing is cached between calls.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            // Because FIBalanceSheetDesign is a struct, this assignment changes only the instance
            // the method is called on; a copy held elsewhere keeps its own value.
            this._menuItemId = menuItemId;
            var landevelUserReportData = new LandevelUserReportData();
            landevelUserReportData.reportOptionsList = GetReportOptionsList();
            landevelUserReportData.reportColumnsList = GetReportColumnsList();
            return landevelUserReportData;
        }

        /// <summary>
        /// Builds the filter entries in this order: a financial year combo, a hidden as-at date, a
        /// hidden multi-select branch combo, and three buttons, giving Positions 0 through 5. The
        /// two combo entries carry a MstType whose Id is the matching MstTypeId value converted to
        /// long.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            var items = new List<LandevelReportColumnsData>();
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.FYearId.ToString(),
                Caption = "Financial Year",
                DataType = LandevelDataTypes.Combo.ToString(),
                Position = items.Count,
                MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.Financial_Year) },

            });


            // Unlike the combos it carries no MstType, and with one entry already in the list it
            // gets Position 1.
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AsAtDate",
                Caption = "AsAt Date",
                IsHidden = true,
                DataType = LandevelDataTypes.DateTime.ToString(),
                Position = items.Count
            });


            // MultiSelection = 1 sets this combo apart from the financial year combo, which leaves
            // MultiSelection at its default.
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.BranchId.ToString(),
                IsHidden = true,
                Caption = "Branch",
                DataType = LandevelDataTypes.Combo.ToString(),
                MultiSelection = 1,
                Position = items.Count,
                MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.USERBRANCHESLIST) },

            });

            // The view buttons use the literal "Button" as DataType rather than a
            // LandevelDataTypes value.
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "DetailedView",
                Caption = "Detailed View",
                DataType = "Button",
                Position = items.Count,
                Width = 120
            });

            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "SummaryView",
                Caption = "Summary View",
                DataType = "Button",
                Position = items.Count,
                Width = 120
            });

            // Pivot sets no Caption or Width, so those keep the defaults of
            // LandevelReportColumnsData; with five entries already added its Position is 5.
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Pivot",
                DataType = "Button",
                Position = items.Count,
            });
            return items;
        }

        /// <summary>
        /// Builds the result grid: five liabilities columns at Positions 0 to 4, then five assets
        /// columns at 5 to 9. Each side has an account name (String, width 250) and balance and
        /// total amounts (Decimal, width 100), with the two InCC amounts hidden.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var items = new List<LandevelReportColumnsData>();

            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "LiabilitiesAccountName",
                Caption = "Liabilities Account",
                DataType = LandevelDataTypes.String.ToString(),
                Position = items.Count,
                Width = 250
            });

            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "LiabilitiesBalance",
                Caption = "Liabilities Balance",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = items.Count,
                Width = 100
            });

            // Hidden columns stay in the list, so they take a Position and shift every later one;
            // removing this entry would move LiabilitiesTotal from 3 to 2 and each column after it
            // down by one.
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "LiabilitiesBalanceInCC",
                Caption = "Liabilities Balance InCC",
                IsHidden = true,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = items.Count,
                Width = 100
            });
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "LiabilitiesTotal",
                Caption = "Liabilities Total",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = items.Count,
                Width = 100
            });

            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "LiabilitiesTotalInCC",
                Caption = "Liabilities Total InCC",
                DataType = LandevelDataTypes.Decimal.ToString(),
                IsHidden = true,
                Position = items.Count,
                Width = 100
            });

            // Assets begin at Position 5 because the five liabilities columns were added first;
            // reordering the Add calls reorders the grid.
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AssetsAccountName",
                Caption = "Assets Account",
                DataType = LandevelDataTypes.String.ToString(),
                Position = items.Count,
                Width = 250
            });

            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AssetsBalance",
                Caption = "Assets Balance",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = items.Count,
                Width = 100
            });

            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AssetsBalanceInCC",
                Caption = "Assets Balance InCC",
                IsHidden = true,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = items.Count,
                Width = 100
            });
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AssetsTotal",
                Caption = "Assets Total",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = items.Count,
                Width = 100
            });

            // Last column, Position 9, the assets counterpart of LiabilitiesTotalInCC at Position
            // 4.
            items.Add(new LandevelReportColumnsData()
            {
                ColumnName = "AssetsTotalInCC",
                Caption = "Assets Total InCC",
                DataType = LandevelDataTypes.Decimal.ToString(),
                IsHidden = true,
                Position = items.Count,
                Width = 100
            });

            return items;
        }

    }
}
