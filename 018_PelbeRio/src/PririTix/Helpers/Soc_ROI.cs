/*
 * Describes a read-only decimal column named InterestRate, captioned Interest Rate. Its two
 * constructors differ only in width.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_ROI
    {
        public TransDataModel colData;

        /// <summary>
        /// This two-argument form leaves Width at the model default. Neither form sets a table
        /// mapping.
        /// </summary>
        public Soc_ROI(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Interest Rate",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Same settings with Width from the caller. A three-argument call picks this overload; for
        /// example, width 80 gives an 80-wide rate column.
        /// </summary>
        public Soc_ROI(int position, string address, double width)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Interest Rate",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = width
            };
        }
    }
}
