/*
 * Describes the read-only Maturity Date column of date type, 200 wide, with column name
 * MaturityDate.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_MeturityDate
    {
        public TransDataModel colData;

        /// <summary>
        /// Only position and address vary between uses, and no TableName is set, so the column has
        /// no table mapping.
        /// </summary>
        public Soc_MeturityDate(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.MaturityDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Maturity Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }
}
