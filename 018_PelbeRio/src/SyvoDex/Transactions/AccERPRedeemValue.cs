/*
 * Describes one numeric column. All of its settings are fixed at construction except the position,
 * address and caption passed in.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System.Windows.Media;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Redeem value, saved to the sales header AccSalesHeader. The caller supplies the caption.
    /// </summary>
    public struct AccERPRedeemValue
    {
        public TransColumnPropertiesData colData;
        public AccERPRedeemValue(int position, string address, string caption)
        {
            // The column starts hidden and read-only, and its styling is kept as strings.
            // Colors.CadetBlue.ToString() gives the color's text form, and FontWeight is the
            // literal Bold at size 14.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RedeemValue.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.AccSalesHeader.ToString(),
                TableColumnName = FTableColumns.RedeemValue.ToString(),
                Position = position,
                Address = address,
                Caption = caption,
                IsHidden = true,
                IsReadOnly=true,
                Background = Colors.CadetBlue.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
}
