/*
 * Defines the required "Branch Zone" column: a label bound to BranchZoneId in the branch-zone
 * table, with its lookup group set to the branch-zones master type.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using CalveRel.Constants;

namespace LanvaTo.Masters
{
    public struct MstBranchZone
    {
        public FMstColumnPropertiesData colData;

        public MstBranchZone(int position, string address)
        {
            // Position and tab address come from the caller; the width is fixed at 200.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.BranchZoneId.ToString(),
                DataType = FDataTypes.Label.ToString(),
                TableName = MstTableNames.MstBranchZones.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = (long)CalroVio.Enums.MstTypeId.BranchZones
                },
                TableColumnName = MstColNames.BranchZoneId.ToString(),
                Caption = "Branch Zone",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
}
