using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System.Windows.Media;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Redeem value shown from the customer record. The caller supplies the caption.
    /// </summary>
    public struct AccERPRedeemValue
    {
        public TransColumnPropertiesData colData;
        public AccERPRedeemValue(int position, string address, string caption)
        {
            // Starts hidden and read-only, so the styling only applies once other code makes it
            // visible.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RedeemValue.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.FMFCustomers.ToString(),
                TableColumnName = FTableColumns.CustomerRedeemValue.ToString(),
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
