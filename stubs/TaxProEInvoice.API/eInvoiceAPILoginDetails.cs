// Stand-in for the e-invoice client's login details: the user's portal credentials and the token that a
// sign-in would return.
using System;

namespace TaxProEInvoice.API
{
    public class eInvoiceAPILoginDetails
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string GSTIN { get; set; }

        public string AppKey { get; set; }

        public string AuthToken { get; set; }

        public string Sek { get; set; }

        public DateTime E_InvoiceTokenExp { get; set; }
    }
}
