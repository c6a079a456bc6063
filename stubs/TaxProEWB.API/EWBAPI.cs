// Stand-in for the e-way bill client's service calls (sign-in, generate and cancel e-way bill). The government e-way
// bill service and the tax server in front of it can't be had here, so no call reaches a server: each one
// returns a failed response whose TxnOutcome says so, which the callers log and show.
using System.Threading.Tasks;

namespace TaxProEWB.API
{
    public static class EWBAPI
    {
        internal const string NoService = "No e-way bill service here: the request was not sent.";

        public static Task<TxnRespWithObj<EWBSession>> GetAuthTokenAsync(EWBSession session)
        {
            return Task.FromResult(TxnRespWithObj<EWBSession>.Failed(NoService));
        }

        public static Task<TxnRespWithObj<RespGenEwbPl>> GenEWBAsync(EWBSession session, string jsonReq)
        {
            return Task.FromResult(TxnRespWithObj<RespGenEwbPl>.Failed(NoService));
        }

        public static Task<TxnRespWithObj<RespCancelEwbPl>> CancelEWBAsync(EWBSession session, ReqCancelEwbPl reqPl)
        {
            return Task.FromResult(TxnRespWithObj<RespCancelEwbPl>.Failed(NoService));
        }
    }
}
