/*
 * Builds the voucher type column settings: a master-part lookup captioned Voucher Type, with no
 * EditCatogery set, so the edit category keeps its default.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Hidden voucher type lookup from the Voucher master group, stored as VoucherTypeId in the
    /// transaction header.
    /// </summary>
    public struct AccVoucherType
    {
        /// <summary>
        /// colData is a reference type, so copies of this struct share one settings object unless
        /// it is replaced.
        /// </summary>
        public TransColumnPropertiesData colData;

        #region Constructor

        /// <summary>
        /// Convert.ToInt64 turns MstTypeGroups.Voucher into the numeric master type id; IsRequired
        /// is left unset and keeps its default.
        /// </summary>
        public AccVoucherType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.VoucherType.ToString(),
                DataType = fi.FDataTypes.MasterPart.ToString(),
                Caption="Voucher Type",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.Voucher) },
                TableName=fi.FTables.FHeader.ToString(),
                TableColumnName=fi.FTableColumns.VoucherTypeId.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
            };
        }

        #endregion
    }
}
