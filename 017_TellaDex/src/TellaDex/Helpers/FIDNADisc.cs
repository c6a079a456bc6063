/*
 * Describes the don't-apply-discount checkbox column, 100 wide, whose read-only and hidden flags
 * come from the caller with no defaults; unlike its neighbours it has no ref overload to advance
 * the position.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIDNADisc
    {
        public TransColumnPropertiesData colData;

        public FIDNADisc(int position, string address, bool isReadOnly, bool isHidden)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DiscNotAppl.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = "DNA Disc",
                ToolTip = "Don't Apply Discount",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
        }
    }
}
