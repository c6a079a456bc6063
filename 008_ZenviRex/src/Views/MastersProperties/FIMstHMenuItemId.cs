/*
 * Describes two menu-item id columns. Each is a hidden integer column placed at the caller's
 * position and address. Both use the caption "MenuItemId" and differ only in the column name taken
 * from FTMstCols: HMenuItemId or MenuItemId.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Enums;
using ZenviRex.Properties;


namespace ZenviRex.Views.MastersProperties
{
    public struct FIMstHMenuItemId
    {
        public FMstColumnPropertiesData colData;
        public FIMstHMenuItemId(int position, string address)
        {
            // No Width is given here, unlike the visible caption and position columns.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FTMstCols.HMenuItemId.ToString(),
                Caption = "MenuItemId",
                DataType = FDataTypes.InTeger.ToString(),
                Position = position,
                Address = address,
                IsHidden =true
            };
        }
    }
    public struct FIMstMenuItemId
    {
        public FMstColumnPropertiesData colData;
        public FIMstMenuItemId(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FTMstCols.MenuItemId.ToString(),
                Caption = "MenuItemId",
                DataType = FDataTypes.InTeger.ToString(),
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }
}
