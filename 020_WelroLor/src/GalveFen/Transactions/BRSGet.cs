/*
 * Field captioned "Get" placed last in the BRS header at Position 6, after the bank account
 * selector.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;

namespace GalveFen.Transactions
{
    public struct BRSGet
    {
        public TransColumnPropertiesData colData;
        public BRSGet(int position, string address)
        {
            // Uses the BillByBill data type, the same one the bills-adjustment column uses, and
            // has no table mapping.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.Get.ToString(),
                DataType = FDataTypes.BillByBill.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
                Width=100
            };
        }
    }
}
