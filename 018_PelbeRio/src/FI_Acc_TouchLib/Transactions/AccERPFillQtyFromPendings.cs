/*
 * Describes a hidden Bool column named AccERPColNames.FQFP, with the caption FQFP and a longer
 * tooltip. Its TableColumnName comes from AccERPTableColumns.Inclusive, and no TableName is set.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPFillQtyFromPendings
    {
        public TransColumnPropertiesData colData;

        public AccERPFillQtyFromPendings(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FQFP.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableColumnName = AccERPTableColumns.Inclusive.ToString(), 
                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "FQFP",
                ToolTip = "Fill Qty From Pendings",
            };
        }
    }
}
