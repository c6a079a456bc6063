/*
 * Defines a hidden row-lookup column over the ITEM_ALIAS master group that shows each row's Alias
 * member. The group's Name is filled from the enum member's name.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FHProductAlias
    {
        public TransColumnPropertiesData colData;
        public FHProductAlias(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Alias.ToString(),
                DataType = FDataTypes.MST_ROW.ToString(),
                MstTypeGroup = new MstType { Id= System.Convert.ToInt64(MstTypeGroups.ITEM_ALIAS), Name = MstTypeGroups.ITEM_ALIAS.ToString() },
                Caption = "Product Alias",
                Position = position,
                Address = address,
                Width = 190,
                DisplayMemberPath="Alias",
                IsHidden = true
            };
        }
    }
}
