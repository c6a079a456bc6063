// Stand-in for one information entry of an e-invoice response: its code (e.g. DUPIRN, EWBERR, ADDNLNFO)
// and its content, which the callers serialize or read as text.
namespace TaxProEInvoice.API
{
    public class RespInfoDtlsPl
    {
        public string InfCd { get; set; }

        public object Desc { get; set; }
    }
}
