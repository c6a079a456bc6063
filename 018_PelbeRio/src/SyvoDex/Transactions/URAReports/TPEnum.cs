/*
 * GetTaxPayer is 0 and CheckTaxPayer is 1. The remaining members run from HTIN at 2 to
 * BtaxpayerType at 14, and BtaxpayerType is a separate member from taxpayerType at 10.
 */
namespace SyvoDex.Transactions.URAReports
{
    public enum TPEnum
    {
        GetTaxPayer = 0,

        CheckTaxPayer,

        HTIN,

        TIN,

        ninBrn,

        legalName,

        businessName,

        contactNumber,

        contactEmail,

        address,

        taxpayerType,

        exemptType,

        commodityCategoryCode,

        commodityCategoryTaxpayerType,

        BtaxpayerType
    }
}
