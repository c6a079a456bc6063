// Stand-in for the e-invoice client's service calls (sign-in, generate IRN, cancel IRN). The government
// e-invoice service and the tax server in front of it can't be had here, so no call reaches a server:
// each one returns a failed response whose TxnOutcome says so, which the callers log and show.
using System.Threading.Tasks;

namespace TaxProEInvoice.API
{
    public static class eInvoiceAPI
    {
        internal const string NoService = "No e-invoice service here: the request was not sent.";

        public static Task<TxnRespWithObj<eInvoiceSession>> GetAuthTokenAsync(eInvoiceSession session, bool option)
        {
            return Task.FromResult(TxnRespWithObj<eInvoiceSession>.Failed(NoService));
        }

        public static Task<TxnRespWithObj<RespPlGenIRN>> GenIRNAsync(eInvoiceSession session, string jsonReq, int qrCodeSize)
        {
            return Task.FromResult(TxnRespWithObj<RespPlGenIRN>.Failed(NoService));
        }

        public static Task<TxnRespWithObj<RespPlCancelIRN>> CancelIRNIRNAsync(eInvoiceSession session, ReqPlCancelIRN reqPl, bool option)
        {
            return Task.FromResult(TxnRespWithObj<RespPlCancelIRN>.Failed(NoService));
        }
    }
}
