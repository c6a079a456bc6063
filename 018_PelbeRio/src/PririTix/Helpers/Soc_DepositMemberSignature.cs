/*
 * Describes the file-type signature column for DSignature, 200 wide and 50 high.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositMemberSignature
    {
        public TransDataModel colData;

        /// <summary>
        /// The column is neither read-only nor mapped to a table. Position and address come from
        /// the caller, and its fixed Height is smaller than the photo column's 120.
        /// </summary>
        public Soc_DepositMemberSignature(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.DSignature.ToString(),
                DataType = FDataTypes.File.ToString(),
                Caption = "Sigature",
                Position = position,
                Address = address,
                Height = 50,
                Width = 200
            };
        }
    }
}
