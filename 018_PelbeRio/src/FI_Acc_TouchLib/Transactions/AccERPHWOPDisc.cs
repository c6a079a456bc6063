/*
 * Defines a hidden Amount column captioned Disc, 110 wide, named from FCols.WOPDisc.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPHWOPDisc
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPHWOPDisc(int position, string address)
        {
            // Unlike the WOP tax amounts it leaves IsReadOnly unset, so whether it is editable
            // rests on the default of TransColumnPropertiesData.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.WOPDisc.ToString(),
                DataType = fi.FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                Caption = "Disc",
            };
        }

        #endregion
    }
}
