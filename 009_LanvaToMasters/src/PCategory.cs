/*
 * Describes the Combo column "Category", bound to CategoryId in the MstAttributes table, whose
 * choices come from the Category master type.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PCategory
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PCategory(int position,string address)
        {
            // MstTypeGroup Id is the Category enum value converted to long. IsRequired and
            // IsHidden are left at their defaults.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.CategoryId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.CategoryId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.Category) },
                Caption = "Category",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
