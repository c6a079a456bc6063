// Stand-in for the e-invoice client's session: the login details and the service settings that the
// callers fill from their own database before a call. Nothing here signs in.
namespace TaxProEInvoice.API
{
    public class eInvoiceSession
    {
        /// <summary>
        /// The callers always pass two false flags; the stand-in keeps no settings or login files,
        /// so they change nothing.
        /// </summary>
        public eInvoiceSession(bool option1, bool option2)
        {
            eInvApiLoginDetails = new eInvoiceAPILoginDetails();
            eInvApiSetting = new eInvoiceAPISetting();
        }

        public eInvoiceAPILoginDetails eInvApiLoginDetails { get; set; }

        public eInvoiceAPISetting eInvApiSetting { get; set; }
    }
}
