/*
 * Defines a hidden, 80-wide multi-line text column for the copy voucher number, with the Enter key
 * disabled and the Rev_17_3 version tag.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FCopyVNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position++ passes the current value on, so a counter at 3 gives a column at 3 and leaves
        /// the caller's counter at 4.
        /// </summary>
        public FCopyVNo(ref int position, string address) : this(position++, address)
        {
        }

        public FCopyVNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CopyVNo.ToString(),
                Caption = "Copy VNo",
                Version = System.Convert.ToInt32(FVersion.Rev_17_3),
                DataType = FDataTypes.TXT_MULTI_LINE.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 80,
                DisableEnterKey = true
            };
        }
    }
}
