/*
 * Builds the descriptor for the Cess column, a hidden, read-only, auto-filled Double in the popup
 * area. When ZRAValidation passes, IsHidden is set to true again, so the column ends hidden in
 * both cases.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    public struct FINPCess
    {
        public TransColumnPropertiesData colData;

        public FINPCess(int position, string address)
        {
            var zraHelper = new ZRAHelper();
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Cess.ToString(),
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
