// Stand-in (FI_URALib): the request of the EFRIS invoice upload (T109), serialized as JSON.
using System.Collections.Generic;

namespace FI_URALib.DataModel
{
    /// <summary>
    /// These are property-only shapes of the invoice request. The root groups the seller, basic,
    /// buyer and summary sections with lists of goods lines, tax lines and payments. Every amount,
    /// rate, count and code is a string. All sections and lists start null, and nothing checks that
    /// they agree.
    /// </summary>
    public class InvData
    {
        public Inv_SellerInfoData sellerDetails { get; set; }
        public Inv_BasicInfoData basicInformation { get; set; }
        public Inv_BuyerDetailsData buyerDetails { get; set; }
        public List<Inv_goodsDetailsData> goodsDetails { get; set; }
        public List<Inv_TaxDetailsData> taxDetails { get; set; }
        public Inv_SummaryData summary { get; set; }
        public List<Inv_PaywayData> payWay { get; set; }
    }

    public class Inv_SellerInfoData
    {
        public string tin { get; set; }
        public string ninBrn { get; set; }
        public string legalName { get; set; }
        public string businessName { get; set; }
        public string address { get; set; }
        public string mobilePhone { get; set; }
        public string linePhone { get; set; }
        public string emailAddress { get; set; }
        public string placeofBusiness { get; set; }
        public string referenceNo { get; set; }
    }

    public class Inv_BasicInfoData
    {
        public string deviceNo { get; set; }
        public string issuedDate { get; set; }
        public string operatorData { get; set; }
        public string currency { get; set; }
        public string invoiceType { get; set; }
        public string invoiceKind { get; set; }
        public string dataSource { get; set; }
        public string invoiceIndustryCode { get; set; }
    }

    public class Inv_BuyerDetailsData
    {
        public string buyerTin { get; set; }
        public string buyerPassportNum { get; set; }
        public string buyerLegalName { get; set; }
        public string buyerMobilePhone { get; set; }
        public string buyerType { get; set; }
        public string buyerCitizenship { get; set; }
        public string buyerSector { get; set; }
    }

    public class Inv_goodsDetailsData
    {
        public string item { get; set; }
        public string itemCode { get; set; }
        public string qty { get; set; }
        public string unitOfMeasure { get; set; }
        public string unitPrice { get; set; }
        public string total { get; set; }
        public string taxRate { get; set; }
        public string tax { get; set; }
        public string orderNumber { get; set; }
        public string discountFlag { get; set; }
        public string deemedFlag { get; set; }
        public string exciseFlag { get; set; }
        public string goodsCategoryId { get; set; }
    }

    public class Inv_TaxDetailsData
    {
        public string taxCategoryCode { get; set; }
        public string netAmount { get; set; }
        public string taxRate { get; set; }
        public string taxAmount { get; set; }
        public string grossAmount { get; set; }
        public string taxRateName { get; set; }
    }

    public class Inv_SummaryData
    {
        public string netAmount { get; set; }
        public string taxAmount { get; set; }
        public string grossAmount { get; set; }
        public string itemCount { get; set; }
        public string modeCode { get; set; }
    }

    public class Inv_PaywayData
    {
        public string paymentMode { get; set; }
        public string paymentAmount { get; set; }
        public string orderNumber { get; set; }
    }
}
