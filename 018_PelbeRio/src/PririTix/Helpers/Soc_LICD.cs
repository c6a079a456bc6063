/*
 * Describes a read-only date column named LastIntCalDate, captioned LICD, mapped to LastIntCalDate
 * in FI_Trans_Soc_DepositIntCalculations. Its two constructors differ only in whether Width is
 * set.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_LICD
    {
        public TransDataModel colData;

        /// <summary>
        /// This two-argument form leaves Width unset, so the model's default width applies.
        /// </summary>
        public Soc_LICD(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.LastIntCalDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "LICD",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.LastIntCalDate.ToString()
            };
        }
        /// <summary>
        /// Same settings plus Width from the caller. The compiler picks the overload by argument
        /// count: Soc_LICD(3, addr) uses the default width, and Soc_LICD(3, addr, 120) gives 120,
        /// with the int converting implicitly to double.
        /// </summary>
        public Soc_LICD(int position, string address, double width)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.LastIntCalDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "LICD",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = width,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.LastIntCalDate.ToString()
            };
        }
    }
}
