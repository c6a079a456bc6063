/*
 * Defines a hidden Boolean column captioned Fill, 55 wide, named from FCols.DiscPersFill.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccDiscPersFill
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccDiscPersFill(int position, string address)
        {
            // It names no table or table column and sets neither IsRequired nor IsReadOnly, so all
            // of these keep the defaults of TransColumnPropertiesData.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.DiscPersFill.ToString(),
                DataType = fi.FDataTypes.Boolean.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                IsHidden=true,
                Width = 55,
            };
        }

        #endregion
    }
}
