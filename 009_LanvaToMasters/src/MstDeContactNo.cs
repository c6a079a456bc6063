/*
 * Describes the delivery mobile number, named DLMobileNo on the form and stored in MobileNo of
 * MstDeliveryAddress.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeContactNo
    {
        public FMstColumnPropertiesData colData;


        public MstDeContactNo(int position, string address)
        {
            // It shares the Mobile No caption with MstContactNo. Only the DL-prefixed ColumnName
            // and the delivery table set the two apart.
            colData = new FMstColumnPropertiesData
            {

                ColumnName = MstColumns.MstColNames.DLMobileNo.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.MobileNo.ToString(),
                Caption = "Mobile No",
                Width = SizeConstants.MstColumnWidth,
                Position = position,
                Address = address
            };
        }
    }
}
