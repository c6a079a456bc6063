/*
 * Holds one per-period record as plain settable properties with no logic: an int Period, a date,
 * and decimal amounts, unlike the Double amounts in EMIData.
 */
namespace PririTix
{
    using System;

    public class EMI
    {
        public int Period { get; set; }
        public DateTime InstallmentDate { get; set; }
        public decimal EMIAmount { get; set; }
        public decimal ClosingBalance { get; set; }
        public decimal IntrestAmount { get; set; }
        public decimal Principle { get; set; }
        public decimal OpeningPrinciple { get; set; }
        public decimal ChargesCr { get; set; }
    }
}
