/*
 * Defines a read-only master-grid column captioned Product, 200 wide, bound to FIProducts in
 * FI_Trans_VouchersSummary.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.SetPrices
{
    public struct SPFIProduct
    {
        public TransColumnPropertiesData colData;

        public SPFIProduct(int position,string address)
        {
            // ColumnName is FCols.Product while TableColumnName is FCols.FIProducts, and no
            // MstTypeGroup is set, unlike SPBaseUnit.
            colData = new TransColumnPropertiesData
            {
                ColumnName=FCols.Product.ToString (),
                Caption="Product",
                DataType=FDataTypes.MstGrid.ToString(),
                Position=position,
                Address=address,
                Width=200,
                IsReadOnly=true,
                TableName=FTables.FI_Trans_VouchersSummary.ToString(),
                TableColumnName=FCols.FIProducts.ToString()
            };
        }
    }
}
