namespace CalveRel.Constants
{
    /// <summary>Name, address and tax numbers of the company, as printed on documents and reports.</summary>
    public class CompanyData
    {
        public string CompanyName { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string PIN { get; set; }

        public string StateCode { get; set; }

        public string GST { get; set; }

        public string TIN { get; set; }

        public string Email { get; set; }

        public string MobileNo { get; set; }

        public string OfficeNo { get; set; }

        public CommonMstData CompanyCurrency { get; set; } = new CommonMstData();
    }
}
