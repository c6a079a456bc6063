/*
 * Describes the delivery residence number, named DLResidenceNo on the form and saved to
 * ResidenceNo in MstDeliveryAddress. It is created hidden.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeRecidenceNo
    {
        public FMstColumnPropertiesData colData;
        public MstDeRecidenceNo(int position, string address)
        {
            // Position and address are stored as given. Type, table and the hidden flag are fixed,
            // matching MstRecidenceNo except for the delivery table and the DL prefix.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLResidenceNo.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.ResidenceNo.ToString(),
                Caption = "Residence No",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
