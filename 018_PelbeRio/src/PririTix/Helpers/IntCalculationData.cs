/*
 * Groups a from/to period, a date and four decimal amounts (Debit, Credit, Balance, IntAmount) as
 * mutable public fields.
 */
using System;

namespace PririTix.Helpers
{
    public class IntCalculationData
    {
        public DateTime FromDate;
        public DateTime ToDate;
        public DateTime Date;
        public decimal Debit;
        public decimal Credit;
        public decimal Balance;
        public decimal IntAmount;
    }
}
