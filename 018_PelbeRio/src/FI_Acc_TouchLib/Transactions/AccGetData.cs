/*
 * Defines a Boolean column captioned Invoices Search, with a tooltip, tied to the FindFilter other
 * tab.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccGetData
    {
        public TransColumnPropertiesData colData;

        #region Constructor
        public AccGetData(int position, string address)
        {
            // Convert.ToInt32 yields the numeric value of FOtherTabs.FindFilter, which is stored
            // as the OtherTabId for this column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.GetData.ToString(),
                DataType = fi.FDataTypes.Boolean.ToString(),
                OtherTabId =System.Convert.ToInt32(fi.FOtherTabs.FindFilter),
                Position = position,
                Address = address,
                Caption = "Invoices Search",
                ToolTip = "Search Cretiria",
            };
        }
        #endregion
    }
}
