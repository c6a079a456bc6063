/*
 * Names a small set of table columns as enum members, usable as text through ToString().
 */
namespace LanvaTo.Masters.MstColumns
{
    public enum MstTableColumnNames
    {
        TaxClassId, TaxRateId, UnitId, RawMaterialId, MstStages, StageId, RSPMargin, RSPMarkUp, RSPDiscRate, MRPMargin, WSPMargin
    }
}
