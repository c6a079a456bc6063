/*
 * Carries one per-period record as plain settable properties with no logic. Its balance, payment
 * and split amounts are Double, while the paid, pending, extra and penal amounts are decimal, so
 * copying a value from one group to the other needs an explicit cast.
 */
namespace PririTix
{
    using System;

    public class EMIData
    {
        public int Period { get; set; }
        public DateTime InstallmentDate { get; set; }
        public Double EMIAmount { get; set; }
        public Double EndingBalance { get; set; }
        public Double IntrestAmount { get; set; }
        public Double Principle { get; set; }
        public Double BeginingBalance { get; set; }

        public Double ExtraAmount { get; set; }
        public Double TotalPayment { get; set; }

        /// <summary>
        /// Status is a free string, and nothing here limits which values it holds.
        /// </summary>
        public string Status { get; set; }

        public decimal PaidInterest { get; set; }
        public decimal PaidPrinciple { get; set; }
        
        public decimal PendingPrinciple { get; set; }
        public decimal PendingInterest { get; set; }

        public decimal ExtraPrinciple { get; set; }
        public decimal ExtraInterest { get; set; }

        public int PenalDays { get; set; }
        public decimal PenalInterest { get; set; }

        public  decimal OPPaidExtraPrinciple { get; set; }
        public  decimal OPPaidExtraInterest { get; set; }
    } 
}
