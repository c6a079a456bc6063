/*
 * Defines column descriptions for transaction grids. Each struct wraps one
 * TransColumnPropertiesData built by its constructor: the caller supplies only the layout Position
 * and Address, and every other setting is fixed. The first five columns map to
 * FI_Trans_Soc_ShareDividendHeader, and the two open-date columns differ only in which header
 * table they map to. Since colData is set only in the two-argument constructors, a default or
 * parameterless value of any of these structs has colData null.
 */
using CalroVio;
using CalroVio.Enums;
using CalveRel;
using CalveRel.Constants;
using System;

namespace PririTix.Helpers
{
    /// <summary>
    /// Read-only date column named FromDate, 200 wide, stored in the FromDate column of the
    /// share-dividend header.
    /// </summary>
    public struct Soc_FinancialYearFromDate
    {
        public TransColumnPropertiesData colData;
        public Soc_FinancialYearFromDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.FromDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "From Date",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendHeader.ToString(),
                TableColumnName = SocERPCols.FromDate.ToString(),
                EditCatogery = EditCatogery.ComEdit.ToString(),
            };

        }
    }
    /// <summary>
    /// Read-only counterpart of Soc_FinancialYearFromDate for ToDate; only the names and caption
    /// differ.
    /// </summary>
    public struct Soc_FinancialYearToDate
    {
        public TransColumnPropertiesData colData;
        public Soc_FinancialYearToDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ToDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendHeader.ToString(),
                TableColumnName = SocERPCols.ToDate.ToString(),
                EditCatogery = EditCatogery.ComEdit.ToString(),
            };

        }
    }

    /// <summary>
    /// Required picker column whose values come from the Accounts master type group, stored as
    /// DividendAccId.
    /// </summary>
    public struct Soc_DividendAccount
    {
        public TransColumnPropertiesData colData;
        public Soc_DividendAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DividendAccId.ToString(),
                DataType = FDataTypes.MstMember.ToString(),
                Caption = "Dividend A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Accounts) },
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendHeader.ToString(),
                TableColumnName = SocERPCols.DividendAccId.ToString(),
                EditCatogery = EditCatogery.ComEdit.ToString(),
            };

        }
    }
    /// <summary>
    /// Same settings as Soc_DividendAccount, but bound to ToAccId and captioned "To A/C".
    /// </summary>
    public struct Soc_ToAccount
    {
        public TransColumnPropertiesData colData;
        public Soc_ToAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ToAccId.ToString(),
                DataType = FDataTypes.MstMember.ToString(),
                Caption = "To A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Accounts) },
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendHeader.ToString(),
                TableColumnName = SocERPCols.ToAccId.ToString(),
                EditCatogery = EditCatogery.ComEdit.ToString(),
            };

        }
    }

    /// <summary>
    /// Required Amount column for the "Dividend %" entry, stored as DividendPer.
    /// </summary>
    public struct Soc_DividendPer
    {
        public TransColumnPropertiesData colData;
        public Soc_DividendPer(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DividendPer.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Dividend %",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ShareDividendHeader.ToString(),
                TableColumnName = SocERPCols.DividendPer.ToString(),
                EditCatogery = EditCatogery.ComEdit.ToString(),
            };

        }
    }

    /// <summary>
    /// Hidden, read-only Amount column with the same "Dividend %" caption as Soc_DividendPer. It
    /// leaves TableName, TableColumnName and Width unset.
    /// </summary>
    public struct Soc_BDividendPer
    {
        public TransColumnPropertiesData colData;
        public Soc_BDividendPer(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.BDividendPer.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Dividend %",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                EditCatogery = EditCatogery.ComEdit.ToString(),
            };
        }
    }

    /// <summary>
    /// Required date column captioned "Date", 180 wide, mapped to OpenDate of
    /// FI_Trans_Soc_DepositHeader. Unlike the dividend columns, it sets no EditCatogery.
    /// </summary>
    public struct Soc_OpenDate
    {
        public TransColumnPropertiesData colData;
        public Soc_OpenDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.OpenDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Date",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 180,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.OpenDate.ToString(),
            };

        }
    }
    /// <summary>
    /// Identical to Soc_OpenDate except that TableName is FI_Trans_Soc_Header, so choose between
    /// the two by the header table the column must map to.
    /// </summary>
    public struct Soc_Loan_OpenDate
    {
        public TransColumnPropertiesData colData;
        public Soc_Loan_OpenDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.OpenDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Date",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 180,
                TableName = SocTables.FI_Trans_Soc_Header.ToString(),
                TableColumnName = SocERPCols.OpenDate.ToString(),
            };

        }
    }
}
