/*
 * Accumulates one sleep session's mattress readings into a single MattressReport and writes it to
 * the local database. Start begins a fresh report; Resume instead rebuilds the in-memory lists
 * from a stored report and fills the gap since its last segment with offline (-1) entries. Update
 * is then called once per interval to extend the stage segments, per-stage totals, heart and
 * breath series, event lists and heart-rate range. Save and SaveFinal turn that state back into
 * the report's string fields through SaveInner, which inserts on the first save and updates
 * afterwards. Times are kept both as elapsed offsets from the start and as clock times of day that
 * wrap at midnight.
 */
using ESleep.DAL;
using Newtonsoft.Json;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Sleep;
using SelreLix.Core;
using Xamarin.Essentials;

namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// Holds the state of the session being recorded. Start or Resume must run before Update or any
    /// save, since they create every list the other methods use.
    /// </summary>
    public class MattressReportSaver
    {
        #region 单例
        private static MattressReportSaver _instance;

        /// <summary>
        /// Created lazily on first read; the private constructor leaves this as the only way to get
        /// an instance.
        /// </summary>
        public static MattressReportSaver Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MattressReportSaver();
                }
                return _instance;
            }
        }

        private MattressReportSaver() { }
        #endregion

        #region 属性
        /// <summary>
        /// The report row being built. SaveInner writes every serialized field onto it, and Update
        /// adds event counts and the heart-rate range directly to it.
        /// </summary>
        public MattressReport Report { get; set; }

        /// <summary>
        /// Wall-clock start of the session; end_time is this plus an elapsed offset.
        /// </summary>
        private DateTime _startTime;
        /// <summary>
        /// Clock time of day at which the session began. ConvertTimeSpan adds it to elapsed offsets
        /// to get the clock times stored in every list. Start truncates it to whole seconds and
        /// Resume does not.
        /// </summary>
        public TimeSpan TimeOfDay { get; private set; }
        /// <summary>
        /// Length of one Update step; each Update adds exactly this much to a stage total and, for
        /// sleep stages, to _sleepTime.
        /// </summary>
        private TimeSpan _interval;

        /// <summary>
        /// Consecutive stage segments, each a status and a two-item time list holding its start and
        /// end clock times; a new segment starts where the previous one ended.
        /// </summary>
        public List<StatusData1> PeriodsJson { get; private set; }
        /// <summary>
        /// Segment that Update extends or follows; Resume and Update set it to the segment they
        /// last added to PeriodsJson.
        /// </summary>
        private StatusData1 _lastPeriodJson;
        /// <summary>
        /// Total time spent in each status, one entry per status value, found through
        /// FirstOrDefault lookups.
        /// </summary>
        public List<StatusData2> PeriodsData { get; private set; }
        /// <summary>
        /// Elapsed time since the session start, as last passed to Update or Resume.
        /// </summary>
        private TimeSpan _currentTime;
        /// <summary>
        /// Accumulated sleep time, stored in the report as sleep_hour.
        /// </summary>
        private TimeSpan _sleepTime;

        /// <summary>
        /// Heart-rate series, one point per Update with its clock time and rate. A value of -1
        /// marks no mattress connection and the seeded first point has 0; SaveInner's average skips
        /// both because it keeps only values above zero.
        /// </summary>
        private List<StatusData2> heartPoints;

        /// <summary>
        /// Breathing-rate series, built the same way as heartPoints.
        /// </summary>
        private List<StatusData2> breathPoints;

        /// <summary>
        /// Body-movement events with their level and clock time.
        /// </summary>
        private List<StatusData2> movePoints;

        /// <summary>
        /// Turn-over events with their level and clock time, stored in position_json.
        /// </summary>
        private List<StatusData2> transPoints;

        /// <summary>
        /// Cough events, each with a level and a start and end clock time.
        /// </summary>
        public List<StatusData1> CoughsJson { get; private set; }

        /// <summary>
        /// Fast-rate (status 1) and slow-rate (status 2) heart episodes with their rate statistics.
        /// </summary>
        private List<HeartWarnStatusData> heartWarn { get; set; }
        /// <summary>
        /// Breathing-stop episodes, each with status 1 and a start and end clock time.
        /// </summary>
        private List<StatusData1> breathWarn { get; set; }

        /// <summary>
        /// Taken synchronously by Update and asynchronously by Save and SaveFinal, so all three go
        /// through the same lock.
        /// </summary>
        private AsyncLock _locker = new AsyncLock();

        /// <summary>
        /// One Bed_Real_Time_Complex value per Update, serialized by SaveInner; Start replaces it
        /// with an empty list.
        /// </summary>
        public List<double> Bed_Real_Time_Complex_Collection = new List<double>();

        /// <summary>
        /// 判断当前报告数据是否已插入数据库。
        /// </summary>
        private bool _hasSaved;
        #endregion


        #region public
        /// <summary>
        /// 恢复实时报告统计（解决切换后台期间丢失数据）。
        /// </summary>
        /// <param name="mattressReport"></param>
        public void Resume(MattressReport mattressReport, string uuid, DeviceSettings mattressSettings, DateTime startTime, TimeSpan position, TimeSpan interval)
        {
            // The caller passes position as the elapsed time now, which can be well past the
            // stored report's last segment.
            Report = mattressReport;
            // With no stored report there is nothing to restore, so a fresh session starts and the
            // remaining arguments are passed on.
            if (Report == null)
            {
                Start(uuid, mattressSettings, startTime, interval);
                return;
            }

            _startTime = startTime;
            TimeOfDay = _startTime.TimeOfDay;
            _interval = interval;
            _currentTime = position;
            // The last stored segment becomes the one later Updates extend or follow.
            PeriodsJson = JsonConvert.DeserializeObject<List<StatusData1>>(Report.period_json);
            _lastPeriodJson = PeriodsJson.LastOrDefault();
            PeriodsData = JsonConvert.DeserializeObject<List<StatusData2>>(Report.period_data);

            // Heart and breath series are stored in the compact "times;values" form rather than
            // JSON, so they go through ConvertStatusData2.
            heartPoints = ConvertStatusData2(Report.heart_points);
            breathPoints = ConvertStatusData2(Report.breath_points);

            {
                // Elapsed offset at which the last stored segment ended, i.e. where the unrecorded
                // gap starts.
                TimeSpan lastPeriodStartTime;
                if (_lastPeriodJson == null)
                {
                    lastPeriodStartTime = TimeSpan.Zero;
                }
                else if (_lastPeriodJson != null && _lastPeriodJson.time.Count >= 1)
                {
                    // SubtractTimeSpan measures forward from the session's start clock time to the
                    // segment's end clock time, wrapping over midnight; e.g. start 22:00 and end
                    // 23:00 gives 1 h.
                    lastPeriodStartTime = SubtractTimeSpan(TimeOfDay, _lastPeriodJson.time[1]);
                }
                else
                {
                    lastPeriodStartTime = TimeSpan.Zero;
                }
                // Gap between the end of the stored data and now.
                var currentPeriodDuration = _currentTime.Subtract(lastPeriodStartTime);
                // A gap shorter than one interval is left unfilled.
                if (currentPeriodDuration >= interval)
                {
                    // The gap is cut down to whole intervals; e.g. interval 1 min and a gap of 5
                    // min 30 s give periodCount 5 and a filled duration of 5 min.
                    int periodCount = (int)Math.Floor(currentPeriodDuration.TotalSeconds / interval.TotalSeconds);
                    currentPeriodDuration = TimeSpan.FromSeconds(interval.TotalSeconds * periodCount);
                    // -1 marks offline time, the same value Update records for readings taken
                    // without a mattress connection.
                    int offlineStatus = -1;
                    // A new offline segment is added unless the last one is already offline, in
                    // which case only its end moves. With start 22:00, stored end 23:00 and a 5
                    // min fill, the segment becomes [23:00, 23:05].
                    if (_lastPeriodJson == null || _lastPeriodJson.status != offlineStatus)
                    {
                        _lastPeriodJson = new StatusData1
                        {
                            status = offlineStatus,
                            time = new List<TimeSpan>
                            {
                                ConvertTimeSpan(lastPeriodStartTime),
                                ConvertTimeSpan(lastPeriodStartTime.Add(currentPeriodDuration))
                            }
                        };
                        PeriodsJson.Add(_lastPeriodJson);
                    }
                    else
                    {
                        _lastPeriodJson.time[1] = ConvertTimeSpan(lastPeriodStartTime.Add(currentPeriodDuration));
                    }
                    // The offline time also goes into the per-status totals under status -1.
                    var periodData = PeriodsData.FirstOrDefault(p => p.status == offlineStatus);
                    if (periodData != null)
                    {
                        periodData.time = periodData.time.Add(currentPeriodDuration);
                    }
                    else
                    {
                        PeriodsData.Add(new StatusData2
                        {
                            status = offlineStatus,
                            time = currentPeriodDuration
                        });
                    }
                    // Adds one offline point per filled interval, at 23:01 through 23:05 in the
                    // example; the same StatusData2 instance goes into both heartPoints and
                    // breathPoints.
                    for (int i = 0; i < periodCount; i++)
                    {
                        lastPeriodStartTime = lastPeriodStartTime.Add(interval);
                        var statusData2 = new StatusData2
                        {
                            status = offlineStatus,
                            time = ConvertTimeSpan(lastPeriodStartTime)
                        };
                        heartPoints.Add(statusData2);
                        breathPoints.Add(statusData2);
                    }
                }
            }

            // Sleep time comes from the stored hours, so the offline gap adds nothing to it.
            _sleepTime = TimeSpan.FromHours(Report.sleep_hour);


            // These fields are stored as plain JSON, unlike the heart and breath series.
            movePoints = JsonConvert.DeserializeObject<List<StatusData2>>(Report.move_points);
            transPoints = JsonConvert.DeserializeObject<List<StatusData2>>(Report.position_json);
            CoughsJson = JsonConvert.DeserializeObject<List<StatusData1>>(Report.cough_json);
            heartWarn = JsonConvert.DeserializeObject<List<HeartWarnStatusData>>(Report.heart_warn);
            breathWarn = JsonConvert.DeserializeObject<List<StatusData1>>(Report.breath_warn);

            // The report already exists in the database, so SaveInner updates it instead of
            // inserting another row.
            _hasSaved = true;
        }

        public void Start(string uuid, DeviceSettings mattressSettings, DateTime startTime, TimeSpan interval)
        {
            // status_json starts as an empty JSON list; phone_version is read from
            // Xamarin.Essentials VersionTracking.
            Report = new MattressReport
            {
                user_uuid = uuid,
                mattress_id = mattressSettings.UUID,
                start_time = startTime,
                status_json = JsonConvert.SerializeObject(new List<StatusData2>()),
                mattress_version = mattressSettings.CurrentVersion,
                phone_version = VersionTracking.CurrentVersion
            };

            _startTime = startTime;
            // Fractional seconds are dropped, so clock times derived from the start are whole
            // seconds.
            TimeOfDay = new TimeSpan(_startTime.TimeOfDay.Hours, _startTime.TimeOfDay.Minutes, _startTime.TimeOfDay.Seconds);
            _interval = interval;

            // Null makes the first Update open a segment starting at TimeOfDay.
            _lastPeriodJson = null;
            PeriodsJson = new List<StatusData1>();
            PeriodsData = new List<StatusData2>();
            _currentTime = TimeSpan.Zero;
            _sleepTime = TimeSpan.Zero;

            // Both series begin with a value-0 point at the session's start clock time;
            // SaveInner's averages skip it because they count only values above zero.
            heartPoints = new List<StatusData2>
            {
                new StatusData2{ status = 0,time = TimeOfDay }
            };

            breathPoints = new List<StatusData2>
            {
                new StatusData2{ status = 0, time = TimeOfDay }
            };

            movePoints = new List<StatusData2>();
            transPoints = new List<StatusData2>();
            CoughsJson = new List<StatusData1>();

            heartWarn = new List<HeartWarnStatusData>();

            breathWarn = new List<StatusData1>();

            Bed_Real_Time_Complex_Collection = new List<double>();

            // Not yet in the database, so the first SaveInner inserts.
            _hasSaved = false;
        }


        /// <summary>
        /// 添加一个时间段
        /// </summary>
        /// <param name="currentTime"></param>
        /// <param name="sleepParameter"></param>
        /// <param name="mattressModel"></param>
        /// <param name="connectedMattress"></param>
        public void Update(TimeSpan currentTime, Sleep.SleepParameter sleepParameter, MattressModel mattressModel, bool connectedMattress)
        {
            // Holds _locker for the whole step, the same lock the save paths take.
            using(_locker.Lock())
            {
                _currentTime = currentTime;
                // Clock time of day for this step, wrapped at midnight.
                TimeSpan period = ConvertTimeSpan(_currentTime);
                // Stages 0 to 3 count as sleep; any other value, such as 4 or -1, adds nothing.
                if (sleepParameter.Sleep_Stages >= 0 && sleepParameter.Sleep_Stages <= 3)
                {
                    _sleepTime = _sleepTime.Add(_interval);
                }

                //拆分折线图
                if (_lastPeriodJson == null)
                {
                    // The first segment after Start spans from the session's start clock time to
                    // now.
                    _lastPeriodJson = new StatusData1()
                    {
                        status = sleepParameter.Sleep_Stages,
                        time = new List<TimeSpan> { TimeOfDay, period }
                    };
                    PeriodsJson.Add(_lastPeriodJson);
                }
                else if (_lastPeriodJson.status == sleepParameter.Sleep_Stages)
                {
                    // Same stage as before, so only the end of the current segment moves forward.
                    _lastPeriodJson.time[1] = period;
                }
                else
                {
                    // When the stage turns to 4 right after a sleep segment that itself followed a
                    // stage-4 segment, that sleep segment is taken back out of _sleepTime if it
                    // lasted under 10 minutes. SaveFinal applies the same rule when it rebuilds
                    // the totals.
                    if (sleepParameter.Sleep_Stages == 4 && PeriodsJson.Count >= 2 && _lastPeriodJson.status >= 0 && _lastPeriodJson.status <= 3)
                    {
                        TimeSpan interval;
                        // An end before the start means the segment crossed midnight; e.g. 23:55
                        // to 00:03 gives 1 day − 23:55 + 00:03 = 8 min.
                        if (_lastPeriodJson.time[1] > _lastPeriodJson.time[0])
                        {
                            interval = _lastPeriodJson.time[1] - _lastPeriodJson.time[0];
                        }
                        else
                        {
                            interval = TimeSpan.FromDays(1) - _lastPeriodJson.time[0] + _lastPeriodJson.time[1];
                        }
                        // Example: stage 4 until 01:00, stage 2 from 01:00 to 01:06, now stage 4
                        // again: 6 min is under 10 min, so 6 min is subtracted. The short segment
                        // stays in PeriodsJson and PeriodsData.
                        if (interval < TimeSpan.FromMinutes(10) && PeriodsJson[PeriodsJson.Count - 2].status == 4)
                        {
                            _sleepTime = _sleepTime.Subtract(interval);
                        }
                    }

                    // The new segment starts at the previous segment's end clock time, keeping
                    // segments contiguous. The initializer reads the old _lastPeriodJson before
                    // the field is reassigned.
                    _lastPeriodJson = new StatusData1()
                    {
                        status = sleepParameter.Sleep_Stages,
                        time = new List<TimeSpan> { _lastPeriodJson.time[1], period }
                    };

                    PeriodsJson.Add(_lastPeriodJson);

                }

                //睡眠各阶段总和
                {
                    int status = sleepParameter.Sleep_Stages;
                    // Each step adds one interval to its stage's total; the first step in a stage
                    // creates the entry.
                    StatusData2 data = PeriodsData.FirstOrDefault(p => p.status == status);
                    if (data != null)
                    {
                        data.time += _interval;
                    }
                    else
                    {
                        PeriodsData.Add(new StatusData2
                        {
                            status = status,
                            time = new TimeSpan(_interval.Ticks)
                        });
                    }
                }

                // Without a mattress connection the point is recorded as -1 and left out of
                // SaveInner's average.
                heartPoints.Add(new StatusData2
                {
                    status = connectedMattress ? (int)mattressModel.HeartRate : -1,
                    time = period
                });

                breathPoints.Add(new StatusData2
                {
                    status = connectedMattress ? (int)mattressModel.Breathing : -1,
                    time = period
                });

                //体动详情
                if (sleepParameter.Bed_Body_Movement != null && sleepParameter.Bed_Body_Movement.Count > 0)
                {
                    // Event times go through ConvertTimeSpan, so they are treated as elapsed
                    // offsets from the start.
                    foreach (Bed_Body_Movement item in sleepParameter.Bed_Body_Movement)
                    {
                        movePoints.Add(new StatusData2
                        {
                            status = item.Body_Movement_Level,
                            time = ConvertTimeSpan(item.Body_Movement_Time)
                        });
                    }
                    // move_avg grows by the number of events in this step, giving a running count.
                    Report.move_avg += sleepParameter.Bed_Body_Movement.Count;
                }

                //翻身详情
                if (sleepParameter.Bed_Turn_Over != null && sleepParameter.Bed_Turn_Over.Count > 0)
                {
                    foreach (Bed_Turn_Over item in sleepParameter.Bed_Turn_Over)
                    {
                        transPoints.Add(new StatusData2
                        {
                            status = item.Turn_Over_Level,
                            time = ConvertTimeSpan(item.Turn_Over_Time)
                        });
                    }
                    // The same running count, kept for turn-overs.
                    Report.trans_avg += sleepParameter.Bed_Turn_Over.Count;
                }

                //咳嗽
                if (sleepParameter.Bed_Cough != null && sleepParameter.Bed_Cough.Count > 0)
                {
                    foreach (Bed_Cough item in sleepParameter.Bed_Cough)
                    {
                        // Each cough keeps both its start and end clock times.
                        CoughsJson.Add(new StatusData1
                        {
                            status = item.Cough_Level,
                            time = new List<TimeSpan> { ConvertTimeSpan(item.Cough_Time_Start), ConvertTimeSpan(item.Cough_Time_End) }
                        });
                    }
                    Report.cough_avg += sleepParameter.Bed_Cough.Count;
                }

                //心率过缓
                if (sleepParameter.Bed_Sinus_Bradycardia != null && sleepParameter.Bed_Sinus_Bradycardia.Count > 0)
                {
                    foreach (Bed_Sinus_Bradycardia item in sleepParameter.Bed_Sinus_Bradycardia)
                    {
                        // Status 2 marks slow-rate episodes; SaveFinal averages them into
                        // slow_heart_avg.
                        heartWarn.Add(new HeartWarnStatusData
                        {
                            status = 2,
                            hrAvg = item.Sinus_Bradycardia_Hr_Ave,
                            hrMax = item.Sinus_Bradycardia_Hr_Max,
                            hrMin = item.Sinus_Bradycardia_Hr_Min,
                            hrTimes = item.Sinus_Bradycardia_Num,
                            time = new List<TimeSpan> { ConvertTimeSpan(item.Sinus_Bradycardia_Time_Start), ConvertTimeSpan(item.Sinus_Bradycardia_Time_End) }
                        });
                    }
                }

                //心率过速
                if (sleepParameter.Bed_Sinus_Tachycardia != null && sleepParameter.Bed_Sinus_Tachycardia.Count > 0)
                {
                    foreach (Bed_Sinus_Tachycardia item in sleepParameter.Bed_Sinus_Tachycardia)
                    {
                        // Status 1 marks fast-rate episodes; SaveFinal averages them into
                        // fast_heart_avg.
                        heartWarn.Add(new HeartWarnStatusData
                        {
                            status = 1,
                            hrAvg = item.Sinus_Tachycardia_Hr_Ave,
                            hrMax = item.Sinus_Tachycardia_Hr_Max,
                            hrMin = item.Sinus_Tachycardia_Hr_Min,
                            hrTimes = item.Sinus_Tachycardia_Num,
                            time = new List<TimeSpan> { ConvertTimeSpan(item.Sinus_Tachycardia_Time_Start), ConvertTimeSpan(item.Sinus_Tachycardia_Time_End) }
                        });
                    }
                }

                //呼吸骤停
                if (mattressModel.HXZT > 0)
                {
                    // HXZT is used as a duration in seconds ending now, so the warning spans from
                    // now minus HXZT to now.
                    TimeSpan startTime;
                    // For the first warning, a duration longer than the elapsed session would
                    // start before the recording did, so the start is clamped to the session's
                    // start clock time; e.g. 40 s elapsed and HXZT 60 give a start of TimeOfDay.
                    if (breathWarn.Count == 0 && mattressModel.HXZT > currentTime.TotalSeconds)
                    {
                        startTime = this.TimeOfDay;
                    }
                    else
                    {
                        startTime = ConvertTimeSpan(currentTime.Subtract(TimeSpan.FromSeconds(mattressModel.HXZT)));
                    }
                    breathWarn.Add(new StatusData1
                    {
                        status = 1,
                        time = new List<TimeSpan> { startTime, ConvertTimeSpan(currentTime) }
                    });
                }

                //心率域值
                if (mattressModel.HeartRate > 0)
                {
                    // A heart_max of 0 means no reading yet, so the first positive rate sets both
                    // max and min. Example: readings 70, 80 and 65 give max 80 and min 65.
                    if (Report.heart_max == 0)
                    {
                        Report.heart_max = Report.heart_min = (int)mattressModel.HeartRate;
                    }
                    else if (Report.heart_max < mattressModel.HeartRate)
                    {
                        Report.heart_max = (int)mattressModel.HeartRate;
                    }
                    else if (Report.heart_min > mattressModel.HeartRate)
                    {
                        Report.heart_min = (int)mattressModel.HeartRate;
                    }
                }

                // One value per step, in call order.
                Bed_Real_Time_Complex_Collection.Add(sleepParameter.Bed_Real_Time_Complex);

                // Kept current on each step; SaveInner sets it again from its own position
                // argument.
                Report.end_time = _startTime.Add(_currentTime);
            }

        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public async Task Save(TimeSpan position)
        {
            // Waits for the same lock Update takes, then serializes and writes the current state.
            using (await _locker.LockAsync())
            {
                await SaveInner(position);
            }
        }

        /// <summary>
        /// Finishes the session: when another report is given, its non-empty fields replace the
        /// in-memory segments, totals, series and warnings; then the report is marked complete and
        /// saved.
        /// </summary>
        public async Task SaveFinal(TimeSpan position, MattressReportBase mattressReport)
        {
            using (await _locker.LockAsync())
            {
                if (mattressReport != null)
                {
                    //解析折线图数据
                    {
                        if (!string.IsNullOrEmpty(mattressReport.period_json))
                        {
                            List<StatusData1> periodsJson = JsonConvert.DeserializeObject<List<StatusData1>>(mattressReport.period_json);
                            List<StatusData2> periodsData = new List<StatusData2>();
                            TimeSpan sleepTime = TimeSpan.Zero;
                            TimeSpan interval = TimeSpan.Zero;
                            for (int i = 0; i < periodsJson.Count; i++)
                            {
                                // Each segment's length is measured forward from its start to its
                                // end clock time, wrapping over midnight.
                                interval = SubtractTimeSpan(periodsJson[i].time[0], periodsJson[i].time[1]);
                                var data = periodsData.FirstOrDefault(p => p.status == periodsJson[i].status);
                                if (data != null)
                                {
                                    data.time = data.time.Add(interval);
                                }
                                else
                                {
                                    periodsData.Add(new StatusData2
                                    {
                                        status = periodsJson[i].status,
                                        time = interval
                                    });
                                }
                                // Sleep stages count toward sleep time unless the segment is an
                                // inner one between two stage-4 segments and shorter than 10
                                // minutes, matching the rule Update applies. The first and last
                                // segments always count.
                                if (periodsJson[i].status >= 0 && periodsJson[i].status <= 3)
                                {
                                    if (!(i > 0 && i < periodsJson.Count - 1 &&
                                        periodsJson[i - 1].status == 4 && periodsJson[i + 1].status == 4 && interval < TimeSpan.FromMinutes(10)))
                                    {
                                        sleepTime = sleepTime.Add(interval);
                                    }
                                }
                            }
                            PeriodsJson = periodsJson;
                            PeriodsData = periodsData;
                            _sleepTime = sleepTime;
                        }

                        if (!string.IsNullOrEmpty(mattressReport.heart_points))
                        {
                            heartPoints = ConvertStatusData2(mattressReport.heart_points);
                        }

                        if (!string.IsNullOrEmpty(mattressReport.breath_points))
                        {
                            breathPoints = ConvertStatusData2(mattressReport.breath_points);
                        }

                        if (!string.IsNullOrEmpty(mattressReport.heart_warn))
                        {
                            heartWarn = JsonConvert.DeserializeObject<List<HeartWarnStatusData>>(mattressReport.heart_warn);

                            // The weighted averages are written onto the passed report object, and
                            // only when it is the SleepInterventionSystem.DAL type.
                            if (mattressReport is SleepInterventionSystem.DAL.MattressReport mr)
                            {
                                var fast = heartWarn.Where(h => h.status == 1);
                                if (fast.Count() > 0)
                                {
                                    // Episode averages are weighted by hrTimes; e.g. (110, 3) and
                                    // (120, 1) give (330 + 120) / 4 = 112.5, stored as 112.
                                    mr.fast_heart_avg = (int)(fast.Sum(h => h.hrAvg * h.hrTimes) / fast.Sum(h => h.hrTimes));
                                }

                                var slow = heartWarn.Where(h => h.status == 2);
                                if (slow.Count() > 0)
                                {
                                    mr.slow_heart_avg = (int)(slow.Sum(h => h.hrAvg * h.hrTimes) / slow.Sum(h => h.hrTimes));
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(mattressReport.breath_warn))
                        {
                            breathWarn = JsonConvert.DeserializeObject<List<StatusData1>>(mattressReport.breath_warn);
                        }
                    }
                }

                // Set whether or not a report was passed.
                Report.CalculateDataCompleted = true;

                // SaveInner runs inside this lock and takes none of its own.
                await SaveInner(position);
            }
        }


        /// <summary>
        /// Writes every in-memory list onto Report as strings and stores it; both callers hold
        /// _locker.
        /// </summary>
        private async Task SaveInner(TimeSpan position)
        {
            // end_time follows the caller's position, not _currentTime.
            Report.end_time = _startTime.Add(position);
            Report.period_json = JsonConvert.SerializeObject(PeriodsJson);
            Report.period_data = JsonConvert.SerializeObject(PeriodsData);

            // Only positive readings count, so -1 offline points and the 0 seed point are
            // excluded. With none, heart_avg keeps its previous value; otherwise the average is
            // truncated to an int.
            var normalHeart = heartPoints.Where(h => h.status > 0).ToList();
            if (normalHeart.Count() > 0)
            {
                Report.heart_avg = (int)normalHeart.Average(h => h.status);
            }
            Report.heart_points = ConvertPoints(heartPoints);

            var normalBreath = breathPoints.Where(b => b.status > 0);
            if (normalBreath.Count() > 0)
            {
                Report.breath_avg = (int)normalBreath.Average(b => b.status);
            }
            Report.breath_points = ConvertPoints(breathPoints);

            // Stored as fractional hours; e.g. 7 h 30 min becomes 7.5.
            Report.sleep_hour = (float)(_sleepTime.TotalHours);

            Report.move_points = JsonConvert.SerializeObject(movePoints);
            Report.position_json = JsonConvert.SerializeObject(transPoints);
            Report.cough_json = JsonConvert.SerializeObject(CoughsJson);
            Report.heart_warn = JsonConvert.SerializeObject(heartWarn);
            Report.breath_warn = JsonConvert.SerializeObject(breathWarn);
            Report.Bed_Real_Time_Complex_Collection = JsonConvert.SerializeObject(Bed_Real_Time_Complex_Collection);

            // Inserts once, then updates. If the insert throws, _hasSaved stays false and the next
            // save tries to insert again.
            if (_hasSaved)
            {
                await DbContext.Instance.UpdateMattressReport(Report);
            }
            else
            {
                await DbContext.Instance.AddMattressReport(Report);
                _hasSaved = true;
            }
        }
        #endregion

        #region private
        /// <summary>
        /// Turns an elapsed offset into a clock time of day by adding the session's start clock
        /// time; e.g. start 23:30 plus 1 h gives 1.00:30, which becomes 00:30.
        /// </summary>
        internal TimeSpan ConvertTimeSpan(TimeSpan currentTime)
        {
            TimeSpan span = TimeOfDay.Add(currentTime);
            // Rebuilding from hours, minutes and seconds drops the whole-day part, along with any
            // fraction of a second.
            if (span.Days >= 1)
            {
                span = new TimeSpan(span.Hours, span.Minutes, span.Seconds);
            }
            return span;
        }

        /// <summary>
        /// Forward distance from originalTime to currentTime on a 24-hour clock: 22:00 to 23:00 is
        /// 1 h, 23:00 to 01:00 is 2 h, and equal values give zero.
        /// </summary>
        internal static TimeSpan SubtractTimeSpan(TimeSpan originalTime, TimeSpan currentTime)
        {
            if (originalTime <= currentTime)
            {
                return currentTime - originalTime;
            }
            else
            {
                return currentTime.Add(TimeSpan.FromDays(1)) - originalTime;
            }
        }

        /// <summary>
        /// Packs a series into "times;values" with comma-separated items, e.g. [(22:00, 0), (22:01,
        /// 72)] becomes "22:00:00,22:01:00;0,72". A null or empty list gives an empty string.
        /// ConvertStatusData2 reads this format back.
        /// </summary>
        private string ConvertPoints(List<StatusData2> dataCollection)
        {
            if (dataCollection == null || dataCollection.Count == 0)
            {
                return string.Empty;
            }
            string time = string.Empty;
            string status = string.Empty;
            foreach (var item in dataCollection)
            {
                time += item.time.ToString() + ",";
                status += item.status.ToString() + ",";
            }
            // Drops the trailing comma left by the loop.
            time = time.Remove(time.Length - 1);
            status = status.Remove(status.Length - 1);

            return time + ";" + status;
        }

        /// <summary>
        /// Inverse of ConvertPoints. Null, empty, or input without exactly one ';' yields an empty
        /// list. If the two halves differ in length, only pairs up to the shorter one are kept. A
        /// malformed item makes TimeSpan.Parse or int.Parse throw.
        /// </summary>
        private List<StatusData2> ConvertStatusData2(string points)
        {
            List<StatusData2> reslut = new List<StatusData2>();

            if (string.IsNullOrEmpty(points))
            {
                return reslut;
            }

            var data = points.Split(';');
            if (data.Length != 2)
            {
                return reslut;
            }

            var time = data[0].Split(',');
            var status = data[1].Split(',');
            var count = Math.Min(time.Length, status.Length);
            for (int i = 0; i < count; i++)
            {
                reslut.Add(new StatusData2
                {
                    time = TimeSpan.Parse(time[i]),
                    status = int.Parse(status[i])
                });
            }
           
            return reslut;
        }
        #endregion
    }
}
