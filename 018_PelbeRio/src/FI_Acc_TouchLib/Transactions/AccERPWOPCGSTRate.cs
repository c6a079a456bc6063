/*
 * Defines a hidden, read-only Number column captioned CGST Rate, 110 wide, named from
 * FCols.WOPCGSTRat.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPWOPCGSTRate
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPWOPCGSTRate(int position, string address)
        {
            // It is typed Number rather than Amount, unlike the CGST amount column from
            // AccERPHWOPCGST, which otherwise has the same width and flags.
            colData = new TransColumnPropertiesData
            {

                ColumnName = fi.FCols.WOPCGSTRat.ToString(),
                DataType = fi.FDataTypes.Number.ToString(),
                Caption = "CGST Rate",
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
