/*
 * Describes a hidden, read-only date column named LICD, captioned Int Cal Date, mapped to
 * IntCalulatedDate in FI_Trans_Soc_DepositIntCalculations.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_BLICD
    {
        public TransDataModel colData;

        /// <summary>
        /// The grid name LICD differs from the table column IntCalulatedDate. Soc_DepositIntCalDate
        /// uses the same pair but is visible, not read-only, and takes a width.
        /// </summary>
        public Soc_BLICD(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.LICD.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Int Cal Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.IntCalulatedDate.ToString()
            };
        }
    }
}
