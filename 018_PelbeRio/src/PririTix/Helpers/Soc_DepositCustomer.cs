/*
 * Describes the Customer column, a required, read-only grid-type field whose column name is
 * MemberNo.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositCustomer
    {
        public TransDataModel colData;

        /// <summary>
        /// No width or table mapping is set. Soc_MemberNo and Soc_ICMemberShipNo use MemberShipNo,
        /// so this MemberNo column has a separate name.
        /// </summary>
        public Soc_DepositCustomer(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.MemberNo.ToString(),
                DataType = FDataTypes.Grid.ToString(),
                Caption = "Customer",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true
            };
        }
    }
}
