/*
 * Defines a hidden Amount column captioned Disc Rate, 85 wide, named from FCols.DiscPercentage.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccDiscPercentage
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccDiscPercentage(int position, string address)
        {
            // Only grid settings are filled; TableName and TableColumnName keep their defaults, so
            // no storage target is named here.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.DiscPercentage.ToString(),
                DataType = fi.FDataTypes.Amount.ToString(),
                Caption = "Disc Rate",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 85,
            };
        }

        #endregion
    }
}
