/*
 * Builds the descriptor for the required quantity column: a QtyDeci column 110 wide, captioned
 * "Qty". Its CommonMst Name of "1" gives it a default of one.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FHQty
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Post-increment hands the current position to the other constructor and then moves the
        /// caller's counter on. For example, position 2 places the column at 2 and leaves the
        /// caller's variable at 3.
        /// </summary>
        public FHQty(ref int position, string address) : this(position++, address)
        {
        }

        public FHQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.HQty.ToString(),
                DataType = FDataTypes.QtyDeci.ToString(),
                CommonMst = new CommonMstData
                {
                    Name = "1"
                },
                Position = position,
                Caption = "Qty",
                Address = address,
                IsRequired=true,
                Width=110
            };
        }
    }
}
