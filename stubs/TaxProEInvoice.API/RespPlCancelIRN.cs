// Stand-in for the e-invoice client's "cancel IRN" response: the date the service cancelled it.
namespace TaxProEInvoice.API
{
    public class RespPlCancelIRN
    {
        public string CancelDate { get; set; }
    }
}
