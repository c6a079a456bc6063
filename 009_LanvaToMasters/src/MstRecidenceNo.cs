/*
 * Defines the main residence number as a hidden string field, stored in the ResidenceNo column of
 * MstAddress.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstRecidenceNo
    {
        public FMstColumnPropertiesData colData;
        public MstRecidenceNo(int position, string address)
        {
            // It mirrors MstDeRecidenceNo except for the table and the missing DL prefix on
            // ColumnName.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.ResidenceNo.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.ResidenceNo.ToString(),
                Caption = "Residence No",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth,
                IsHidden = true
            };

        }
    }
}
