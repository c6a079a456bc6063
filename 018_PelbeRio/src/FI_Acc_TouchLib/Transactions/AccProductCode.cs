/*
 * Builds a hidden, 190-wide String column captioned Product Code, with lookups limited to the
 * StockAllStocks master group. The constructor fills colData from position and address and sets
 * binding and display paths.
 */
using System;
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccProductCode
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccProductCode(int position, string address)
        {
            // The group carries both the numeric value and the name of StockAllStocks.
            // BindingMember holds the FCols.ProdBatchCmbString name, DisplayMemberPath is the
            // literal Code, and DisableEnterKey is true.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.ProductCode.ToString(),
                DataType = FDataTypes.String.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeGroups.StockAllStocks), Name = MstTypeGroups.StockAllStocks.ToString() },
                Caption = "Product Code",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 190,
                BindingMember = FCols.ProdBatchCmbString.ToString(),
                DisplayMemberPath = "Code",
                DisableEnterKey=true
            };
        }

    }
}
