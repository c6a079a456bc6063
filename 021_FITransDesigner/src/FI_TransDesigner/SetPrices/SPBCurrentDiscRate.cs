/*
 * Defines a hidden, read-only numeric column captioned Current Disc Rate, bound to DiscRate in
 * FI_Trans_VouchersSummary.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPBCurrentDiscRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Position and address pass through unchanged; SPBNewDiscRate binds the same table column
        /// but does not set IsReadOnly.
        /// </summary>
        public SPBCurrentDiscRate(int position,string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName=SetPricesCols.CurrentDicRate.ToString(),
                Caption="Current Disc Rate",
                DataType=FDataTypes.numeric.ToString(),
                Position=position,
                Address=address, 
                Width=150,
                IsReadOnly=true,
                IsHidden=true,
                TableName=FTables.FI_Trans_VouchersSummary.ToString(),
                TableColumnName=FCols.DiscRate.ToString()
            };
        }
    }
}
