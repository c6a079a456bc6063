using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    /// <summary>
    /// Hidden button (its kind, LNK_FRM_WINDOW, means a button) that opens the payments tab; it has a
    /// tooltip but no caption.
    /// </summary>
    public struct JWFPay
    {
        public TransColumnPropertiesData colData;
        public JWFPay(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Pay.ToString(),
                DataType = FDataTypes.LNK_FRM_WINDOW.ToString(),
                OtherTabId = System.Convert.ToInt32(FOtherTabs.Payments),
                Position = position,
                Address = address,
                ToolTip = "Payments",
                IsHidden = true
            };
        }
    }
}
