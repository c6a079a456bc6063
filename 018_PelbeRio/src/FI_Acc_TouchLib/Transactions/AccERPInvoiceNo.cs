/*
 * Defines an optional Text column captioned Inv No, 90 wide, named from AccERPColNames.InvoiceNo.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPInvoiceNo
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPInvoiceNo(int position, string address)
        {
            // IsRequired is set to false explicitly; no table or storage column is named, and
            // IsHidden and IsReadOnly keep their defaults.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.InvoiceNo.ToString(),
                Caption = "Inv No",
                DataType = fi.FDataTypes.Text.ToString(),
                IsRequired = false,
                Width = 90,
                Position = position,
                Address = address
            };
        }

        #endregion
    }
}
