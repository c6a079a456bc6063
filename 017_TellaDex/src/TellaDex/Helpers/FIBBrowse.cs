/*
 * Describes a barcode-browse button column whose visibility and caption the caller chooses, with a
 * fixed tooltip.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIBBrowse
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The caption defaults to BBrowse when omitted; the hidden flag has no default and must
        /// always be passed.
        /// </summary>
        public FIBBrowse(int position, string address, bool isHidded, string caption = "BBrowse")
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BBrowse.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsHidden = isHidded,
                Caption = caption,

                ToolTip = "Barcodes Browse",
            };
        }
    }
}
