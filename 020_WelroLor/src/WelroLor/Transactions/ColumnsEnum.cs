namespace WelroLor.Transactions
{
    /// <summary>
    /// Grid column widths in device-independent pixels: each member's value is its width (x100 is
    /// 100 wide). Dbl() gives the double that TransColumnPropertiesData.Width takes.
    /// </summary>
    public enum Columns
    {
        x30 = 30,
        x60 = 60,
        x80 = 80,
        x100 = 100,
        x110 = 110,
        x120 = 120,
        x130 = 130,
        x150 = 150,
        x190 = 190,
        x200 = 200,
    }

    public static class ColumnsExtensions
    {
        /// <summary>The width as a double.</summary>
        public static double Dbl(this Columns width)
        {
            return (double)(int)width;
        }
    }
}
