/*
 * Builds a hidden DateTime column captioned Ref Bill Date, stored in the RefBillDate column of the
 * Trans table. The constructor fills colData from position and address.
 */
using System;
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccRefBillDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccRefBillDate(int position, string address)
        {
            // Every enum here is written with its full CalroVio.Enums name, even though the file
            // imports that namespace.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.RefBillDate.ToString(),
                Caption = "Ref Bill Date",
                DataType = CalroVio.Enums.FDataTypes.DateTime.ToString(),
                TableName = CalroVio.Enums.FTables.Trans.ToString(),
                TableColumnName = CalroVio.Enums.FTableColumns.RefBillDate.ToString(),
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }
}
