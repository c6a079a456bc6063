/*
 * Defines the required, 190-wide Product column as a row lookup over the ITEM_ALIAS master group.
 * Unlike the alias column, it sets no Name on the MstType and no DisplayMemberPath, and it stays
 * visible.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FHProduct
    {
        public TransColumnPropertiesData colData;
        public FHProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Product.ToString(),
                DataType = FDataTypes.MST_ROW.ToString(),
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ITEM_ALIAS) },
                Caption = "Product",
                Position = position,
                Address = address,
                 IsRequired = true,
                 Width = 190
            };
        }
    }
}
