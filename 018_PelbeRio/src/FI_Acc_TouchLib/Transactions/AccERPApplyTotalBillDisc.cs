/*
 * Builds a hidden Boolean column captioned Apply Total Bill Disc. The constructor creates the
 * descriptor from the caller's position and address and keeps it in colData.
 */
using System;
using CalroVio.Enums;
namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPApplyTotalBillDisc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPApplyTotalBillDisc(int position, string address)
        {
            // There is no table binding and no read-only setting, unlike the bill-discount amount
            // columns.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.ApplyTotalBillDisc.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Caption = "Apply Total Bill Disc",
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }

}
