/*
 * Builds a hidden String column captioned Ref Bill No, stored in the RefBillNo column of the Trans
 * table. The constructor fills colData from position and address.
 */
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccRefBillNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccRefBillNo(int position, string address)
        {
            // The file imports only System, so every enum is written with its full CalroVio.Enums
            // name.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.RefBillNo.ToString(),
                Caption = "Ref Bill No",
                DataType = CalroVio.Enums.FDataTypes.String.ToString(),
                TableName = CalroVio.Enums.FTables.Trans.ToString(),
                TableColumnName = CalroVio.Enums.FTableColumns.RefBillNo.ToString(),
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }
}
