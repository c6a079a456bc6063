/*
 * Hidden Bool column captioned "RCM" with the tooltip "Reverse Charge".
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct FInRCM
    {
        public TransColumnPropertiesData colData;
        public FInRCM(int position, string address)
        {
            // It is neither read-only nor mapped to a table, and only position and address vary
            // between instances.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.RCM.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "RCM",
                ToolTip = "Reverse Charge"
            };
        }
    }
}
