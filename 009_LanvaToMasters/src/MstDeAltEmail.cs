/*
 * Defines the delivery alternate email, named DLAltEmail and stored in AltEmail of
 * MstDeliveryAddress. It is built with IsHidden set.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeAltEmail
    {
        public FMstColumnPropertiesData colData;
        public MstDeAltEmail(int position, string address)
        {
            // The hidden flag is part of the initializer, so it holds from construction. The main
            // AltEmail field is visible and narrower.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLAltEmail.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.AltEmail.ToString(),
                Caption = "Alt Email",
                Position = position,
                Address = address,IsHidden = true,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
