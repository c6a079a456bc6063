/*
 * Defines a read-only Amount column captioned Gross, 110 wide, named from FCols.Gross.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPHGross
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPHGross(int position, string address)
        {
            // IsHidden is not set here, unlike the GMD and WOP tax columns, so Gross keeps the
            // default visibility; no table binding is given.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.Gross.ToString(),
                DataType = fi.FDataTypes.Amount.ToString(),
                Caption = "Gross",
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
            };
        }

        #endregion
    }
}
