/*
 * Defines a bold heading label reading Address Info: that takes a layout slot. No table or table
 * column is set, so it has no storage mapping.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstAddressLabel
    {
        public FMstColumnPropertiesData colData;
        public MstAddressLabel(int position, string address)
        {
            // Width is the standard column width plus 120, so a base of 200 gives 320. The font
            // weight is stored as the string form of FontWeights.Bold.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "AddressLabel",
                DataType = FDataTypes.fLable.ToString(),
                Caption = "Address Info:",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth + 120,
                IsLable = true,
                FontWeight = System.Windows.FontWeights.Bold.ToString()
            };
        }
    }
}
