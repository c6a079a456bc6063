/*
 * Describes a required combo column named MemberShipNo whose value is stored in MemberId of
 * FI_Trans_Soc_DepositMemberDetails. It is 200 wide, flagged to require a context menu, and has a
 * master type group.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_MemberNo
    {
        public TransDataModel colData;

        /// <summary>
        /// MstTypeGroup.Id is the numeric value of MenuItemId.MemberMaster, converted to long by
        /// Convert.ToInt64. The displayed column name MemberShipNo and the stored column MemberId
        /// differ.
        /// </summary>
        public Soc_MemberNo(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.MemberShipNo.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MenuItemId.MemberMaster) },
                Caption = "Member Ship No",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_DepositMemberDetails.ToString(),
                TableColumnName = SocERPCols.MemberId.ToString(),
                RequiredContextMenu = true,
            };
        }
    }
}
