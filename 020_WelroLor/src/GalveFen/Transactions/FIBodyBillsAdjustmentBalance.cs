/*
 * Hidden, read-only decimal column named BBalance and captioned "Balance", marked with the same
 * version as the bills-adjustment column.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using System;

namespace GalveFen.Transactions
{
    public struct FIBodyBillsAdjustmentBalance
    {
        public TransColumnPropertiesData colData;
        public FIBodyBillsAdjustmentBalance(int position, string address)
        {
            // No TableName is set, unlike the BBalance struct, which maps its own Balance column
            // to SGST of FProducts.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.BBalance.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Version = Convert.ToInt32(FVersion.V1_0_0_1),
                Caption="Balance",
                IsHidden=true,
                IsReadOnly=true
            };
        }
    }
}
