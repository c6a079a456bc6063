using System.Linq;

namespace VelleVo
{
    /// <summary>
    /// Hour and minute of one selected time, compared pairwise so no two run times are the same.
    /// </summary>
    public class TimeData
    {
        /// <summary>
        /// Parameterized constructor for Hour and Minute.
        /// </summary>
        public TimeData(int hour, int minute)
        {
            this.Hour = hour;
            this.Minute = minute;
        }

        public int Hour { get; private set; }

        public int Minute { get; private set; }
    }
}
