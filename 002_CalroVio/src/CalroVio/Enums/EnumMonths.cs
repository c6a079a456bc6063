/*
 * Names the twelve months as 1 to 12, matching DateTime.Month, so a month number casts straight to
 * its member. The value 0 has no name.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum EnumMonths
    {
        /// <summary>
        /// Each Description carries the full English month name, the same text as the member name.
        /// </summary>
        [Description("January")]
        January = 1,

        [Description("February")]
        February = 2,

        [Description("March")]
        March = 3,

        [Description("April")]
        April = 4,

        [Description("May")]
        May = 5,

        [Description("June")]
        June = 6,

        [Description("July")]
        July = 7,

        [Description("August")]
        August = 8,

        [Description("September")]
        September = 9,

        [Description("October")]
        October = 10,

        [Description("November")]
        November = 11,

        [Description("December")]
        December = 12,
    }
}
