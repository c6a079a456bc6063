/*
 * Defines the roundoff type as a combo on branch preferences, saved to RoundoffTypeId in
 * MstBranchPreferences. Its group Id comes from MstTypeGroups.RoundOff.
 */
using System;
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Structs;
using LanvaTo.Masters;

namespace LanvaTo.Masters
{
    public struct MstRoundoffType
    {
        public FMstColumnPropertiesData colData;
        public MstRoundoffType(int position, string address)
        {
            // It is marked EditOptional like the roundoff account, but IsRequired keeps its
            // default value.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.RoundoffTypeId.ToString(),
                Caption = "Roundoff Type",
                DataType = FDataTypes.fDataCombo.ToString(),
                TableName = MstColumns.MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.RoundoffTypeId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(MstTypeGroups.RoundOff) },
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.EditOptional.ToString(),
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
