/*
 * Describes the read-only Deposit Date column of date type, 200 wide.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositDate
    {
        public TransDataModel colData;

        /// <summary>
        /// Only position and address vary per call. No TableName is set, unlike
        /// Soc_DepositIntCalDate, which is bound to a table column.
        /// </summary>
        public Soc_DepositDate(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.DepositDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Deposit Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }
}
