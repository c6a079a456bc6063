/*
 * Defines a hidden, read-only Amount column captioned AV, 110 wide, named from FCols.AV.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPWOPAV
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPWOPAV(int position, string address)
        {
            // It has the same width and flags as the hidden WOP tax amount columns, and like them
            // it names no storage table or edit category.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.AV.ToString(),
                DataType = fi.FDataTypes.Amount.ToString(),
                Caption = "AV",
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                IsHidden=true,


            };
        }

        #endregion
    }
}
