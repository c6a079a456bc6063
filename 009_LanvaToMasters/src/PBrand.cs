/*
 * Describes the Combo column "Brand", bound to BrandId in the MstAttributes table, whose choices
 * come from the Brand master type.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBrand
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBrand(int position,string address)
        {
            // The column is optional because IsRequired is not set. PCategory and PSubCategory
            // share this table and layout and differ only in column, master type and caption.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.BrandId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.BrandId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.Brand) },
                Caption = "Brand",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
