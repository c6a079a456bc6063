/*
 * Defines the required "Type" text box column, stored in TypeId of the main master table, with its
 * lookup group set to the product-types master type.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using CalveRel.Constants;

namespace LanvaTo.Masters
{
    /// <summary>
    /// MstTYPE differs only in letter case from MstType, the lookup-group class used inside its
    /// constructor; C# treats these as two separate names.
    /// </summary>
    public struct MstTYPE
    {
        public FMstColumnPropertiesData colData;
        public MstTYPE(int position, string address)
        {

            // No width is set, so it stays at the FMstColumnPropertiesData default; position and
            // tab address come from the caller.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.TypeId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = MstTableNames.Mst.ToString(),
                TableColumnName = MstColNames.TypeId.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = (long)CalroVio.Enums.MstTypeId.ProductTypes
                },
                Caption = "Type",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }

    }
}
