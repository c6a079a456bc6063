/*
 * Describes a date column named LICD, captioned Int Calculated Date, mapped to IntCalulatedDate in
 * FI_Trans_Soc_DepositIntCalculations, with the width from the caller.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositIntCalDate
    {
        public TransDataModel colData;

        /// <summary>
        /// Unlike Soc_BLICD, it is neither hidden nor read-only. EditCatogery receives the text
        /// CreatedOnly, which is the enum member's name as produced by ToString.
        /// </summary>
        public Soc_DepositIntCalDate(int position, string address, double width)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.LICD.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Int Calculated Date",
                Position = position,
                Address = address,
                Width = width,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.IntCalulatedDate.ToString(),
                EditCatogery = EditCatogery.CreatedOnly.ToString()
            };
        }
    }
}
