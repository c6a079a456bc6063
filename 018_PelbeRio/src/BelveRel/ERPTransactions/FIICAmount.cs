using CalroVio.Enums;
using CalveRel.Constants;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Read-only header total of the import costs: the import costs window carries its ICAmount
    /// column total forward into this column of the bill.
    /// </summary>
    public struct FIICAmount
    {
        public TransColumnPropertiesData colData;

        public FIICAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ICAmount.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                Caption = "Import Costs",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 100
            };
        }
    }
}
