using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    /// <summary>
    /// Hidden button captioned Fill (its kind, LNK_FRM_WINDOW, means a button), paired with the copy
    /// voucher number column; the screens serve it in ButtonProcess.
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
