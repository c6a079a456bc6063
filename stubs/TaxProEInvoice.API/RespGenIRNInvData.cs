// Stand-in for the invoice data read back from a signed e-invoice: the same blocks as the request
// (document, e-way bill, ship-to and dispatch details), so it takes them from ReqPlGenIRN.
namespace TaxProEInvoice.API
{
    public class RespGenIRNInvData : ReqPlGenIRN
    {
    }
}
