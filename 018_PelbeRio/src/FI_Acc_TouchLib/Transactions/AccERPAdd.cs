/*
 * Builds an 80-wide button column named after AccERPColNames.Add. The constructor creates it once
 * from position and address and exposes it through colData.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPAdd
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPAdd(int position, string address)
        {
            // No caption, visibility or table binding is given, so those properties keep whatever
            // the descriptor type starts with.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Add.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width=80,
                DisableEnterKey=true
            };
        }

    }
}
