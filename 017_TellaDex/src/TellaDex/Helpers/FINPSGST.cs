/*
 * Builds the SGST column descriptor. It is the only one of these tax columns that ZRAValidation
 * can reveal: when the check passes, the column becomes visible with the caption "VAT". When the
 * check fails, it stays hidden with no caption.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Describes the SGST column. It uses the same hidden, read-only, auto-filled popup defaults as
    /// the CGST column.
    /// </summary>
    public struct FINPSGST
    {
        public TransColumnPropertiesData colData;

        public FINPSGST(int position, string address)
        {
            var zraHelper = new ZRAHelper();
             colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Auto.ToString(),
                IsPopupColumn = true
            };

            // The order matters only as written: IsHidden and Caption are both set after
            // construction. Without this block, the column would have no caption at all.
            if (zraHelper.ZRAValidation())
            {
                colData.IsHidden = false;
                colData.Caption = "VAT";
            }
        }
    }
}
