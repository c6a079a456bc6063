/*
 * Holds one shift row: its master record, the start and end times of day, and the server time that
 * UserWiseShifts checks against that window.
 */
using System;
using CalveRel.Constants;

namespace GarbeVik.Helpers
{
    public class ShiftsClass
    {
        CommonMstData shift = new CommonMstData();

        public CommonMstData Shift
        {
            get { return shift; }
            set { shift = value; }
        }
        TimeSpan fromTime;

        public TimeSpan FromTime
        {
            get { return fromTime; }
            set { fromTime = value; }
        }
        /// <summary>
        /// May be earlier than FromTime. UserWiseShifts treats that as a shift running past
        /// midnight.
        /// </summary>
        TimeSpan toTime;

        public TimeSpan ToTime
        {
            get { return toTime; }
            set { toTime = value; }
        }

        TimeSpan servertime;

        public TimeSpan Servertime
        {
            get { return servertime; }
            set { servertime = value; }
        }
    }
}
