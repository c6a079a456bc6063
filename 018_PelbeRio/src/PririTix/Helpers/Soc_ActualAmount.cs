/*
 * Describes a read-only Amount column of amount type, 200 wide, built by the constructor into
 * colData.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_ActualAmount
    {
        public TransDataModel colData;

        /// <summary>
        /// Only position and address vary. No TableName is set, unlike Soc_ICAmount, which uses the
        /// same Amount column name with a table mapping.
        /// </summary>
        public Soc_ActualAmount(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.Amount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }
}
