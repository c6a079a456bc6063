// Stand-in for the e-invoice client's "cancel IRN" request: the IRN, the reason code and the remark.
namespace TaxProEInvoice.API
{
    public class ReqPlCancelIRN
    {
        public string Irn { get; set; }

        public string CnlRsn { get; set; }

        public string CnlRem { get; set; }
    }
}
