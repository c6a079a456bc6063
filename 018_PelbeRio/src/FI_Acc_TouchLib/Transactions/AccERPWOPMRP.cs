/*
 * Defines a hidden Amount column captioned MRP, 110 wide, named from FCols.MRP.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPWOPMRP
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPWOPMRP(int position, string address)
        {
            // IsReadOnly is not set, so, unlike AV and the GST amounts, whether it is editable
            // rests on the default of TransColumnPropertiesData.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.MRP.ToString(),
                DataType = fi.FDataTypes.Amount.ToString(),
                Caption = "MRP",
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
            };
        }

        #endregion
    }
}
