using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Defines a read-only Product text column that maps to ProductId in FProducts. This
    /// differs from FIAddProduct, which uses an editable combo and is not bound to a table.
    /// </summary>
    public struct FIProduct
    {
        public TransColumnPropertiesData colData;

        public FIProduct(ref int position, string address) : this(position++, address)
        {
        }

        public FIProduct(int position, string address) => this.colData = new TransColumnPropertiesData()
        {
            ColumnName = FCols.ProductName.ToString(),
            Caption = "Product",
            DataType = FDataTypes.TextBox.ToString(),
            MstTypeGroup = new MstType()
            {
                Id = System.Convert.ToInt64((object)MstTypeGroups.Product)
            },

            TableName = FTables.FProducts.ToString(),
            TableColumnName = FTableColumns.ProductId.ToString(),
            Position = position,
            Address = address,
            IsRequired = true,
            Width = 200.0,
            IsReadOnly = true,
            EditCatogery = EditCatogery.CreateIfNot.ToString()
        };
    }

}
