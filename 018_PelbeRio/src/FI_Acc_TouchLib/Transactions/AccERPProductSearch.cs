/*
 * Describes a product-search action cell as a DynamicFunction column 40 units high. It has the
 * short caption "PS", and the longer text is kept in the tooltip.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPProductSearch
    {
        public TransColumnPropertiesData colData;

        public AccERPProductSearch(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.ProductSearch.ToString(),
                DataType = FDataTypes.DynamicFunction.ToString(),
                Position = position,
                Address = address,
                Height = 40,
                Caption="PS",
                ToolTip = "Product Search"
            };
        }
    }
}
