/*
 * Builds a hidden String column captioned Remarks and stored in the Trans table. The constructor
 * fills colData from position and address.
 */
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccRemarks
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccRemarks( int position ,string address)
        {
            // The grid name is FCols.MasterName1 and the storage column is MstName1, so the
            // Remarks caption is the only place the purpose shows.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.MasterName1.ToString(),
                Caption = "Remarks",
                DataType = CalroVio.Enums.FDataTypes.String.ToString(),
                TableName = CalroVio.Enums.FTables.Trans.ToString(),
                TableColumnName = CalroVio.Enums.FTableColumns.MstName1.ToString(),
                IsHidden = true,
                Position = position,
                Address = address
            };
        }        
    }
}
