/*
 * Builds the descriptor for the grid's Add button, an AddButton column 80 wide that sets
 * DisableEnterKey and has no caption, at the position and address the caller gives.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FAdd
    {
        public TransColumnPropertiesData colData;
        public FAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Add.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Position = position,
                Address = address,
                DisableEnterKey = true,
                Width = 80
            };
        }
    }
}
