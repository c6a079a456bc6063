using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    /// <summary>
    /// Hidden link column captioned Fill that opens a window, paired with the copy voucher number
    /// column.
    /// </summary>
    public struct FCopyVNoFill
    {
        public TransColumnPropertiesData colData;
        public FCopyVNoFill(ref int position, string address) : this(position++, address)
        {
        }

        public FCopyVNoFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CopyVNoFill.ToString(),
                Caption = "Fill",
                Version = System.Convert.ToInt32(FVersion.Rev_17_3),
                DataType = FDataTypes.LNK_FRM_WINDOW.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 60
            };
        }
    }
}
