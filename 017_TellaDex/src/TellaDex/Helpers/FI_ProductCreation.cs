/*
 * Builds the descriptor for a hidden "Product Creation" AddButton with a light green background.
 * WPF's Color.ToString supplies the hex ARGB string that Background stores.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FI_ProductCreation
    {
        public TransColumnPropertiesData colData;
        public FI_ProductCreation(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductCreation.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Product Creation",
                IsHidden = true,
                Background = Colors.LightGreen.ToString()
            };
        }
    }
}
