// Stand-in for the e-invoice client's call result: success flag, outcome text, the response object, and
// the error and information lists that the service would send back.
using System.Collections.Generic;

namespace TaxProEInvoice.API
{
    public class TxnRespWithObj<T>
    {
        public bool IsSuccess { get; set; }

        public string TxnOutcome { get; set; }

        public T RespObj { get; set; }

        public List<RespErrDtlsPl> ErrorDetails { get; set; }

        public List<RespInfoDtlsPl> InfoDetails { get; set; }

        internal static TxnRespWithObj<T> Failed(string outcome)
        {
            return new TxnRespWithObj<T> { IsSuccess = false, TxnOutcome = outcome };
        }
    }
}
