// Stand-in for one e-way bill error entry of an e-invoice response; the callers only deserialize it.
namespace TaxProEInvoice.API
{
    public class EwbErrPl
    {
    }
}
