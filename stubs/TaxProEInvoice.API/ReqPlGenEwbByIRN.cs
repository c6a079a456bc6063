// Stand-in for the e-invoice client's "e-way bill by IRN" request: the transport details that the callers
// store.
namespace TaxProEInvoice.API
{
    public class ReqPlGenEwbByIRN
    {
        public string TransId { get; set; }

        public string TransName { get; set; }

        public string TransMode { get; set; }

        public int Distance { get; set; }

        public string TransDocNo { get; set; }

        public string TransDocDt { get; set; }

        public string VehNo { get; set; }

        public string VehType { get; set; }
    }
}
