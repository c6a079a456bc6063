/*
 * Defines a required Date column captioned As At Date, named from AccERPColNames.AsAtDate.
 */
using CalroVio;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPAsAtDate
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPAsAtDate(int position, string address)
        {
            // IsHidden and the table fields are not set, so they keep the defaults of
            // TransColumnPropertiesData; Enums here is CalroVio.Enums, brought in by the using
            // directive rather than the fi alias.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.AsAtDate.ToString(),
                DataType = Enums.FDataTypes.Date.ToString(),
                Caption = "As At Date",
                IsRequired = true,
                Position = position,
                Address = address
            };
        }

        #endregion
    }
}
