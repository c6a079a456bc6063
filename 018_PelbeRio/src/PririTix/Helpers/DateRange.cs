/*
 * Carries a start date, an end date and a day count, kept unlinked.
 */
using System;

namespace PririTix.Helpers
{
    public class DateRange
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int Days { get; set; }
    }
}
