/*
 * Carries one barcode policy setting: option, RNo, separator and option length.
 */
namespace FI_TransDesigner.Helpers
{
    public struct FBarcodePolicyData
    {
        public string BarcodeOption;
        public int RNo;
        public string Separator;
        public int OptionLength;
    }
}
