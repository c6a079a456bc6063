/*
 * Describes a read-only grid-type column named MemberShipNo, captioned Member Ship No, 150 wide.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_ICMemberShipNo
    {
        public TransDataModel colData;

        /// <summary>
        /// Soc_MemberNo uses the same column name and caption but is a required combo bound to a
        /// table. This column has no table mapping and is read-only.
        /// </summary>
        public Soc_ICMemberShipNo(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.MemberShipNo.ToString(),
                DataType = FDataTypes.Grid.ToString(),
                Caption = "Member Ship No",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
            };
        }
    }
}
