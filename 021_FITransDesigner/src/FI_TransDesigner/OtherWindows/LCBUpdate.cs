/*
 * Builds the properties of one "Update" button column named from FTransCols.Update, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct LCBUpdate
    {
      public TransColumnPropertiesData colData;
        public LCBUpdate(int position, string address)
        {
            // Unlike the Clear buttons, it sets neither DisableEnterKey nor a width, and it does
            // not set IsReadOnly.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.Update.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Update"
            };
        }
    }
}
