/*
 * Describes the layout of a batch-master report. ReportDesign combines the filter options from
 * GetOptionsList and the grid columns from GetColumnsList into one LandevelUserReportData. The
 * struct holds no fields, so every call builds fresh lists and the methods can be called in any
 * order.
 */
using CalroVio.Enums;
using BrasaVio.Transactions;
using TellaDex;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrasaVio.Masters
{
    public struct FMCG_BatchMstReportDesign
    {
        /// <summary>
        /// Both lists are rebuilt on every call, so changing one returned design does not change
        /// designs returned later.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData() { reportOptionsList = GetOptionsList(), reportColumnsList = GetColumnsList() };
        }

        public List<LandevelReportColumnsData> GetOptionsList()
        {
            // Position is read from options.Count before each Add, so positions run 0, 1, 2 in the
            // order of the Add lines, and reordering those lines reorders the positions.
            List<LandevelReportColumnsData> options = new List<LandevelReportColumnsData>();
            // The BatchNo option carries a master type whose Id is MstTypeId.Batch converted to
            // long.
            options.Add(new LandevelReportColumnsData() { ColumnName = "BatchNo", DataType = LandevelDataTypes.String.ToString(), Position = options.Count, Caption = "Batch No", Width = 300, MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.Batch) } });
            // Find and Clear are button-edit options that have no caption and a width of 60.
            options.Add(new LandevelReportColumnsData() { ColumnName = "Find", DataType = LandevelDataTypes.ButtonEdit.ToString(), Position = options.Count, Width = 60 });
            options.Add(new LandevelReportColumnsData() { ColumnName = "Clear", DataType = LandevelDataTypes.ButtonEdit.ToString(), Position = options.Count, Width = 60 });
            return options;
        }
        public List<LandevelReportColumnsData> GetColumnsList()
        {
            // Position follows insertion order here as well, from BatchNo at 0 to BatchId at 10.
            List<LandevelReportColumnsData> columns = new List<LandevelReportColumnsData>();
            // BatchNo is the only column that sets ReadOnly to false explicitly and takes its type
            // from FDataTypes rather than LandevelDataTypes.
            columns.Add(new LandevelReportColumnsData() { ColumnName = BatchMstEnum.BatchNo.ToString(), DataType = FDataTypes.Text.ToString(), Caption = "Batch No", ReadOnly = false, Position = columns.Count, Width = 200 });
            // Id and BatchId are marked hidden, unlike the other nine columns.
            columns.Add(new LandevelReportColumnsData() { ColumnName = FCols.Id.ToString(), DataType = LandevelDataTypes.String.ToString(), IsHidden = true, Position = columns.Count, Width = 200 });
            columns.Add(new LandevelReportColumnsData() { ColumnName = "Product", DataType = LandevelDataTypes.String.ToString(), Position = columns.Count, Width = 200 });
            // The seven rate and MRP columns that follow all use the Money type and a width of
            // 100.
            columns.Add(new LandevelReportColumnsData() { ColumnName = FMCGCols.CasePRate.ToString(), DataType = LandevelDataTypes.Money.ToString(), Caption = "Case PRate", Position = columns.Count, Width = 100 });
            columns.Add(new LandevelReportColumnsData() { ColumnName = FMCGCols.PiecePRate.ToString(), DataType = LandevelDataTypes.Money.ToString(), Caption = "Piece PRate", Position = columns.Count, Width = 100 });
            columns.Add(new LandevelReportColumnsData() { ColumnName = FMCGCols.PDiscRate.ToString(), DataType = LandevelDataTypes.Money.ToString(), Caption = "PDisc Rate", Position = columns.Count, Width = 100 });
            columns.Add(new LandevelReportColumnsData() { ColumnName = FMCGCols.CaseSRate.ToString(), DataType = LandevelDataTypes.Money.ToString(), Caption = "Case SRate", Position = columns.Count, Width = 100 });
            columns.Add(new LandevelReportColumnsData() { ColumnName = FMCGCols.PieceSRate.ToString(), DataType = LandevelDataTypes.Money.ToString(), Caption = "Piece SRate", Position = columns.Count, Width = 100 });
            columns.Add(new LandevelReportColumnsData() { ColumnName = FMCGCols.SDiscRate.ToString(), DataType = LandevelDataTypes.Money.ToString(), Caption = "SDisc Rate", Position = columns.Count, Width = 100 });
            columns.Add(new LandevelReportColumnsData() { ColumnName = FMCGCols.PieceMRP.ToString(), DataType = LandevelDataTypes.Money.ToString(), Caption = "Piece MRP", Position = columns.Count, Width = 100 });
            columns.Add(new LandevelReportColumnsData() { ColumnName = FMCGCols.BatchId.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Batch Id", Position = columns.Count, Width = 100, IsHidden = true });
            return columns;
        }
    }
}
