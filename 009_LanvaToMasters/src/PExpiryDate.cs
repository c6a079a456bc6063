/*
 * Defines a Date column captioned "ExpiryDate", stored in the ReservationDate column of the
 * RoomReservation table.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PExpiryDate
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PExpiryDate(int position,string address)
        {
            // CalroVio.Enums is written in full because this file does not import it. Position and
            // address pass through unchanged, and the width is fixed at 150.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ReservationDate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Date.ToString(),
                TableName = MstTableNames.RoomReservation.ToString(),
                TableColumnName = MstColNames.ReservationDate.ToString(),
                Caption = "ExpiryDate",
                Position = position,
                Address = address,
                Width = 150
            };
        }
        #endregion
    }
}
