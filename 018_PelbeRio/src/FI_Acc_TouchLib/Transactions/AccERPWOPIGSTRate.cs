/*
 * Defines a hidden, read-only Number column captioned IGST Rate, 110 wide, named from
 * FCols.WOPIGSTRat.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPWOPIGSTRate
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPWOPIGSTRate(int position, string address)
        {
            // It is typed Number rather than Amount, unlike the IGST amount column from
            // AccERPHWOPIGST, which otherwise has the same width and flags.
            colData = new TransColumnPropertiesData
            {

                ColumnName = fi.FCols.WOPIGSTRat.ToString(),
                DataType = fi.FDataTypes.Number.ToString(),
                Caption = "IGST Rate",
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
