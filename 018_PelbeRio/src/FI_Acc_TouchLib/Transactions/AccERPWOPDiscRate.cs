/*
 * Defines a Number column captioned Disc Rate, 110 wide, named from FCols.WOPDiscRate.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPWOPDiscRate
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPWOPDiscRate(int position, string address)
        {
            // It sets neither IsHidden nor IsReadOnly, unlike the GST rate columns, so both keep
            // their defaults; no storage table is named.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.WOPDiscRate.ToString(),
                DataType = fi.FDataTypes.Number.ToString(),
                Caption = "Disc Rate",
                Position = position,
                Address = address,
                Width = 110,
            };
        }

        #endregion
    }
}
