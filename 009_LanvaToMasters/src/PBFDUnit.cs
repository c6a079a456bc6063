/*
 * Describes the required Combo column "Unit" in the MstRates table, with choices from the Units
 * master type and duplicate validation on.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDUnit
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDUnit(int position,string address)
        {
            // ColumnName is BaseUnitId but TableColumnName is MstTableColumnNames.UnitId, so the
            // grid name and the stored column differ. CalroVio.Enums is written in full because
            // that namespace is not imported.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.BaseUnitId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstRates.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.Units) },
                TableColumnName = MstTableColumnNames.UnitId.ToString(),
                Caption = "Unit",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 100,
                DuplicateValidation = true
            };
        }
        #endregion
    }
}
