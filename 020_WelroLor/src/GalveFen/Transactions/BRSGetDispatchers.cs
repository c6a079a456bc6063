/*
 * Builds the description of a hidden button column captioned Get Dispatchers, 150 wide, at the
 * caller's position and address; callers read the result from colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    public struct BRSGetDispatchers
    {
        public TransColumnPropertiesData colData;
        public BRSGetDispatchers(int position, string address)
        {
            // Unlike the data columns in this folder, no TableName or TableColumnName is set for
            // this button.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.GetDispatchers.ToString(),
                DataType = FDataTypes.FButton.ToString(),
                IsHidden = true,
                Position = position,
                Address = address,
                Caption = "Get Dispatchers",
                Width = 150,
            };
        }
    }
}
