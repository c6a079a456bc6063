/*
 * Describes a To A/C No column of voucher type named ToAccNo.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_ToAccNo
    {
        public TransDataModel colData;

        /// <summary>
        /// Only name, type, caption, position and address are set. The column is not read-only and
        /// has no width or table mapping, so those keep the model defaults.
        /// </summary>
        public Soc_ToAccNo(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.ToAccNo.ToString(),
                DataType = FDataTypes.Voucher.ToString(),
                Caption = "To A/C No",
                Position = position,
                Address = address                
            };
        }
    }
}
