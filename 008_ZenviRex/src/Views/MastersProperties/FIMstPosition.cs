/*
 * Defines two descriptions of the same Position column: an integer column 150 wide, placed at the
 * caller's position and address. FIMstPosition leaves IsReadOnly unset, while BFDPosition sets it
 * to true.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Enums;
using ZenviRex.Properties;


namespace ZenviRex.Views.MastersProperties
{
    public struct FIMstPosition
    {
        public FMstColumnPropertiesData colData;
        public FIMstPosition(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FTMstCols.Position.ToString(),
                Caption = "Position",
                DataType = FDataTypes.InTeger.ToString(),
                Width = 150,
                Position = position,
                Address = address,
            };
        }
    }

    public struct BFDPosition
    {
        public FMstColumnPropertiesData colData;
        public BFDPosition(int position, string address)
        {
            // This matches FIMstPosition apart from IsReadOnly. A change to the Position column's
            // name, type or width has to be made in both structs.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FTMstCols.Position.ToString(),
                Caption = "Position",
                DataType = FDataTypes.InTeger.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true
            };

        }
    }
}
