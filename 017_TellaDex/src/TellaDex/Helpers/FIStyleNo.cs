/*
 * Describes a 100-wide textbox column for the style number with caller-set read-only and hidden
 * flags, defaulting to false in the plain constructor.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIStyleNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Lets a caller lay out columns in sequence: the column uses position as passed, and the
        /// caller's variable is incremented afterwards.
        /// </summary>
        public FIStyleNo(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        public FIStyleNo(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.StyleNo.ToString(),
                DataType = FDataTypes.Textbox.ToString(),
                Caption = "Style No",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
        }
    }
}
