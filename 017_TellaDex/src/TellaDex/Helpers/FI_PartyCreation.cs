/*
 * Builds the descriptor for a hidden "Party Creation" AddButton with a light pink background. Its
 * column name is NewPartyCreation, which keeps it distinct from the PartyCreation button described
 * by FIPartyCreation.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Media;
namespace TellaDex.Helpers
{
    public struct FI_PartyCreation
    {
        public TransColumnPropertiesData colData;
        public FI_PartyCreation(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.NewPartyCreation.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Creation",
                IsHidden = true,
                Background = Colors.LightPink.ToString()
            }; 
        }
    }
}
