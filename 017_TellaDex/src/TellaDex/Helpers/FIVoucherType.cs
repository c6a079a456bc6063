/*
 * Defines the Voucher Type master combo over the VOUCHER_TYPE group, bound to VoucherTypeId in
 * FHeader and flagged as a popup column. It has no width, visibility or read-only settings.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIVoucherType
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column takes the current position, after which the caller's counter is one higher.
        /// </summary>
        public FIVoucherType(ref int position, string address) : this(position++, address)
        {
        }

        public FIVoucherType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.VoucherType.ToString(),
                DataType = FDataTypes.MST_CMB.ToString(),
                Caption = "Voucher Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.VOUCHER_TYPE) },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.VoucherTypeId.ToString(),
                Position = position,
                Address = address,
                IsPopupColumn = true
            };
        }
    }
}
