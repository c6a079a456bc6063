/*
 * Builds the descriptor for the CessPer1KAmount column as a hidden, read-only, auto-filled popup
 * Double. A new ZRAHelper is made on each construction. When its validation passes, the column is
 * hidden again, so it is hidden either way.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    public struct FINPCessPer1KAmount
    {
        public TransColumnPropertiesData colData;

        public FINPCessPer1KAmount(int position, string address)
        {
            var zraHelper = new ZRAHelper();
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CessPer1KAmount.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Auto.ToString(),
                IsPopupColumn = true
            };
            if (zraHelper.ZRAValidation())
            {
                colData.IsHidden = true;
            }
        }
    }
}
