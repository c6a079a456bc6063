namespace WelroLor.Transactions
{
    /// <summary>
    /// Splits a comma-separated barcode list without trimming; "A,B" gives {"A","B"}.
    /// </summary>
    public class CYRARELBarcodeArrayHelp
    {
        public string[] GetBarcodeArray(string barcodes)
        {
            string[] arr = null;
            if (!string.IsNullOrEmpty(barcodes))
            {
                arr = barcodes.Split(new char[] { ',' });
            }
            else
            {
                // Null or empty input gives a single empty entry, so callers can call Contains safely.
                arr = new string[] { "" };
            }
            return arr;
        }
    }
}
