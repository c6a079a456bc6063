/*
 * Holds the decimal amounts paid for one installment date as plain settable properties with no
 * logic.
 */
namespace PririTix
{
    using System;

    public class PaidEMIList
    {
        public decimal PaidInterest { get; set; }

        public decimal PaidPenalInterest { get; set; }

        public decimal PaidPrinciple { get; set; }

        public decimal AdditionalPrinciple { get; set; }

        public DateTime InstallmentDate { get; set; }

        /// <summary>
        /// VoucherMethod is a bare int, and nothing here limits its range.
        /// </summary>
        public int VoucherMethod { get; set; }
    }
}
