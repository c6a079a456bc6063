/*
 * Defines the "Consider for MRP" checkbox column, bound to the ConsiderforMRP field of its own
 * table.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct MstConsiderforMRP
    {
        public FMstColumnPropertiesData colData;

        public MstConsiderforMRP(int position, string address)
        {
            // No IsRequired flag or lookup group is set here, unlike the lookup columns. The width
            // is 160, and placement comes from the caller's position and tab address.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ConsiderforMRP.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = MstTableNames.MstConsiderforMRP.ToString(),
                TableColumnName = MstColNames.ConsiderforMRP.ToString(),
                Caption = "Consider for MRP",
                Position = position,
                Address = address,
                Width = 160
            };
        }
    }
}
