// Stand-in for the e-way bill client's call result: success flag, outcome text and the response object.
namespace TaxProEWB.API
{
    public class TxnRespWithObj<T>
    {
        public bool IsSuccess { get; set; }

        public string TxnOutcome { get; set; }

        public T RespObj { get; set; }

        internal static TxnRespWithObj<T> Failed(string outcome)
        {
            return new TxnRespWithObj<T> { IsSuccess = false, TxnOutcome = outcome };
        }
    }
}
