/*
 * Describes a 100-wide textbox column for the part number; its read-only and hidden flags default
 * to false in the plain constructor.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIPartNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// With a ref position the column takes the current value and the caller's counter moves on
        /// by one, so 7 becomes 8.
        /// </summary>
        public FIPartNo(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        public FIPartNo(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PartNo.ToString(),
                DataType = FDataTypes.Textbox.ToString(),
                Caption = "Part No",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
        }
    }
}
