// Stand-in for the e-way bill client's "cancel e-way bill" request: the bill number, reason code and
// remark.
namespace TaxProEWB.API
{
    public class ReqCancelEwbPl
    {
        public long ewbNo { get; set; }

        public int cancelRsnCode { get; set; }

        public string cancelRmrk { get; set; }
    }
}
