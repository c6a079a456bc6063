/*
 * Defines a read-only Amount column captioned Net, 110 wide, named from FCols.Net.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPHNet
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPHNet(int position, string address)
        {
            // Set up the same as the Gross column, default visibility included; only its name and
            // caption differ, and it names no storage table.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.Net.ToString(),
                DataType = fi.FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                Caption = "Net",
            };
        }

        #endregion
    }
}
