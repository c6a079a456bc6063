/*
 * Describes the exchange-rate tool report for the report engine. ReportDesign stores the menu item
 * id, then calls the two builders to get a three-entry option bar and a five-column grid. It names
 * usp_SEL_SYS_ExchangeRates as the stored procedure, with UseSP set to 1. Each builder creates a
 * new list on every call, so the caller may change what it gets back without affecting later
 * calls.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.ToolReports
{      
    public struct AssignExchangeRatesReportDesign
    {               
        private int _menuItemId;               
        
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),                              
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPName.usp_SEL_SYS_ExchangeRates.ToString()
            };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();
            // Position is read from Count before Add runs, so each entry takes its zero-based
            // insertion index: FromDate 0, ToDate 1, View 2. Adding or moving a line renumbers the
            // later entries with no other edit.
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "FromDate", DataType = "Date", Position = reportOptionsList.Count });
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "ToDate", DataType = "Date", Position = reportOptionsList.Count });           
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = reportOptionsList.Count });
            return reportOptionsList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {            
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();                    
            // ColumnName is the ToolReportCols member's name through ToString, so renaming a
            // member changes the column name passed on. The five columns get Positions 0 to 4, all
            // 120 wide.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherNo.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Voucher No", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.EffectiveFrom.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Effective From", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Currency.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Currency", Position = columnsList.Count,Width = 120 });
            // ExchangeRate is the only column typed Decimal; the other four are String.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ExchangeRate.ToString(), DataType = LandevelDataTypes.Decimal.ToString(), Caption = "Exchange Rate", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ExchangeRateType.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = " Exchange Rate Type", Position = columnsList.Count, Width = 120 });
            return columnsList;
        }
    }
}
