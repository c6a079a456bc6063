// Stand-in for the ship-to address of an export e-way bill (e-invoice client), as the callers store it.
namespace TaxProEInvoice.API
{
    public class ExportShipDetails
    {
        public string Addr1 { get; set; }

        public string Addr2 { get; set; }

        public string Loc { get; set; }

        public int Pin { get; set; }

        public string Stcd { get; set; }
    }
}
