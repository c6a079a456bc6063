/*
 * Defines a Boolean column captioned Fill, 50 wide, named from AccERPColNames.Fill, with no table
 * binding.
 */
using CalroVio;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPFill
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPFill(int position, string address)
        {
            // Unlike AccDiscPersFill it does not set IsHidden, and it is narrower, 50 against 55.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.Fill.ToString(),
                Caption="Fill",
                DataType = Enums.FDataTypes.Boolean.ToString(),
                Width = 50,
                Position = position,
                Address = address
            };
        }

        #endregion


    }
}
