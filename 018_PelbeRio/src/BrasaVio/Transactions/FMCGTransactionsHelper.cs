/*
 * Each struct builds one TransColumnPropertiesData that describes a column of the FMCG products
 * grid, bound to the FI_Trans_FMCG_Products table at the position and address the caller passes
 * in. Callers read the result from the public colData field. Three tax amount columns, Tax1 to
 * Tax3, start out hidden, read-only and in the ZRA edit category. Each of their constructors then
 * asks ZRAHelper whether ZRA validation applies and, if it does, adjusts captions and visibility
 * so that only Tax2 is shown, captioned VAT.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using Newtonsoft.Json;
using System;
using static CalroVio.Enums.Enums;

namespace BrasaVio.Transactions
{
    #region FMCG

    public struct FMCGTaxCalcOnMrpColumn
    {
        public TransColumnPropertiesData colData;
        public FMCGTaxCalcOnMrpColumn(int position, string address)
        {
            // Integer column with the same name in the grid and the table, so a lookup by either
            // name finds it; it is read-only, so its value is never typed in on the grid.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.TaxRateOnMRP.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Tax Calc On MRP",
                IsReadOnly = true,
                TableName= FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.TaxRateOnMRP.ToString(),
                Position=position,
                Address = address
            };
        }
    }

    public struct FMCGGoodsMarginColumn
    {
        public TransColumnPropertiesData colData;
        public FMCGGoodsMarginColumn(int position, string address)
        {
            // The grid ColumnName and the stored TableColumnName are the same here, so a lookup
            // by either name finds this column.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.GMD.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.GMD.ToString(),
                Width = 110,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    public struct FMCGCentralGstColumn
    {
        public TransColumnPropertiesData colData;
        public FMCGCentralGstColumn(int position, string address)
        {
            // Tax1Amount column, hidden and read-only by default. The ZRA edit category sets it
            // apart from the columns above, which carry none.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Tax1Amount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FCols.Tax1Amount.ToString(),
                Width = 110,
                IsHidden = true,
                IsReadOnly = true, EditCatogery = EditCatogery.ZRA.ToString()
            };
            // A new helper is created and queried on each construction, so each column reflects
            // the ZRA state at the moment it is built rather than a cached answer.
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                // Under ZRA this column is captioned Excise but still kept out of view.
                colData.Caption = "Excise";
                colData.IsHidden = true;
            }
        }

    }

    public struct FMCGStateGstColumn
    {
        public TransColumnPropertiesData colData;
        public FMCGStateGstColumn(int position, string address)
        {
            // Tax2Amount column, hidden by default like the other tax columns until the ZRA check
            // below runs.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Tax2Amount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FCols.Tax2Amount.ToString(),
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.ZRA.ToString()
            };
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                // Under ZRA this is the only tax column made visible, shown with the caption VAT.
                colData.IsHidden = false;
                colData.Caption = "VAT";
            }
        }

    }

    public struct FMCGIntegratedGstColumn
    {
        public TransColumnPropertiesData colData;
        public FMCGIntegratedGstColumn(int position, string address)
        {
            // Tax3Amount column, set up in the same way as the two tax columns above.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Tax3Amount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FCols.Tax3Amount.ToString(),
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.ZRA.ToString()
            };
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                // Tax3Amount stays hidden whether or not ZRA validation passes.
                colData.IsHidden = true;
            }
        }

    }

    public struct FMCGNetAmountColumn
    {
        public TransColumnPropertiesData colData;
        public FMCGNetAmountColumn(int position, string address)
        {
            // Bound to GrossAmount in both grid and table. Unlike the tax columns, it is not
            // hidden and has no edit category, so it always shows, read-only.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.GrossAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FCols.GrossAmount.ToString(),
                Width = 110,
                IsReadOnly = true
            };
        }
    }

    #endregion 
}
