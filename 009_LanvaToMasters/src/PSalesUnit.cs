/*
 * Describes the Combo column "Sales Unit", bound to SalesUnitId in the MstProductPrefernces table,
 * whose choices come from the Units master type.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PSalesUnit
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PSalesUnit(int position,string address)
        {
            // It mirrors PPurchaseUnit apart from the column and caption, so the two unit lists
            // come from the same master type.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SalesUnitId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.Units) },
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.SalesUnitId.ToString(),
                Caption = "Sales Unit",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
