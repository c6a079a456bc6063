/*
 * Describes the Member Image file column for DMemberImage, 200 wide and 120 high.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositMemberPhoto
    {
        public TransDataModel colData;

        /// <summary>
        /// This column and Soc_DepositMemberSignature are the only helpers here that set Height:
        /// 120 for the photo and 50 for the signature, both 200 wide.
        /// </summary>
        public Soc_DepositMemberPhoto(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.DMemberImage.ToString(),
                DataType = FDataTypes.File.ToString(),
                Caption = "Member Image",
                Position = position,
                Address = address,
                Height = 120,
                Width = 200
            };
        }
    }
}
