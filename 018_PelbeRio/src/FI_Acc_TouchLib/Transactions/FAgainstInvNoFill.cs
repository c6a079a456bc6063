using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Button captioned Fill, width 60, keyed by the AgInvFill column name, which the screen's
    /// ButtonProcess serves.
    /// </summary>
    public struct FAgainstInvNoFill
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public FAgainstInvNoFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.AgInvFill.ToString(),
                Caption = "Fill",
                DataType = fi.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 60,
            };
        }

        #endregion
    }
}
