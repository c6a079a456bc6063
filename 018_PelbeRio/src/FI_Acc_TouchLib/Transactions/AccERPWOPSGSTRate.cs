/*
 * Defines a hidden, read-only Number column captioned SGST Rate, 110 wide, named from
 * FCols.WOPSGSTRat.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPWOPSGSTRate
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPWOPSGSTRate(int position, string address)
        {
            // It is typed Number rather than Amount, unlike the SGST amount column from
            // AccERPHWOPSGST, which otherwise has the same width and flags.
            colData = new TransColumnPropertiesData
            {

                ColumnName = fi.FCols.WOPSGSTRat.ToString(),
                DataType = fi.FDataTypes.Number.ToString(),
                Caption = "SGST Rate",
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,

            };

        }

        #endregion
    }
}
