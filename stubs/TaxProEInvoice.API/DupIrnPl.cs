// Stand-in for the duplicate-IRN information of an e-invoice response; the callers only deserialize it.
namespace TaxProEInvoice.API
{
    public class DupIrnPl
    {
    }
}
