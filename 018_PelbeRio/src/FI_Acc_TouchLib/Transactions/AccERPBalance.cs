/*
 * Defines a hidden, read-only Amount column captioned Balance, named from FCols.Balance.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPBalance
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPBalance(int position, string address)
        {
            // No table binding and no width are given, so both keep the defaults of
            // TransColumnPropertiesData.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.Balance.ToString(),
                Caption="Balance",
                DataType = fi.FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
                IsReadOnly=true
            };
        }

        #endregion
    }
}
