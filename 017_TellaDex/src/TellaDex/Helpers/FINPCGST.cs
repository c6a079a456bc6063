using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Describes the grid column shown under the CGST column name. It is a hidden, read-only,
    /// auto-filled double in the popup area, and it is relabelled when ZRAValidation passes.
    /// </summary>
    public struct FINPCGST
    {
        public TransColumnPropertiesData colData;

        public FINPCGST(int position, string address)
        {
            var zraHelper = new ZRAHelper();
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Auto.ToString(),
                IsPopupColumn = true
            };
            // In that mode only the caption changes to "Excise". The column stays hidden, so
            // re-setting IsHidden to true keeps the default.
            if (zraHelper.ZRAValidation())
            {
                colData.Caption = "Excise";
                colData.IsHidden = true;
            }
        }
    }
}
