/*
 * Defines a Text column captioned "Cnsgmt No", 150 wide, whose value is stored in the Address1
 * column of the RoomReservation table.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PCnsgmtNo
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PCnsgmtNo(int position,string address)
        {
            // ColumnName and TableColumnName are both Address1, so this column reads and writes
            // the same field that Address1 names in RoomReservation.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.Address1.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = MstTableNames.RoomReservation.ToString(),
                TableColumnName = MstColNames.Address1.ToString(),
                Caption = "Cnsgmt No",
                Position = position,
                Address = address,
                Width = 150
            };
        }
        #endregion
    }
}
