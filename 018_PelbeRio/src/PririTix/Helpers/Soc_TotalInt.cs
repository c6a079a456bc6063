/*
 * Describes a hidden, read-only amount column named TotalInterest, captioned Total Int.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_TotalInt
    {
        public TransDataModel colData;

        /// <summary>
        /// No width or table mapping is set. Like Soc_NPAccountName, it is hidden but still carries
        /// a caption.
        /// </summary>
        public Soc_TotalInt(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.TotalInterest.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Total Int",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
}
