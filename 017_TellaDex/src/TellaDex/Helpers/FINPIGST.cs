/*
 * Builds the IGST column descriptor. The ZRAHelper check runs on every construction. When
 * ZRAValidation passes, IsHidden is set to true again, so unlike the SGST column, IGST never
 * becomes visible and never gets a caption here.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Describes the IGST column as a hidden, read-only, auto-filled double in the popup area.
    /// </summary>
    public struct FINPIGST
    {
        public TransColumnPropertiesData colData;

        public FINPIGST(int position, string address)
        {
            var zraHelper = new ZRAHelper();
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGST.ToString(),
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
