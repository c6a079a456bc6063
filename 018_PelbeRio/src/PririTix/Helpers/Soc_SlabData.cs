/*
 * Holds one slab row: a slab number, a day range and an integer interest rate.
 */
namespace PririTix.Helpers
{
    public class Soc_SlabData
    {
        public int SlabNo;
        public int FromDays;
        public int ToDays;
        public int InterestRate;
    }
}
