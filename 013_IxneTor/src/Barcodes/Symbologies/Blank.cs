/*
 * An empty symbology: it declares no members besides a parameterless constructor.
 */
namespace IxneTor.Barcodes.Symbologies
{
    internal class Blank : BarcodeCommon, IBarcode
    {
        public Blank()
        {
        }
    }
}
