// Stand-in for the e-invoice client's service settings: the tax server's account and addresses.
namespace TaxProEInvoice.API
{
    public class eInvoiceAPISetting
    {
        public string AspUserId { get; set; }

        public string AspPassword { get; set; }

        public string client_id { get; set; }

        public string client_secret { get; set; }

        public string AuthUrl { get; set; }

        public string BaseUrl { get; set; }

        public string EwbByIRN { get; set; }

        public string CancelEwbUrl { get; set; }

        public string GSPName { get; set; }
    }
}
