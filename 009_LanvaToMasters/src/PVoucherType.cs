/*
 * Describes a Combo column captioned "Voucher Type" in the MstProductPrefernces table, whose
 * choices come from the VoucherType master type.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PVoucherType
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PVoucherType(int position,string address)
        {
            // The selection is stored in the ExecutiveId field. CalroVio.Enums is written in full
            // because this file does not import that namespace.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ExecutiveId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.ExecutiveId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.VoucherType) },
                Caption = "Voucher Type",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
