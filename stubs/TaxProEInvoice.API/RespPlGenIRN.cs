// Stand-in for the e-invoice client's "generate IRN" response: the IRN, acknowledgement, signed invoice and
// QR code, the e-way bill made with it, and the invoice data read back from the signed invoice. The
// stand-in never fills one (no service here).
using System.Drawing;

namespace TaxProEInvoice.API
{
    public class RespPlGenIRN
    {
        public string AckNo { get; set; }

        public string AckDt { get; set; }

        public string Irn { get; set; }

        public string SignedInvoice { get; set; }

        public string SignedQRCode { get; set; }

        public string Status { get; set; }

        public string EwbNo { get; set; }

        public string EwbDt { get; set; }

        public string EwbValidTill { get; set; }

        public Image QrCodeImage { get; set; }

        public RespGenIRNInvData ExtractedSignedInvoiceData { get; set; }

        /// <summary>The callers only serialize the QR code's content.</summary>
        public object ExtractedSignedQrCode { get; set; }
    }
}
