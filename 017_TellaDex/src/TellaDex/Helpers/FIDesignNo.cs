/*
 * Describes a 100-wide textbox column for the design number, with caller-chosen read-only and
 * hidden flags that default to false.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIDesignNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Builds at the current position, then bumps the caller's variable: starting at 3, this
        /// column takes 3 and the caller holds 4.
        /// </summary>
        public FIDesignNo(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        public FIDesignNo(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DesignNo.ToString(),
                DataType = FDataTypes.Textbox.ToString(),
                Caption = "Design No",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
        }
    }
}
