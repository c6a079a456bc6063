/*
 * Plain names with no explicit values, numbered by position from AllUsers at 0 to TransNo at 32.
 */
namespace CalroVio.Enums
{
    public enum UnHoldEnum
    {
        /// <summary>
        /// AllUsers is 0 and so is the default; GeneratedOTP ends the first run at 22, and
        /// CustomerId follows at 23.
        /// </summary>
        AllUsers,
        Select,
        VoucherDate,
        FromDate,
        ToDate,
        Get,
        BillNo,
        GetBillNo,
        TransId,
        CustomerName,
        GetCID,
        Or,
        Clear,
        BillValue,
        MobileNo,
        Barcode,
        CustName,
        CustMobileNo,
        TotalDeduction,
        OTP,
        Generate,
        ReGenerate,
        GeneratedOTP,

        // Named by callers in the other parts.
        CustomerId,
        CustomerIdText,
        EnterOTP,
        FBillValue,
        FCustMobile,
        FCustName,
        FVoucherDate,
        QueryString,
        Temp1,
        TransNo
    }
}
