// Stand-in for one error entry of an e-invoice response (code and message).
namespace TaxProEInvoice.API
{
    public class RespErrDtlsPl
    {
        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }
    }
}
