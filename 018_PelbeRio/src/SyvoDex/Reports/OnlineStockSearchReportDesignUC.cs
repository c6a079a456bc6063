/*
 * Builds the layout description for the online stock search report. ReportDesign returns a
 * FusilUserReportData that holds two lists: the option controls, which are a product search box
 * and a View button, and the result grid columns. Each list is filled in one pass, and each
 * entry's Position is the list count read just before it is added, so positions run 0, 1, 2 in the
 * order of the Add calls. The result column names come from OSSEnum member names and match the
 * column aliases that OnlineStockSearchReportUC's query returns.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using SyvoDex.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyvoDex.Reports
{
    public struct OnlineStockSearchReportDesignUC
    {
        /// <summary>
        /// Builds the options first and the columns second. Neither list depends on the other, so
        /// the order does not matter.
        /// </summary>
        public FusilUserReportData ReportDesign()
        {
            FusilUserReportData reportData = new FusilUserReportData();
            reportData.reportOptionsList = GetOptionsList();
            reportData.reportColumnsList = GetColumnsList();
            return reportData;
        }

        public List<FusilReportColumnsData> GetOptionsList()
        {
            List<FusilReportColumnsData> columns = new List<FusilReportColumnsData>();
            // Position is 0 here because the initializer reads columns.Count before Add runs. The
            // search is tied to the master type whose id is the numeric value of
            // MstTypeId.Products.
            columns.Add(new FusilReportColumnsData { ColumnName = "ProductId", DataType = FusilDataTypes.ExpSearch.ToString() ,  Position = columns.Count, Caption = "Product", Width = 300 ,MstType = new ReportCMD () { Id = Convert.ToInt64(MstTypeId.Products)}});
            // Position 1. The report screen catches a click here by matching the column name
            // "View" and then runs the stock query.
            columns.Add(new FusilReportColumnsData { ColumnName = "View", DataType = FusilDataTypes.Button.ToString(), Position = columns.Count , Width = 60 });
            return columns;
        }

        public List<FusilReportColumnsData> GetColumnsList()
        {
            List<FusilReportColumnsData> columns = new List<FusilReportColumnsData>();
            // Grid position 0, bound to the query's Product alias. Unlike the other columns, it
            // takes its type from FDataTypes and is marked ReadOnly = false.
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Product.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Select", ReadOnly = false, Position = columns.Count, Width = 250 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Branch.ToString(), DataType = FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Location.ToString(), DataType = FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Bin.ToString(), DataType = FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            // Quantity column that receives the query's SUM(InputQty) - SUM(OutputQty) balance for
            // each bin.
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.AvlQty.ToString(), DataType = FusilDataTypes.Quantity.ToString(), Caption = "Avl Qty", Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Code.ToString(), DataType =  FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            // Description, Category and SubCategory are set IsHidden = true. They still take
            // values from matching query columns but start hidden.
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Description.ToString(), IsHidden = true, DataType = FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.ProductGroup.ToString(), DataType = FusilDataTypes.String.ToString(), Caption = "Product Group", Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Brand.ToString(), DataType = FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Category.ToString(), IsHidden = true, DataType = FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.SubCategory.ToString(), IsHidden = true, DataType = FusilDataTypes.String.ToString(), Caption = "Sub Category", Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Type.ToString(), DataType = FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.SubType.ToString(), DataType = FusilDataTypes.String.ToString(), Caption = "Sub Type",  Position = columns.Count, Width = 100 });
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Style.ToString(), DataType = FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            // Last column, at Position 14, which gives 15 result columns in all.
            columns.Add(new FusilReportColumnsData { ColumnName = OSSEnum.Variant.ToString(), DataType = FusilDataTypes.String.ToString(), Position = columns.Count, Width = 100 });
            return columns;
        }
    }
}
