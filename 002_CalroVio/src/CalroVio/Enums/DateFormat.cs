/*
 * Lists date formats whose Description holds a .NET custom date pattern. Several members share one
 * pattern, so distinct values can format a date identically.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum DateFormat
    {
        [Description("dd-MM-yyyy")]
        DayMonthYear = 0,

        [Description("MM-dd-yyyy")]
        MonthDayYear = 1,

        [Description("yyyy-MM-dd")]
        YearMonthDay = 2,

        // Named by callers in the other parts.
        [Description("yyyy-MM-dd")]
        DateFormat_YYYYMMDD = 3,
        [Description("dd-MM-yyyy")]
        DateMonthYear = 4,
        /// <summary>
        /// MMM gives the abbreviated month name, so this is the only pattern here that shows the
        /// month as text.
        /// </summary>
        [Description("dd-MMM-yyyy")]
        dd_MMM_yyyy = 5,
        [Description("dd-MM-yyyy")]
        DD_MM_YYYY = 6,
        [Description("dd-MM-yyyy")]
        dd_MM_yyyy = 7,
        [Description("yyyy-MM-dd")]
        yyyy_MM_dd = 8
    }
}
