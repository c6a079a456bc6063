/*
 * Describes a read-only integer column named SeriesMaxNo, captioned Series No, drawn in bold.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositSeriesMaxNo
    {
        public TransDataModel colData;

        /// <summary>
        /// Its styling matches Soc_DepositSeries: bold and read-only, with no width or table set.
        /// Its caption differs from its column name.
        /// </summary>
        public Soc_DepositSeriesMaxNo(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.SeriesMaxNo.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Series No",
                Position = position,
                Address = address,
                FontWeight = "Bold",
                IsReadOnly = true,
            };
        }
    }
}
