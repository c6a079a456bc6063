/*
 * Defines a hidden, read-only Amount column captioned CGST, 110 wide, named from FCols.WOPCGST.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPHWOPCGST
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPHWOPCGST(int position, string address)
        {
            // The matching CGST Rate column comes from AccERPWOPCGSTRate as a Number column with
            // the same width and the same hidden and read-only flags.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.WOPCGST.ToString(),
                DataType = fi.FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                IsHidden = true,
                Caption = "CGST",
            };
        }

        #endregion
    }
}
