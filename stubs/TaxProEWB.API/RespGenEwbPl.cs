// Stand-in for the e-way bill client's "generate e-way bill" response: the number, date and validity that
// the callers store.
namespace TaxProEWB.API
{
    public class RespGenEwbPl
    {
        public long ewayBillNo { get; set; }

        public string ewayBillDate { get; set; }

        public string validUpto { get; set; }
    }
}
