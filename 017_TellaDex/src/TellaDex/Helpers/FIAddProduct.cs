/*
 * Describes the required product column as a combo tied to the Product master-type group, 200
 * wide, with the CreateIfNot edit category.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIAddProduct
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// isHiden defaults to false, so a call with only position and address gives a visible
        /// column. Unlike FIProduct, no TableName or TableColumnName is set.
        /// </summary>
        public FIAddProduct(
          int position,
          string address,
          bool isHiden = false)
           => colData = new TransColumnPropertiesData()
           {
               ColumnName = FCols.ProductName.ToString(),
               Caption = "Product",
               DataType = FDataTypes.Combo.ToString(),
               MstTypeGroup = new MstType()
               {
                   Id = System.Convert.ToInt64((object)MstTypeGroups.Product)
               },

               Position = position,
               Address = address,
               IsHidden = isHiden,
               IsRequired = true,
               Width = 200.0,
               EditCatogery = EditCatogery.CreateIfNot.ToString()
           };
    }
}
