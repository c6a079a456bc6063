/*
 * Holds three column descriptions: a read-only product name, a hidden NLC column and a visible
 * Rate column. Each is 110 units wide and placed at the position and address the caller gives.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPProductName
    {
        public TransColumnPropertiesData colData;

        public AccERPProductName(int position, string address)
        {
            // ColumnName is the literal dotted string "Product.Name" rather than an enum name.
            // MstTypeGroup links the column to the AccProducts group through the numeric id that
            // Convert.ToInt64 produces.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Product.Name",
                DataType = FDataTypes.String.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.AccProducts) },
                Caption = "Product",
                Position = position,
                Address = address, 
                IsReadOnly=true,
                Width = 110,
            };
        }
    }
    public struct AccERPWOPNLC
    {
        public TransColumnPropertiesData colData;

        public AccERPWOPNLC(int position, string address)
        {
            // NLC is typed Decimal and flagged hidden, yet it still carries the caption "NLC" and
            // the same 110 width as its neighbours.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.NLC.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "NLC",
                Position = position,
                Address = address,
                Width = 110,
                IsHidden=true
            };
        }
    }
    public struct AccERPWOPRate
    {
        public TransColumnPropertiesData colData;

        public AccERPWOPRate(int position, string address)
        {
            // Rate is the only one of the three typed Double, and the only one that is neither
            // hidden nor read-only.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Rate",
                Position = position,
                Address = address,
                Width = 110
            };
        }
    }
}
