/*
 * Defines a Double column captioned "Margin %", stored in the DiscRate field of the
 * RoomReservation table.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PMargin
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PMargin(int position,string address)
        {
            // ColumnName and TableColumnName are both DiscRate, the same name PBFDDiscountRate
            // uses, but here the table is RoomReservation and the type is Double.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.DiscRate.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = MstTableNames.RoomReservation.ToString(),
                TableColumnName = MstColNames.DiscRate.ToString(),
                Caption = "Margin %",
                Position = position,
                Address = address,
                Width = 150

            };
        }
        #endregion
    }
}
