/*
 * Defines a hidden, read-only Amount column captioned GMD, 110 wide, named from FCols.GMD.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPHGMD
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPHGMD(int position, string address)
        {
            // It shares the 110 width and the Amount type with the Gross, Net and WOP amount
            // columns; none of them names a storage table.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.GMD.ToString(),
                DataType = fi.FDataTypes.Amount.ToString(),
                Position = position,
                Caption = "GMD",
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,

            };
        }

        #endregion
    }
}
