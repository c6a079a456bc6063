/*
 * Describes a read-only text column named Series, drawn in bold.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositSeries
    {
        public TransDataModel colData;

        /// <summary>
        /// FontWeight is passed as the string Bold. No width or table mapping is set, so both keep
        /// the model defaults.
        /// </summary>
        public Soc_DepositSeries(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.Series.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Series",
                Position = position,
                Address = address,
                FontWeight = "Bold",
                IsReadOnly = true,
            };
        }
    }
}
