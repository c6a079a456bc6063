/*
 * Builds the default layout for a report that runs a stored procedure and lists rows with their
 * serial numbers and item attributes. ReportDesign is the entry point: it stores the menu item id
 * in the struct and fills a LandevelUserReportData with the options from GetReportOptionsList and
 * the columns from GetReportColumnsList. The design is marked to load through a stored procedure
 * whose name is the text of an SPName enum member. Both list builders read no state and start from
 * a new empty list on every call, so each call returns a new list with the same entries. The
 * options are one voucher filter plus View and Update All buttons, and the grid columns end with a
 * per-row Update button.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik.Models;
using System;
using System.Collections.Generic;

namespace BelveRel.ERPTransactions
{
    public struct ERPSPAttributeUpdationReportDesign
    {
        /// <summary>
        /// Assigned by ReportDesign; neither list builder reads it.
        /// </summary>
        private int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            // UseSP = 1 marks the design to load through a stored procedure. SPName holds the enum
            // member's name as text, so renaming that member changes the name stored here.
            LandevelUserReportData data = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPName.spFin_Rpt_SPAttributeUpdation.ToString()
            };
            return data;
        }

        /// <summary>
        /// Builds the option entries in display order. Each Position reads data.Count before its
        /// Add, so a position is the entry's zero-based index: VoucherNo gets 0, View 1 and
        /// UpdateAll 2.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            var data = new List<LandevelReportColumnsData>();
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VoucherNo",
                DataType = "String",
                Position = data.Count,
                Caption = "Voucher No"
            });
            // This option is given the literal "Button" as its DataType, while the next one uses
            // LandevelDataTypes.Button.ToString(). The two only agree while the enum member is
            // named Button.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "View",
                DataType = "Button",
                Position = data.Count,
                Caption = "View"
            });
            // Update All is the only option given a Width, set to 100.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "UpdateAll",
                DataType = LandevelDataTypes.Button.ToString(),
                Position = data.Count,
                Width = 100,
                Caption = "Update All"
            });
            return data;
        }

        /// <summary>
        /// Builds the 21 grid columns. As with the options, Position is the count at insertion
        /// time, so list order is column order and inserting a column shifts every later position
        /// by one. Some column names come from enum members (FCols, ERPTransCols) and others are
        /// string literals.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var data = new List<LandevelReportColumnsData>();
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.VoucherNo.ToString(),
                Caption = "Voucher No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                TotalSum = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BranchId",
                Caption = "Branch",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 150,                
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "LocationId",
                Caption = "Location",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 150                
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BinId",
                Caption = "Storage Bin",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 120
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "FinshedGoodId",
                Caption = "FinshedGood Id",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 200
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BOM",
                Caption = "BOM",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 200,
                TotalSum = true
            });
            // Qty is the only Int column and is totalled; F Unit Cost below is the only Numeric
            // one.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Qty.ToString(),
                Caption = "Qty",
                DataType = LandevelDataTypes.Int.ToString(),
                Position = data.Count,
                Width = 100,
                TotalSum = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.FUnitCost.ToString(),
                Caption = "F Unit Cost",
                DataType = LandevelDataTypes.Numeric.ToString(),
                Position = data.Count,
                Width = 100
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = ERPTransCols.RackId.ToString(),
                Caption = "Rack",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100
            });
            // BarcodeId is marked hidden, as are Brand through Size, Design No, Style No and Type
            // further down.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.BarcodeId.ToString(),
                Caption = "BarcodeId",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = true,
                Position = data.Count,
                Width = 100
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Barcodes.ToString(),
                Caption = "Barcodes",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Brand.ToString(),
                Caption = "Brand",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Category.ToString(),
                Caption = "Category",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.SubCategory.ToString(),
                Caption = "Sub Category",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Colour.ToString(),
                Caption = "Colour",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Size.ToString(),
                Caption = "Size",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden = true
            });
            // Serial No sets ReadOnly to false, the only column in this list that does.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.SerialNo.ToString(),
                Caption = "Serial No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                ReadOnly = false
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.DesignNo.ToString(),
                Caption = "Design No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.StyleNo.ToString(),
                Caption = "Style No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Type.ToString(),
                Caption = "Type",
                IsHidden = true,
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100
            });
            // Update is a Button column placed last, so its Position works out to 20.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Update",
                DataType = LandevelDataTypes.Button.ToString(),
                Position = data.Count,
                Caption = "Update",
                Width = 120
            });
            return data;
        }
    }
}
