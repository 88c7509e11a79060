using System;
using System.Collections.Generic;

namespace ESleep.DAL
{
    /// <summary>
    /// A status over a period: time[0] is the start, time[1] the end (time of day).
    /// </summary>
    public class StatusData1
    {
        public int status { get; set; }
        public List<TimeSpan> time { get; set; }
    }

    /// <summary>
    /// A status at one time (or, in period_data, a status with its total time).
    /// </summary>
    public class StatusData2
    {
        public int status { get; set; }
        public TimeSpan time { get; set; }
    }

    /// <summary>
    /// A heart-rate warning over a period: status 1 = 心动过速, 2 = 心动过缓; time[0] start, time[1] end.
    /// </summary>
    public class HeartWarnStatusData
    {
        public int status { get; set; }
        public List<TimeSpan> time { get; set; }
        public double hrAvg { get; set; }
        public double hrMax { get; set; }
        public double hrMin { get; set; }
        public int hrTimes { get; set; }
    }
}
