/*
 * Read-only Voucher No text column used at Position 1 of both BRS body tabs, directly after the
 * date column.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;
using System;

namespace GalveFen.Transactions
{
    public struct BRSBVoucherNo
    {
        public TransColumnPropertiesData colData;
        public BRSBVoucherNo(int position, string address)
        {
            // It has no table mapping, so the same description serves both tabs whichever body
            // table they save to.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.VoucherNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption="Voucher No",
                Width=100,
                IsReadOnly=true
                
            };
        }
    }
}
