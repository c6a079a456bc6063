using System.Linq;

namespace VelleVo
{
    /// <summary>
    /// One daily run time of a sync schedule: Hours and Minutes, e.g. 14 and 30 for 14:30.
    /// SyncSchedulerUC fills one per selected slot and joins them into the timer string.
    /// </summary>
    public class TimerData
    {
        private int hours = 0;

        /// <summary>
        /// To get or set the hour of the run time.
        /// </summary>
        public int Hours
        {
            get { return hours; }
            set { hours = value; }
        }

        private int minutes = 0;

        /// <summary>
        /// To get or set the minute of the run time.
        /// </summary>
        public int Minutes
        {
            get { return minutes; }
            set { minutes = value; }
        }
    }
}
