using System.Linq;

namespace VelleVo
{
    /// <summary>
    /// One registered sync task as listed in the scheduler grid: the task's name and its run time
    /// (ScheduleTime of dbo.VelleVo).
    /// </summary>
    public class TaskDetailsData
    {
        private string taskName = string.Empty;

        /// <summary>
        /// To get or set the name of the task in the Windows task scheduler.
        /// </summary>
        public string TaskName
        {
            get { return taskName; }
            set { taskName = value; }
        }

        private string time = string.Empty;

        /// <summary>
        /// To get or set the run time, e.g. "14:30".
        /// </summary>
        public string Time
        {
            get { return time; }
            set { time = value; }
        }
    }
}
