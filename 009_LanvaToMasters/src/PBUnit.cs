/*
 * Describes a read-only Text column captioned "Unit" on UnitId, 200 wide.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBUnit
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBUnit(int position,string address)
        {
            // No TableName or TableColumnName is set, so both keep their defaults; IsReadOnly is
            // the only flag set.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.UnitId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                Caption = "Unit",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
        #endregion
    }
}
