using System;
using System.Globalization;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Puts a date written in any form the current culture reads into the year-first form
    /// (yyyy-MM-dd) that the SQL text of the callers takes.
    /// </summary>
    public class DateTimeFormat
    {
        public string GetDateReplace(string date)
        {
            DateTime parsed;
            if (DateTime.TryParse(date, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed)
                || DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
            {
                return parsed.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            return date;
        }
    }
}
