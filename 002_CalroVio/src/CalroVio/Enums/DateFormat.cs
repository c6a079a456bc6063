using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Each Description is a .NET custom format string that can be passed to ToString; for example,
    /// 31 Jan gives 31-01-yyyy in the dd-MM-yyyy form.
    /// </summary>
    public enum DateFormat
    {
        [Description("dd-MM-yyyy")]
        DayMonthYear = 0,

        [Description("MM-dd-yyyy")]
        MonthDayYear = 1,

        [Description("yyyy-MM-dd")]
        YearMonthDay = 2,

        // Named by callers in the other parts.
        DateFormat_YYYYMMDD = 3,
        DateMonthYear = 4,
        dd_MMM_yyyy = 5,
        DD_MM_YYYY = 6,
        dd_MM_yyyy = 7,
        yyyy_MM_dd = 8
    }
}
