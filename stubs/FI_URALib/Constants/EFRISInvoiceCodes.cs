// Stand-in (FI_URALib): the coded values of the EFRIS invoice upload (T109) that the parts send as numbers.
namespace FI_URALib.Constants
{
    /// <summary>basicInformation.dataSource: where the invoice comes from.</summary>
    public enum Inv_dataSource
    {
        ERP_System = 103
    }

    /// <summary>basicInformation.invoiceIndustryCode.</summary>
    public enum Inv_invoiceIndustryCode
    {
        General_Eletronic_Invoice = 101
    }

    /// <summary>goodsDetails.discountFlag.</summary>
    public enum Inv_discountFlag
    {
        No = 2
    }

    /// <summary>goodsDetails.deemedFlag.</summary>
    public enum Inv_deemedFlag
    {
        No = 2
    }

    /// <summary>goodsDetails.exciseFlag.</summary>
    public enum Inv_exciseFlag
    {
        No = 2
    }

    /// <summary>taxDetails.taxCategoryCode (sent with a leading 0).</summary>
    public enum Inv_taxCategoryCode
    {
        VAT_Taxable = 1
    }

    /// <summary>summary.modeCode: issued online or offline.</summary>
    public enum Inv_modeCode
    {
        ONline = 1
    }

    /// <summary>payWay.paymentMode.</summary>
    public enum Inv_paymentMode
    {
        Cash = 102
    }
}
