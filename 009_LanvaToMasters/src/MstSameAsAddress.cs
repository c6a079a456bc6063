/*
 * Defines a checkbox captioned Same As Del Address, with a tooltip, and with no table or table
 * column set.
 */
using System.Net.Http;
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstSameAsAddress
    {
        public FMstColumnPropertiesData colData;
        public MstSameAsAddress(int position, string address)
        {
            // Width is the standard width plus 125, so a base of 200 gives 325. No other field
            // here sets a ToolTip.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.SameAsAddress.ToString(),
                DataType = FDataTypes.fDataCheck.ToString(),
                Caption = "Same As Del Address",
                ToolTip = "Fill Same Address In Delivery Address",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth + 125
            };
        }
    }

   
}
