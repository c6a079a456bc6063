/*
 * Describes the delivery office number, named DLOfficeNo on the form and stored as OfficeNo in
 * MstDeliveryAddress, as a hidden text field.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeOfficeNo
    {
        public FMstColumnPropertiesData colData;
        public MstDeOfficeNo(int position, string address)
        {
            // IsHidden is part of the initializer, so the field starts hidden. Since colData is
            // public, showing it means clearing the flag on colData afterwards.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLOfficeNo.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.OfficeNo.ToString(),
                Caption = "Office No",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
