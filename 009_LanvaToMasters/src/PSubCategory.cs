/*
 * Describes the Combo column "Sub Category", bound to SubCategoryId in the MstAttributes table,
 * whose choices come from the SubCategory master type.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PSubCategory
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PSubCategory(int position,string address)
        {
            // It follows the same layout as PBrand and PCategory. No link to the chosen category
            // is made here, so any filtering happens elsewhere.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SubCategoryId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.SubCategoryId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.SubCategory) },
                Caption = "Sub Category",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
