/*
 * Describes a hidden DynamicFunction column named AccERPColNames.Tender, 40 units high. It is
 * linked to another tab because OtherTabId holds the numeric value that the (int) cast takes from
 * FOtherTabs.Tender.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPTender
    {
        public TransColumnPropertiesData colData;

        public AccERPTender(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Tender.ToString(),
                DataType = FDataTypes.DynamicFunction.ToString(),
                Position = position,
                Address = address,
                OtherTabId = (int)FOtherTabs.Tender,
                Height = 40,
                IsHidden = true,
                ToolTip = "Tender"
            };
        }
    }
}
