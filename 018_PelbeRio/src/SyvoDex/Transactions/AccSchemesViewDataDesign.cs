/*
 * Builds the report layout for listing free-product scheme rows. ReportDesign bundles one Delete
 * button option, twelve grid columns and a SQL query into a LandevelUserReportData. Most column
 * names match aliases returned by GetQuery, for example BRNo for asp.RNo. Every Position is taken
 * from the list count just before its Add, so the order of the Add calls is the display order.
 * BRNo and TransId are hidden but carry the keys that the delete handler reads back from selected
 * rows.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyvoDex.Transactions

{
    /// <summary>
    /// Has no fields, so every call builds fresh lists and a fresh query string.
    /// </summary>
    public struct AccSchemesViewDataDesign
    {
        /// <summary>
        /// GetAccSchemesViewDataUC.RestoreDefaultConfig calls this, so it is also the layout
        /// restored as the default.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(),
            };
        }

        /// <summary>
        /// The single option gets Position 0 because the list is still empty when Count is read.
        /// Its ColumnName "Delete" is the exact string that HeaderButtonProcess compares against.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> levels = new List<LandevelReportColumnsData>();
            levels.Add(new LandevelReportColumnsData
            {
                ColumnName = "Delete",
                Caption = "Delete",
                DataType = "Button",
                Position = levels.Count,
            });
         return levels;
        }

        /// <summary>
        /// Position is read as columns.Count before each Add, so positions run 0 to 11 in Add
        /// order: BRNo 0, TransId 1, IsSelected 2, and so on up to SchemeType 11.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columns = new List<LandevelReportColumnsData>();
                                                 
            // Hidden holder for asp.RNo. DeleteProcess converts it to an int and pairs it with
            // TransId to delete a single free-product row.
            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = "BRNo",
                IsHidden = true,
                DataType = LandevelDataTypes.TextBlock.ToString(),
                Caption = "BRNo",
                Position = columns.Count,
                Width = 120,
            });

            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.TransId.ToString(),
                IsHidden = true,
                DataType = LandevelDataTypes.Text.ToString(),
                Caption = "TransId",
                Position = columns.Count,
                Width = 120,
            });

            // The one column explicitly marked editable. DeleteProcess keeps only the rows whose
            // value here equals true.
            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.IsSelected.ToString(),
                DataType = LandevelDataTypes.CheckBox.ToString(),
                Caption = "Select",
                ReadOnly = false,
                Position = columns.Count,
                Width = 80,
            });

            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.FromDate.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                ReadOnly = true,
                Caption = "From Date",
                Position = columns.Count,
                Width = 100,
            });

            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ToDate.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Caption = "To Date",
                ReadOnly = true,
                Position = columns.Count,
                Width = 100,
            });

            // Shows the comma-joined branch names built by the STUFF subquery rather than a single
            // id, hence the wider width.
            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.BranchId.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Caption = "Branch",
                Position = columns.Count,
                Width = 150,
            });

            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductId.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                ReadOnly =true,
                Caption = "Product",
                Position = columns.Count,
                Width = 250,
            });

            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = LandevelDataTypes.Integer.ToString(),
                ReadOnly = true,
                Caption = "Qty",
                Position = columns.Count,
                Width = 50,
            });

            // Uses the AccERPColNames enum rather than FCols, but the resulting string still has
            // to match the FreeProductId alias in the query.
            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = AccERPColNames.FreeProductId.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Caption = "Free Product",
                Position = columns.Count,
                Width = 250,
            });

            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.FreeQty.ToString(),
                DataType = LandevelDataTypes.Integer.ToString(),
                ReadOnly = true,
                Caption = "Free Qty",
                Position = columns.Count,
                Width = 50,
            });

            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = AccERPColNames.SchemePropertyType.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                ReadOnly = true,
                Caption = "Scheme Property Type",
                IsHidden = true,
                Position = columns.Count,
                Width = 120,
            });

            columns.Add(new LandevelReportColumnsData
            {
                ColumnName = AccERPColNames.SchemeType.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Caption = "Scheme Type",
                IsHidden = true,
                ReadOnly = true,
                Position = columns.Count,
                Width = 120,
            });
            return columns;
        }

        /// <summary>
        /// Joins each free-product row to its scheme header on TransId. Date style 105 turns the
        /// dates into dd-mm-yyyy text, master ids are turned into names through dbo.MstName, and
        /// rows come back newest TransId first.
        /// </summary>
        string GetQuery()
        {
            // The FOR XML PATH('') subquery concatenates ", name" once for each distinct branch,
            // and STUFF(..., 1, 2, '') removes the leading comma and space. For example, branches
            // North and South give ", North, South", which becomes "North, South".
            return @" Select asp.EntityId as EntityId,
asp.TransId as TransId,
convert(varchar,ash.FromDate,105)as FromDate,
convert(varchar,ash.ToDate,105)as ToDate,
STUFF(
        (
        select ', ' +dbo.MstName( d.BranchId )FROM AccSchemesBranch d
        where asp.TransId=d.TransId
group by d.BranchId for xml path('')
        ), 1, 2, '') as BranchId,
dbo.MstName(asp.ProductId) as ProductId,
asp.Qty as Qty,
dbo.MstName(asp.FreeProductId) as FreeProductId,
asp.FreeQty as FreeQty,
dbo.MstName(ash.SchemePropertyType) as SchemePropertyType,
dbo.MstName(ash.SchemeType) as SchemeType,
ash.ApplyAll as  ApplyAll,
asp.RNo as BRNo,
dbo.MstName(ash.UserId) as UserId,
convert(varchar,ash.CreatedDate,105)as CreatedDate,
ash.CreatedTime as  CreatedTime
from dbo.AccSchemesFreeProducts asp
join dbo.AccSchemesHeader ash on asp.TransId = ash.TransId
order by asp.TransId desc ";

        }
    }
}
