namespace CalveRel.Constants
{
    /// <summary>
    /// Connection details of the fiscal device (ESD) and the fiscal data it returns for one
    /// invoice, as written to and read from its JSON files.
    /// </summary>
    public class ESDJSNData
    {
        public string IPAddress { get; set; }

        public int PortNumber { get; set; }

        public string PosModel { get; set; }

        public string PosSerialNumber { get; set; }

        public string PosSoftVersion { get; set; }

        public string PosVendor { get; set; }

        public string TerminalId { get; set; }

        public string InvoiceCode { get; set; }

        public string InvoiceNumber { get; set; }

        public string InvoiceTime { get; set; }

        public string FiscalCode { get; set; }
    }
}
