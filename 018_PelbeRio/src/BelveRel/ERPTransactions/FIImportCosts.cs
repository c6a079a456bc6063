using CalroVio.Enums;
using CalveRel.Constants;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Header button that opens the import costs window; the purchase screen's button process
    /// matches the column name IC.
    /// </summary>
    public struct FIImportCosts
    {
        public TransColumnPropertiesData colData;

        public FIImportCosts(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IC.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = System.Convert.ToInt32(FOtherTabs.ImportCosts),
                Caption = "Import Costs",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }
}
