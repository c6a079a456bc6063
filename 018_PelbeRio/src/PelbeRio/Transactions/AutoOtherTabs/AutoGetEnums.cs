/*
 * Get-action and lookup names for service screens. GetRetData 0, ExQty 1 and GetVoucherData 2
 * match the ERP get enums, and the list continues up to GetJobcard at 16.
 */
namespace PelbeRio.Transactions.AutoOtherTabs
{
    public enum AutoGetEnums
    {
        GetRetData = 0,
        ExQty,
        GetVoucherData,
        JobcardNo,
        TransId,
        VoucherDate,
        Select,
        InvoiceNo,
        GetVNo,
        Clear,
        Get,
        FromDate,
        ToDate,
        JobcardId,
        VehicleId,
        AccountId,
        GetJobcard
    }
}
