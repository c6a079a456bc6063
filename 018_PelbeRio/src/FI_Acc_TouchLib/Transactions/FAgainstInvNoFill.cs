using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Boolean column captioned Fill, width 60, keyed by the AgainstInvNoFill column name.
    /// </summary>
    public struct FAgainstInvNoFill
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public FAgainstInvNoFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.AgainstInvNoFill.ToString(),
                Caption = "Fill",
                DataType = fi.FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 60,
            };
        }

        #endregion
    }
}
