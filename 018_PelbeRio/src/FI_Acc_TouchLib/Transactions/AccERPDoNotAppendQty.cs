/*
 * Describes a hidden Bool column named AccERPColNames.DNAQWS, styled with a bold dark-green
 * foreground. The colour and the weight are stored as the strings returned by the WPF Colors and
 * FontWeights ToString calls, not as brush or weight objects.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Media;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPDoNotAppendQty
    {
        public TransColumnPropertiesData colData;

        public AccERPDoNotAppendQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DNAQWS.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "DoNot Append Qty While Scanning",
                Foreground = Colors.DarkGreen.ToString(),
                FontWeight= System.Windows.FontWeights.Bold.ToString(),
            };
        }
    }
}
